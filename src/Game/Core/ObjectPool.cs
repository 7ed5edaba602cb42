/*
 * Keeps one static queue of reusable objects per closed type T. Spawn takes an object from the
 * queue or creates a new one, Release puts it back, and Trim drops queued objects while more than
 * retainCount have been created. Every change this class makes to the queue happens under a lock
 * on the queue.
 */
using System;
using System.Collections.Generic;

namespace Game.Core
{
	public class ObjectPool<T> where T : class, PoolableBase, new()
	{
		private static readonly Queue<T> pool;

		private static int createdCount;

		private static int retainCount;

		static ObjectPool()
		{
			ObjectPool<T>.pool = new Queue<T>();
			ObjectPool<T>.createdCount = 0;
			ObjectPool<T>.retainCount = 50;
		}

		public static T Spawn()
		{
			Queue<T> obj = ObjectPool<T>.pool;
			T result;
			lock (obj)
			{
				T t;
				if (ObjectPool<T>.pool.Count > 0)
				{
					t = ObjectPool<T>.pool.Dequeue();
				}
				else
				{
					t = Activator.CreateInstance<T>();
					ObjectPool<T>.createdCount++;
				}
				// ResetState runs on reused and newly created objects alike.
				t.ResetState();
				result = t;
			}
			return result;
		}

		public static void Release(T item)
		{
			if (item == null)
			{
				return;
			}
			Queue<T> obj = ObjectPool<T>.pool;
			lock (obj)
			{
				// There is no duplicate check. Releasing the same item twice queues it twice, and
				// Spawn can then hand it out to two callers.
				item.Reset();
				ObjectPool<T>.pool.Enqueue(item);
			}
		}

		public static void Clear()
		{
			Queue<T> obj = ObjectPool<T>.pool;
			lock (obj)
			{
				// createdCount is left unchanged, so GetActiveCount still counts the dropped
				// objects.
				ObjectPool<T>.pool.Clear();
			}
		}

		public static Queue<T> GetPool()
		{
			return ObjectPool<T>.pool;
		}

		public static int GetCreatedCount()
		{
			return ObjectPool<T>.createdCount;
		}

		public static int GetActiveCount()
		{
			return ObjectPool<T>.createdCount - ObjectPool<T>.pool.Count;
		}

		public static int GetPooledCount()
		{
			return ObjectPool<T>.pool.Count;
		}

		public static int GetRetainCount()
		{
			return ObjectPool<T>.retainCount;
		}

		public static void SetRetainCount(int count)
		{
			ObjectPool<T>.retainCount = count;
		}

		public static void Trim()
		{
			Queue<T> obj = ObjectPool<T>.pool;
			lock (obj)
			{
				// The created count is reduced by the number of objects dropped.
				int num = ObjectPool<T>.GetCreatedCount() - ObjectPool<T>.GetRetainCount();
				if (num > 0)
				{
					// Example: with 70 created, a retain count of 50 and 12 queued, the excess of
					// 20 is capped at 12. All 12 queued objects are dropped and createdCount
					// becomes 58.
					num = Math.Min(num, ObjectPool<T>.pool.Count);
					for (int i = 0; i < num; i++)
					{
						ObjectPool<T>.pool.Dequeue();
					}
					ObjectPool<T>.createdCount -= num;
				}
			}
		}

		public static string GetStats()
		{
			string result = string.Format(Localization.StringTable.GetString1055(), new object[]
			{
				typeof(T).ToString(),
				ObjectPool<T>.GetCreatedCount(),
				ObjectPool<T>.GetActiveCount(),
				ObjectPool<T>.GetPooledCount()
			});
			return result;
		}
	}
}
