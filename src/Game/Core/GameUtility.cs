/*
 * Stateless helpers for parenting a transform, turning a count of seconds into localized duration
 * text, and simple range and date checks.
 */
using System;
using UnityEngine;


namespace Game.Core
{
	public static class GameUtility
	{
		static GameUtility()
		{
			GameUtility.Initialize();
		}

		public static void Initialize()
		{
			GameUtility.OnInitialize();
		}

		private static void OnInitialize()
		{
		}

		public static void AttachTransform(Transform parent, Transform child)
		{
			if (parent == null || child == null)
			{
				return;
			}
			// The child ends on the parent's origin with the parent's orientation, because local
			// position and rotation are reset after parenting. A null parent or child leaves both
			// untouched.
			child.rotation = parent.rotation;
			child.parent = parent;
			child.localPosition = Vector3.zero;
			child.localRotation = Quaternion.identity;
		}

		public static string FormatDuration(int seconds, string prefix, string suffix)
		{
			string text = string.Empty;
			if (seconds <= 0)
			{
				text = LanguageManager.dpu(10011);
			}
			else
			{
				// Units are built smallest first and each larger unit is prepended, with zero
				// units skipped. 90061 gives 1 day, 1 hour, 1 minute and 1 second, while 3600
				// gives only the hour part.
				int num = seconds % 60;
				if (num > 0)
				{
					text = string.Concat(new object[]
					{
						prefix,
						num,
						suffix,
						LanguageManager.dpu(10010)
					});
				}
				int num2 = seconds / 60 % 60;
				if (num2 > 0)
				{
					text = string.Concat(new object[]
					{
						prefix,
						num2,
						suffix,
						LanguageManager.dpu(10009),
						text
					});
				}
				int num3 = seconds / 60 / 60 % 24;
				if (num3 > 0)
				{
					text = string.Concat(new object[]
					{
						prefix,
						num3,
						suffix,
						LanguageManager.dpu(10008),
						text
					});
				}
				int num4 = seconds / 60 / 60 / 24;
				if (num4 > 0)
				{
					text = string.Concat(new object[]
					{
						prefix,
						num4,
						suffix,
						LanguageManager.dpu(10007),
						text
					});
				}
			}
			return text;
		}

		public static string FormatDuration(int seconds)
		{
			return GameUtility.FormatDuration(seconds, string.Empty, string.Empty);
		}

		public static bool IsInRange800To999(int value)
		{
			// Both ends are inclusive.
			return value >= 800 && value <= 999;
		}

		public static bool IsToday(int year, int month, int day)
		{
			return DateTime.Now.Year == year && DateTime.Now.Month == month && DateTime.Now.Day == day;
		}
	}
}
