using System.Collections.Generic;

namespace Game.Util {
	/** Lends out lists so that building steps which run often do not allocate new ones each time */
	public static class ListPool<T> {
		private static readonly List<List<T>> pool = new List<List<T>>();

		/// <summary>
		/// Returns an empty list with at least the given capacity: a pooled one when one is large
		/// enough, else a new one.
		/// </summary>
		public static List<T> Claim (int capacity) {
			lock (pool) {
				for (int i = pool.Count-1; i >= 0; i--) {
					if (pool[i].Capacity >= capacity) {
						List<T> list = pool[i];
						pool.RemoveAt(i);
						return list;
					}
				}
			}
			return new List<T>(capacity);
		}

		/// <summary>
		/// Takes a list back, emptied; it must not be used by the caller afterwards.
		/// </summary>
		public static void Release (List<T> list) {
			list.Clear();
			lock (pool) {
				pool.Add(list);
			}
		}
	}
}
