/*
 * Pools byte arrays in sixteen size classes, in 8-byte steps up to 128 bytes. Rent reuses a zeroed
 * array from the matching bucket or allocates a rounded-up one, and Return files a buffer back
 * under its capacity; larger arrays are never pooled. One lock covers both calls. The length, not
 * the capacity, bounds enumeration and ToString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Game.Core
{
	public sealed class PooledByteBuffer : IEnumerable, IEnumerable<byte>
	{
		/// <summary>
		/// Capacity is fixed at construction. The indexer, GetData and the byte[] conversion expose
		/// the whole array, not just the first length bytes.
		/// </summary>
		private readonly byte[] data;

		private int length;

		private PooledByteBuffer() : this(PooledByteBuffer.BlockSize)
		{
		}

		private PooledByteBuffer(int capacity)
		{
			if (capacity <= 0)
			{
				throw new ArgumentException(Localization.StringTable.GetString1038());
			}
			this.data = new byte[capacity];
			this.length = 0;
		}

		private static readonly int BlockSize = 8;

		private static readonly int MaxPooledSize = 128;

		private static readonly int BucketCount = PooledByteBuffer.MaxPooledSize / PooledByteBuffer.BlockSize;

		private static Queue<PooledByteBuffer>[] buckets = new Queue<PooledByteBuffer>[PooledByteBuffer.BucketCount];

		private static readonly byte[] zeroBytes = new byte[PooledByteBuffer.MaxPooledSize];

		private static List<WeakReference> trackedBuffers = new List<WeakReference>();

		private static object syncRoot = new object();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		~PooledByteBuffer()
		{
			this.length = 0;
		}

		private void ClearBytes()
		{
			// Copies data.Length bytes. ClearBytes only runs on buffers taken from a bucket, whose
			// capacity is at most 128, so zeroBytes is always long enough.
			Buffer.BlockCopy(PooledByteBuffer.zeroBytes, 0, this.data, 0, this.data.Length);
		}

		private void ResetLength()
		{
			this.length = 0;
		}

		public byte[] GetData()
		{
			return this.data;
		}

		public byte this[int index]
		{
			get
			{
				return this.data[index];
			}
			set
			{
				this.data[index] = value;
			}
		}

		public int GetLength()
		{
			return this.length;
		}

		public int GetCapacity()
		{
			return (this.data != null) ? this.data.Length : 0;
		}

		public IEnumerator<byte> GetEnumerator()
		{
			int num;
			for (int i = 0; i < this.GetLength(); i = num + 1)
			{
				yield return this.data[i];
				num = i;
			}
			yield break;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder(Localization.StringTable.hsj());
			if (this.GetLength() > 0)
			{
				stringBuilder.Append(this[0]);
			}
			for (int i = 1; i < this.GetLength(); i++)
			{
				stringBuilder.Append(Localization.StringTable.GetString1039()).Append(this[i]);
			}
			stringBuilder.Append(Localization.StringTable.GetText135());
			return stringBuilder.ToString();
		}

		private static int AlignSize(int size)
		{
			// Rounds up to a multiple of BlockSize: 13 + 7 = 20, masked down to 16. The mask works
			// because BlockSize is a power of two.
			return size + PooledByteBuffer.BlockSize - 1 & ~(PooledByteBuffer.BlockSize - 1);
		}

		private static int GetBucketIndex(int size)
		{
			// Sizes 1 to 8 map to index 0, sizes 9 to 16 to index 1, and 128 to index 15, the last
			// of the BucketCount slots.
			return (size + PooledByteBuffer.BlockSize - 1) / PooledByteBuffer.BlockSize - 1;
		}

		public static Queue<PooledByteBuffer>[] GetBuckets()
		{
			return PooledByteBuffer.buckets;
		}

		public static PooledByteBuffer Rent(int size)
		{
			lock (PooledByteBuffer.syncRoot)
			{
				int num = size;
				// A request of zero or less still gets a real one-block array. Length is set from
				// the original size, though, so Rent(0) gives length 0 and capacity 8.
				if (num <= 0)
				{
					num = 1;
				}
				PooledByteBuffer result = null;
				if (num > PooledByteBuffer.MaxPooledSize)
				{
					result = new PooledByteBuffer(num);
				}
				else
				{
					Queue<PooledByteBuffer> queue = PooledByteBuffer.buckets[PooledByteBuffer.GetBucketIndex(num)];
					if (queue == null || queue.Count == 0)
					{
						int num2 = PooledByteBuffer.AlignSize(num);
						result = new PooledByteBuffer(num2);
					}
					else
					{
						result = queue.Dequeue();
						result.ClearBytes();
					}
				}
				result.length = size;
				return result;
			}
		}

		public static void Return(ref PooledByteBuffer buffer)
		{
			if (buffer == null)
			{
				return;
			}
			lock (PooledByteBuffer.syncRoot)
			{
				PooledByteBuffer pooled = buffer;
				// Setting the caller's variable to null keeps that variable from reaching the
				// pooled buffer again.
				buffer = null;
				int num = pooled.GetCapacity();
				if (num > PooledByteBuffer.MaxPooledSize)
				{
					return;
				}
				// Pooled capacities from Rent are multiples of 8, so capacity 16 lands in bucket
				// 1, the bucket that Rent(9) through Rent(16) draw from.
				int index = PooledByteBuffer.GetBucketIndex(num);
				Queue<PooledByteBuffer> queue = PooledByteBuffer.buckets[index];
				if (queue == null)
				{
					queue = new Queue<PooledByteBuffer>();
					PooledByteBuffer.buckets[index] = queue;
				}
				pooled.ResetLength();
				queue.Enqueue(pooled);
			}
		}

		private static void Track(PooledByteBuffer buffer)
		{
			if (buffer == null)
			{
				return;
			}
			PooledByteBuffer.trackedBuffers.Add(new WeakReference(buffer));
		}

		private static void PurgeDeadReferences()
		{
			for (int i = PooledByteBuffer.trackedBuffers.Count - 1; i >= 0; i--)
			{
				if (!PooledByteBuffer.trackedBuffers[i].IsAlive)
				{
					PooledByteBuffer.trackedBuffers.RemoveAt(i);
				}
			}
		}

		public static implicit operator byte[](PooledByteBuffer buffer)
		{
			// Hands out the backing array itself; a null buffer throws NullReferenceException.
			return buffer.data;
		}
	}
}
