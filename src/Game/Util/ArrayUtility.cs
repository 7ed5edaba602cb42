namespace Game.Util {
	/** Fills arrays with one value */
	public static class ArrayUtility {
		/// <summary>
		/// Sets every element to value. elemBytes is the size of one element in bytes, the unit a
		/// block fill counts in; the count here is taken in elements.
		/// </summary>
		public static void Fill<T> (T[] array, T value, int elemBytes) {
			Fill<T>(array, value, array.Length, elemBytes);
		}

		/// <summary>
		/// Sets the first count elements to value.
		/// </summary>
		public static void Fill<T> (T[] array, T value, int count, int elemBytes) {
			for (int i = 0; i < count; i++) {
				array[i] = value;
			}
		}
	}
}
