/*
 * Hands every caller the same static StringBuilder, so text left by one caller remains until
 * cleared.
 */
using System.Text;
using System.Runtime.CompilerServices;

namespace Game.Util
{
    public static class SharedStringBuilder
    {
		[SpecialName]
		public static StringBuilder GetSharedBuilder()
		{
			return Builder;
		}

		private static readonly StringBuilder Builder = new StringBuilder();
	}
}
