/*
 * Growable byte packet backed by a List<byte> with a read cursor, plus a static, size-bucketed
 * pool of reusable instances. Acquire rounds a request up to a multiple of 8 bytes, in the range 8
 * to 128, and picks one of 16 queues; larger requests get a fresh instance that is never pooled.
 * Writes always append at the end, while reads start at the read position and advance it, so a
 * buffer is filled first and then consumed in order. Release clears the data, marks the instance
 * released and, if its capacity is at most 128, queues it for the next Acquire in that bucket.
 * Numbers are encoded and decoded with BitConverter on both sides.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

namespace App
{
	/// <summary>
	///   <para>网络数据包，缓冲区长度有限制。</para>
	/// </summary>
	[CustomLuaClass]
	public class PooledByteBuffer
	{
		/// <summary>
		/// Granularity of pooled capacities; it must stay a power of two for the mask in AlignSize
		/// to round correctly.
		/// </summary>
		private static readonly int minSize = 8;
		/// <summary>
		/// Largest capacity kept in the pool; Acquire and Release treat anything above it as
		/// unpooled.
		/// </summary>
		private static readonly int maxPooledSize = 128;
		/// <summary>
		/// 16 buckets: bucket i holds buffers whose capacity is 8*(i+1).
		/// </summary>
		private static readonly int bucketCount = maxPooledSize / minSize;
		/// <summary>
		/// Slots start null and are filled lazily by Release, so Acquire has to handle a null
		/// queue.
		/// </summary>
		private static Queue<PooledByteBuffer>[] pools = new Queue<PooledByteBuffer>[bucketCount];
		private static List<WeakReference> tracked = new List<WeakReference>();
		/// <summary>
		/// Holds the bytes; it grows past capacity as needed, so Size() can exceed Capacity().
		/// </summary>
		private List<byte> data;
		/// <summary>
		/// Fixed at construction and used only to choose the pool bucket on Release; it does not
		/// follow later growth of data.
		/// </summary>
		private int capacity;
		/// <summary>
		/// Set by Retire during Release and cleared by Reset when Acquire hands the instance out
		/// again.
		/// </summary>
		private bool released;
		/// <summary>
		/// Index of the next byte to read; writes never move it.
		/// </summary>
		private int readPosition;
		private static int AlignSize(int size)
		{
			// Rounds up to the next multiple of 8, since + binds tighter than &: 13 gives (13+7) &
			// ~7 = 16, while 16 stays 16.
			return size + minSize - 1 & ~(minSize - 1);
		}

		private static int BucketIndex(int size)
		{
			// Maps a size to its bucket: 1..8 gives 0, 9..16 gives 1, and 128 gives (128+7)/8-1 =
			// 15.
			return (size + minSize - 1) / minSize - 1;
		}
		private PooledByteBuffer()
		{
			this.capacity = minSize;
			this.data = new List<byte>(this.capacity);
			this.Reset();
		}
		private PooledByteBuffer(int size)
		{
			this.capacity = size;
			this.data = new List<byte>(size);
			this.Reset();
		}
		private PooledByteBuffer(byte[] bytes)
		{
			this.capacity = bytes.Length;
			this.data = new List<byte>(this.capacity);
			this.Reset();
			this.Write(bytes);
		}
		/// <summary>
		///   <para>数据包工厂分配接口。</para>
		/// </summary>
		public static PooledByteBuffer Acquire(int size)
		{
			// A zero or negative request is treated as 1, which lands in bucket 0 with capacity 8.
			if (size <= 0)
			{
				size = 1;
			}
			PooledByteBuffer buffer = null;
			// For example, a 200-byte request yields a 200-capacity instance that Release later
			// drops instead of pooling.
			if (size > maxPooledSize)
			{
				buffer = new PooledByteBuffer(size);
			}
			else
			{
				int num = PooledByteBuffer.BucketIndex(size);
				Queue<PooledByteBuffer> queue = PooledByteBuffer.pools[num];
				if (queue == null || queue.Count == 0)
				{
					// An empty bucket allocates at the bucket's aligned size, so 13 becomes 16,
					// and the buffer returns to the same bucket on Release.
					int num2 = PooledByteBuffer.AlignSize(size);
					buffer = new PooledByteBuffer(num2);
				}
				else
				{
					buffer = queue.Dequeue();
					// Retire already emptied the data on release; Reset only clears the released
					// flag.
					buffer.Reset();
				}
			}
			return buffer;
		}
		/// <summary>
		///   <para>数据包工厂分配接口。</para>
		/// </summary>
		public static PooledByteBuffer Clone(PooledByteBuffer source)
		{
			// Copies all of source's bytes regardless of its read position; a null source gives an
			// empty buffer.
			int num = (source == null) ? 0 : source.GetData().Count;
			PooledByteBuffer buffer = Acquire(num);
			if (num > 0)
			{
				buffer.Append(source);
			}
			return buffer;
		}
		/// <summary>
		///   <para>数据包工厂分配接口。</para>
		/// </summary>
		public static PooledByteBuffer FromBytes(byte[] bytes)
		{
			// A null array yields an empty buffer instead of an exception.
			int num = (bytes == null) ? 0 : bytes.Length;
			PooledByteBuffer buffer = Acquire(num);
			if (num > 0)
			{
				buffer.Write(bytes);
			}
			return buffer;
		}
		/// <summary>
		///   <para>数据包工厂分配接口。会把byte数组中从offset开始的length长度数据拷贝进数据包。</para>
		/// </summary>
		public static PooledByteBuffer FromBytes(byte[] bytes, int offset, int length)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException(Localization.StringTable.GetBufferParamName());
			}
			// offset must index an existing byte, so an empty array always throws here.
			if (offset < 0 || offset >= bytes.Length)
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetOffsetParamName());
			}
			if (bytes.Length < length)
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetLengthParamName());
			}
			// The pool request uses the whole array length; Write then copies length bytes
			// starting at offset.
			int num = (bytes == null) ? 0 : bytes.Length;
			PooledByteBuffer buffer = Acquire(num);
			if (num > 0)
			{
				buffer.Write(bytes, offset, length);
			}
			return buffer;
		}
		/// <summary>
		/// Excluded from the SLua binding.
		/// </summary>
		[DoNotToLua]
		/// <summary>
		///   <para>数据包工厂分配接口。</para>
		/// </summary>
		public static PooledByteBuffer FromList(List<byte> list)
		{
			// A null list yields an empty buffer; otherwise its bytes are appended directly to the
			// backing list.
			int num = (list != null) ? list.Count : 0;
			PooledByteBuffer buffer = Acquire(num);
			if (num > 0)
			{
				buffer.GetData().AddRange(list);
			}
			return buffer;
		}
		/// <summary>
		///   <para>分配最小数据包接口。</para>
		/// </summary>
		public static PooledByteBuffer AcquireSmall()
		{
			PooledByteBuffer buffer = Acquire(PooledByteBuffer.minSize);
			return buffer;
		}
		/// <summary>
		///   <para>分配最大数据包接口。</para>
		/// </summary>
		public static PooledByteBuffer AcquireLarge()
		{
			// Requesting 129 goes past the pooled range, so each call allocates a new 129-capacity
			// instance that is never pooled.
			PooledByteBuffer buffer = PooledByteBuffer.Acquire(PooledByteBuffer.maxPooledSize + 1);
			return buffer;
		}
		/// <summary>
		///   <para>释放数据包。</para>
		/// </summary>
		public static void Release(PooledByteBuffer buffer)
		{
			if (buffer == null)
			{
				return;
			}
			// Retire runs first, so the data is cleared and the flag set even when the buffer is
			// too large to pool.
			buffer.Retire();
			int num = buffer.Capacity();
			if (num > PooledByteBuffer.maxPooledSize)
			{
				return;
			}
			// Capacity, not current Size, picks the bucket: a buffer that started at capacity 16
			// and grew to 500 bytes still goes back to bucket 1.
			int num2 = PooledByteBuffer.BucketIndex(num);
			Queue<PooledByteBuffer> queue = PooledByteBuffer.pools[num2];
			if (queue == null)
			{
				queue = new Queue<PooledByteBuffer>();
				PooledByteBuffer.pools[num2] = queue;
			}
			queue.Enqueue(buffer);
		}

		/// <summary>
		///   <para>数据包总长度</para>
		/// </summary>
		public int Capacity()
		{
			return this.capacity;
		}

		/// <summary>
		///   <para>是否被收回到回收站</para>
		/// </summary>
		public bool IsReleased()
		{
			return this.released;
		}

		/// <summary>
		///   <para>描述数据包是否未被回收不可用</para>
		/// </summary>
		protected void Reset()
		{
			this.released = false;
		}

		/// <summary>
		///   <para>描述数据包是否被回收</para>
		/// </summary>
		protected void Retire()
		{
			this.Clear();
			this.released = true;
		}

		/// <summary>
		///   <para>清空</para>
		/// </summary>
		public void Clear()
		{
			// The read position is rewound along with the data, so later reads never index past
			// the emptied list.
			this.SetReadPosition(0);
			this.data.Clear();
		}

		/// <summary>
		///   <para>数据包中的数据</para>
		/// </summary>
		[Obsolete("这个接口效率很低，请避免频繁使用，应使用 ByteArrayPool 自己创建 byte[] 然后使用 CopyBuffer 获取数据。")]
		[DoNotToLua]
		public byte[] Bytes
		{
			get
			{
				// Allocates a full copy of every byte on each access and ignores the read
				// position.
				return this.data.ToArray();
			}
		}

		/// <summary>
		///   <para>数据包中的数据</para>
		/// </summary>
		public List<byte> GetData()
		{
			// Returns the live list, not a copy; FromList and Append read or write it directly.
			return this.data;
		}

		/// <summary>
		///   <para>数据包长度</para>
		/// </summary>
		public int Size()
		{
			return this.data.Count;
		}

		/// <summary>
		///   <para>数据包目前的读取位置</para>
		/// </summary>
		public int GetReadPosition()
		{
			return this.readPosition;
		}

		/// <summary>
		///   <para>数据包目前的读取位置</para>
		/// </summary>
		public void SetReadPosition(int position)
		{
			// Unlike Seek, this accepts any value without checking it.
			this.readPosition = position;
		}

		/// <summary>
		///   <para>数据包中的数据</para>
		/// </summary>
		[DoNotToLua]
		[Obsolete("这个接口效率很低，请避免频繁使用，应使用 ByteArrayPool 自己创建 byte[] 然后使用 CopyBuffer 获取数据。")]
		public byte[] BytesSnapshot
		{
			get
			{
				return this.data.ToArray();
			}
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(byte[] array, int count)
		{
			// A null array is ignored; otherwise the first count bytes are appended.
			if (array == null)
			{
				return;
			}
			this.Write(array, 0, count);
		}

		/// <summary>
		///   <para>强制设置数据包读取位置，如果设置的位置不合法会直接return，不会Throw异常</para>
		/// </summary>
		public void Seek(int position)
		{
			// A position equal to Count is rejected too, so Seek cannot move to the end; only
			// SetReadPosition can.
			if (position < 0 || position >= this.data.Count)
			{
				return;
			}
			this.SetReadPosition(position);
		}

		/// <summary>
		///   <para>是否可以继续读取</para>
		/// </summary>
		public bool HasRemaining()
		{
			return this.GetReadPosition() < this.data.Count;
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(byte value)
		{
			this.data.Add(value);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Append(PooledByteBuffer other)
		{
			// Appends every byte of other without touching either read position.
			this.data.AddRange(other.GetData());
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void WriteFrom(PooledByteBuffer source, int offset, int count)
		{
			// Indexes source's backing list from offset directly, independent of source's read
			// position.
			for (int i = 0; i < count; i++)
			{
				this.data.Add(source.GetData()[i + offset]);
			}
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(byte[] bytes)
		{
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(byte[] bytes, int offset, int count)
		{
			// Copies byte by byte; an index past the array end throws IndexOutOfRangeException
			// partway through.
			for (int i = 0; i < count; i++)
			{
				this.data.Add(bytes[i + offset]);
			}
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(bool value)
		{
			// Pairs with ReadBool, which treats any nonzero byte as true.
			this.data.Add(value ? (byte)1 : (byte)0);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(short value)
		{
			// BitConverter emits bytes in machine byte order; the Read methods decode with the
			// same class, so values round-trip on the same platform.
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(ushort value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void WriteInt(int value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(long value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(uint value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(char value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void WriteShortString(string value)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
			// A one-byte length prefix comes before the UTF-8 bytes, matching ReadShortString.
			this.Write((byte)bytes.Length);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>写入长字符串。</para>
		/// </summary>
		public void WriteString(string value)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
			// Writes a 4-byte length prefix that ReadString does not read, so a reader must call
			// ReadInt first and pass that value to ReadString.
			this.WriteInt(bytes.Length);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(float value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>向数据包内写入数据。</para>
		/// </summary>
		public void Write(double value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			this.data.AddRange(bytes);
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public int ReadInto(PooledByteBuffer target, int count)
		{
			// All or nothing: if fewer than count bytes remain, it returns 0 and neither buffer
			// changes; with 3 bytes left and count 4, nothing is copied.
			if (count <= 0 || count + this.GetReadPosition() > this.data.Count)
			{
				return 0;
			}
			for (int i = 0; i < count; i++)
			{
				target.Write(this.data[i + this.GetReadPosition()]);
			}
			this.SetReadPosition(this.GetReadPosition() + count);
			return count;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public byte ReadByte()
		{
			// No explicit bounds check: reading at the end throws from the List indexer before the
			// position moves.
			byte result = this.data[this.GetReadPosition()];
			this.SetReadPosition(this.GetReadPosition() + 1);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public byte[] ReadRemainingBytes()
		{
			// Copies from the read position to the end and moves the position to Size(); at the
			// end it returns an empty array.
			byte[] array = new byte[this.Size() - this.GetReadPosition()];
			for (int i = 0; i < this.Size() - this.GetReadPosition(); i++)
			{
				array[i] = this.data[i + this.GetReadPosition()];
			}
			this.SetReadPosition(this.Size());
			return array;
		}

		/// <summary>
		///   <para>读取剩余数据.</para>
		/// </summary>
		[DoNotToLua]
		public Game.Core.PooledByteBuffer ReadRemainingBuffer()
		{
			// The rented object is filled with the num bytes after the read position and handed to
			// the caller.
			int num = this.Size() - this.GetReadPosition();
			Game.Core.PooledByteBuffer result = Game.Core.PooledByteBuffer.Rent(num);
			this.CopyTo(this.GetReadPosition(), (byte[])result, 0, num);
			this.SetReadPosition(this.Size());
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			// The remaining length is checked before copying, so a short read throws without
			// moving the position.
			if (count > this.Size() - this.GetReadPosition())
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetLengthParamName());
			}
			byte[] array = new byte[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = this.data[i + this.GetReadPosition()];
			}
			this.SetReadPosition(this.GetReadPosition() + count);
			return array;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		[DoNotToLua]
		public Game.Core.PooledByteBuffer ReadBuffer(int count)
		{
			if (count > this.Size() - this.GetReadPosition())
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetLengthParamName());
			}
			Game.Core.PooledByteBuffer result = Game.Core.PooledByteBuffer.Rent(count);
			this.CopyTo(this.GetReadPosition(), (byte[])result, 0, count);
			this.SetReadPosition(this.GetReadPosition() + count);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public bool ReadBool()
		{
			byte b = this.data[this.GetReadPosition()];
			this.SetReadPosition(this.GetReadPosition() + 1);
			return b != 0;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public short ReadShort()
		{
			// Every fixed-size reader follows this pattern: rent a temporary from
			// Game.Core.PooledByteBuffer, copy i bytes from the read position, decode with
			// BitConverter, advance by i, then Return the temporary. If fewer than i bytes remain,
			// List.CopyTo throws before the position moves.
			int i = 2;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			short result = BitConverter.ToInt16((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public ushort ReadUShort()
		{
			int i = 2;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			ushort result = BitConverter.ToUInt16((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public uint ReadUInt()
		{
			int i = 4;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			uint result = BitConverter.ToUInt32((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public int ReadInt()
		{
			int i = 4;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			int result = BitConverter.ToInt32((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public long ReadLong()
		{
			int i = 8;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			long result = BitConverter.ToInt64((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public float ReadFloat()
		{
			int i = 4;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			float result = BitConverter.ToSingle((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public double ReadDouble()
		{
			int i = 8;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			double result = BitConverter.ToDouble((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			buffer = null;
			return result;
		}

		/// <summary>
		///   <para>从数据包里读取数据.</para>
		/// </summary>
		public char ReadChar()
		{
			int i = 2;
			Game.Core.PooledByteBuffer buffer = Game.Core.PooledByteBuffer.Rent(i);
			this.CopyTo(this.GetReadPosition(), (byte[])buffer, 0, i);
			char result = BitConverter.ToChar((byte[])buffer, 0);
			this.SetReadPosition(this.GetReadPosition() + i);
			Game.Core.PooledByteBuffer.Return(ref buffer);
			return result;
		}

		/// <summary>
		///   <para>读取字符串。(短字符串，最大长度255)</para>
		/// </summary>
		public string ReadShortString()
		{
			// The one-byte prefix is consumed first; a zero prefix returns an empty string with
			// only that byte used.
			short num = this.ReadByte();
			if (num <= 0)
			{
				return string.Empty;
			}
			// If the prefix claims more bytes than remain, it throws after the prefix byte has
			// already been consumed.
			if (num > this.Size() - this.GetReadPosition())
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetLengthParamName());
			}
			byte[] array = new byte[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = this.data[i + this.GetReadPosition()];
			}
			this.SetReadPosition(this.GetReadPosition() + num);
			string @string = System.Text.Encoding.UTF8.GetString(array);
			return @string;
		}

		/// <summary>
		///   <para>读取字符串。</para>
		/// </summary>
		public string ReadString(int length)
		{
			// length comes from the caller, for example the value ReadInt returned for a
			// WriteString prefix; zero or negative returns empty and consumes nothing.
			if (length <= 0)
			{
				return string.Empty;
			}
			if (length > this.Size() - this.GetReadPosition())
			{
				throw new ArgumentOutOfRangeException(Localization.StringTable.GetLengthParamName());
			}
			byte[] array = new byte[length];
			for (int i = 0; i < length; i++)
			{
				array[i] = this.data[i + this.GetReadPosition()];
			}
			this.SetReadPosition(this.GetReadPosition() + length);
			string @string = System.Text.Encoding.UTF8.GetString(array);
			return @string;
		}
		private void CopyTo(int index, byte[] array, int arrayIndex, int count)
		{
			this.data.CopyTo(index, array, arrayIndex, count);
		}
		private void WarnIfReleased()
		{
			if (this.released)
			{
				Debug.LogWarning(Localization.StringTable.GetAlreadyReleasedWarning());
			}
		}

		private static void Track(PooledByteBuffer buffer)
		{
			if (buffer == null)
			{
				return;
			}
			PooledByteBuffer.tracked.Add(new WeakReference(buffer));
		}

		private static void PruneTracked()
		{
			for (int num = PooledByteBuffer.tracked.Count - 1; num >= 0; num--)
			{
				if (!PooledByteBuffer.tracked[num].IsAlive)
				{
					PooledByteBuffer.tracked.RemoveAt(num);
				}
			}
		}
	}
}
