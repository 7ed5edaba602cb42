/*
 * Holds nineteen tag names read once from the string table when the class is first used. It also
 * offers null-tolerant wrappers around Unity's CompareTag for GameObjects and Transforms.
 */
using UnityEngine;

namespace Game.Core
{
	public static class GameTags
	{
		/// <summary>
		/// The type initializer fills these static readonly fields in declaration order, so the
		/// string table must already be usable on the first access to GameTags.
		/// </summary>
		public static readonly string TagName01 = Localization.StringTable.GetString1040();

		public static readonly string TagName02 = Localization.StringTable.GetString1041();

		public static readonly string TagName03 = Localization.StringTable.idf();

		public static readonly string TagName04 = Localization.StringTable.GetString1042();

		public static readonly string TagName05 = Localization.StringTable.GetString1043();

		public static readonly string TagName06 = Localization.StringTable.idy();

		public static readonly string TagName07 = Localization.StringTable.GetString1044();

		public static readonly string TagName08 = Localization.StringTable.GetString1045();

		public static readonly string TagName09 = Localization.StringTable.GetString1046();

		public static readonly string TagName10 = Localization.StringTable.GetString1047();

		public static readonly string TagName11 = Localization.StringTable.GetString1048();

		public static readonly string TagName12 = Localization.StringTable.GetString1049();

		public static readonly string TagName13 = Localization.StringTable.GetString1050();

		public static readonly string TagName14 = Localization.StringTable.GetString1051();

		public static readonly string TagName15 = Localization.StringTable.GetText141();

		public static readonly string TagName16 = Localization.StringTable.GetString1052();

		public static readonly string TagName17 = Localization.StringTable.GetString1053();

		public static readonly string TagName18 = Localization.StringTable.GetText1();

		public static readonly string TagName19 = Localization.StringTable.GetString1054();

		public static bool HasTag(GameObject target, string tag)
		{
			// Unity's overloaded null check treats a destroyed object as null. A destroyed or null
			// target, or an empty or null tag, therefore gives false without calling CompareTag.
			return target != null && !string.IsNullOrEmpty(tag) && target.CompareTag(tag);
		}

		public static bool HasTag(Transform target, string tag)
		{
			// Same guards as the GameObject overload; a Transform's CompareTag tests the tag of
			// the GameObject it belongs to.
			return target != null && !string.IsNullOrEmpty(tag) && target.CompareTag(tag);
		}
	}
}
