/*
 * Reads and writes length-prefixed records in a single file under the user data folder. Open maps
 * the path and opens a stream, Write and Read move through the file with their own position
 * counter, and Close3 flushes and releases the stream. Errors are logged rather than thrown, and a
 * failed Write or Read closes the stream, so later calls return false or 0.
 */
using System;
using System.IO;
using UnityEngine;

namespace Game.Core
{
	public class SaveFile
	{
		private FileStream stream;

		private int position;

		public SaveFile()
		{
		}

		internal bool Open(string path, FileMode mode)
		{
			bool result;
			try
			{
				this.stream = null;
				// One leading character equal to either table string is dropped, and after
				// combining, every occurrence of the first string is replaced by the second. An
				// empty or null path throws here and ends as a logged false.
				if (path.Substring(0, 1) == Localization.StringTable.GetString848() || path.Substring(0, 1) == Localization.StringTable.icu())
				{
					path = path.Remove(0, 1);
				}
				string text = Path.Combine(UIHelper.GetUserDataPath(), path);
				text = text.Replace(Localization.StringTable.GetString848(), Localization.StringTable.icu());
				if (mode == FileMode.Create)
				{
					// Create mode builds any missing folder; other modes need the file to exist
					// already.
					if (!Directory.Exists(Path.GetDirectoryName(text)) && Directory.CreateDirectory(Path.GetDirectoryName(text)) == null)
					{
						result = false;
						return result;
					}
				}
				else if (!File.Exists(text))
				{
					result = false;
					return result;
				}
				this.stream = new FileStream(text, mode);
				if (this.stream != null)
				{
					this.position = 0;
					result = true;
					return result;
				}
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
			}
			result = false;
			return result;
		}

		internal void Close3()
		{
			if (this.stream == null)
			{
				return;
			}
			this.stream.Flush();
			this.stream.Close();
			this.stream = null;
		}

		internal bool Delete(string path)
		{
			bool result;
			try
			{
				if (path.Substring(0, 1) == Localization.StringTable.GetString848() || path.Substring(0, 1) == Localization.StringTable.icu())
				{
					path = path.Remove(0, 1);
				}
				string text = Path.Combine(UIHelper.GetUserDataPath(), path);
				text = text.Replace(Localization.StringTable.GetString848(), Localization.StringTable.icu());
				if (!File.Exists(text))
				{
					result = false;
					return result;
				}
				File.Delete(text);
				result = true;
				return result;
			}
			catch (Exception message)
			{
				Debug.LogException(message);
			}
			result = false;
			return result;
		}

		internal bool Write(App.PooledByteBuffer buffer)
		{
			if (this.stream == null)
			{
				return false;
			}
			bool result;
			try
			{
				this.stream.Seek(position, SeekOrigin.Begin);
				int num = buffer.Size();
				// The length prefix comes from BitConverter, so its byte order follows the running
				// platform.
				byte[] bytes = BitConverter.GetBytes(num);
				this.stream.Write(bytes, 0, bytes.Length);
				this.position += bytes.Length;
				// An empty buffer writes only the four-byte prefix and still counts as success.
				if (num <= 0)
				{
					result = true;
					return result;
				}
				this.stream.Seek(position, SeekOrigin.Begin);
				this.stream.Write(buffer.Bytes, 0, num);
				this.position += num;
				result = true;
				return result;
			}
			catch (Exception message)
			{
				Debug.LogException(message);
				this.Close3();
			}
			result = false;
			return result;
		}

		internal int Read(App.PooledByteBuffer buffer)
		{
			if (this.stream == null)
			{
				return 0;
			}
			int result;
			try
			{
				this.stream.Seek(position, SeekOrigin.Begin);
				buffer.Clear();
				buffer.Write((byte)this.stream.ReadByte());
				buffer.Write((byte)this.stream.ReadByte());
				buffer.Write((byte)this.stream.ReadByte());
				buffer.Write((byte)this.stream.ReadByte());
				// The four prefix bytes go through the buffer's ReadInt to get the payload length,
				// and then the buffer is cleared for the payload.
				this.position += 4;
				int num = buffer.ReadInt();
				buffer.Clear();
				// The result is 0 for an empty record, a closed stream or an error, so callers
				// cannot tell these cases apart by the return value.
				if (num <= 0)
				{
					result = 0;
					return result;
				}
				this.stream.Seek(position, SeekOrigin.Begin);
				byte[] array = new byte[num];
				this.stream.Read(array, 0, num);
				this.position += num;
				buffer.Write(array);
				result = num;
				return result;
			}
			catch (Exception message)
			{
				Debug.LogException(message);
				this.Close3();
			}
			result = 0;
			return result;
		}
	}
}
