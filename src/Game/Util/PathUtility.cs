using System.Collections.Generic;

namespace Game.Util
{
	/// <summary>
	/// Turns asset and table paths into one form, with '/' as the only separator. Results that a
	/// caller asks to keep are cached, so hot keys are built once until ClearCache.
	/// </summary>
	public static class PathUtility
	{
		private static readonly Dictionary<string, string> cache = new Dictionary<string, string>();

		public static string FormatPath(string path, bool keep)
		{
			if (path == null)
			{
				return null;
			}
			string result;
			if (cache.TryGetValue(path, out result))
			{
				return result;
			}
			result = path.Replace('\\', '/');
			if (keep)
			{
				cache[path] = result;
			}
			return result;
		}

		public static void ClearCache()
		{
			cache.Clear();
		}
	}
}
