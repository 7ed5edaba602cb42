/*
 * Small directory and file helpers that report success as a bool, so callers don't have to probe
 * the file system themselves. CopyFile relies on EnsureDirectory to build the destination folder
 * first.
 */
using System;
using System.IO;

namespace Game.Core
{
	public static class FileUtility
	{
		public static bool EnsureDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			if (Directory.Exists(path))
			{
				return true;
			}
			// Both slash styles become the platform separator, so the split below sees every
			// segment.
			char directorySeparatorChar = Path.DirectorySeparatorChar;
			path = path.Replace('/', directorySeparatorChar);
			path = path.Replace('\\', directorySeparatorChar);
			// The walk starts from a separator only when the path itself does, so relative paths
			// stay relative to the working directory.
			string str = path.StartsWith(directorySeparatorChar.ToString()) ? directorySeparatorChar.ToString() : string.Empty;
			string[] array = path.Split(new char[]
			{
				directorySeparatorChar
			});
			int num = (array != null) ? array.Length : 0;
			// A first segment that contains the table string gets a trailing separator, so
			// Path.Combine joins the next segment after that separator.
			if (num > 0 && array[0].Contains(Localization.StringTable.GetString1058()) && !array[0].EndsWith(directorySeparatorChar.ToString()))
			{
				array[0] += directorySeparatorChar;
			}
			for (int i = 0; i < num; i++)
			{
				// Empty segments from doubled or leading separators are skipped. Each missing
				// level is created and checked again, and the walk stops with false at the first
				// level that still does not exist.
				if (!string.IsNullOrEmpty(array[i]))
				{
					str = Path.Combine(str, array[i]);
					if (!Directory.Exists(str))
					{
						Directory.CreateDirectory(str);
						if (!Directory.Exists(str))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		public static bool DeleteDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			if (!Directory.Exists(path))
			{
				// A directory that is already absent counts as deleted.
				return true;
			}
			Directory.Delete(path, true);
			return !Directory.Exists(path);
		}

		public static bool ClearDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			if (!Directory.Exists(path))
			{
				// Unlike DeleteDirectory, a missing directory counts as failure here. The
				// directory itself is kept and only its files and subdirectories are removed.
				return false;
			}
			bool result = true;
			string[] files = Directory.GetFiles(path);
			for (int i = 0; files != null && i < files.Length; i++)
			{
				File.Delete(files[i]);
				if (File.Exists(files[i]))
				{
					result = false;
				}
			}
			string[] directories = Directory.GetDirectories(path);
			for (int j = 0; directories != null && j < directories.Length; j++)
			{
				Directory.Delete(directories[j], true);
				if (Directory.Exists(directories[j]))
				{
					result = false;
				}
			}
			return result;
		}

		public static bool CopyFile(string source, string destination)
		{
			if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(destination))
			{
				return false;
			}
			if (!File.Exists(source))
			{
				return false;
			}
			FileUtility.EnsureDirectory(Path.GetDirectoryName(destination));
			// An existing destination file is overwritten.
			File.Copy(source, destination, true);
			return File.Exists(destination);
		}
	}
}
