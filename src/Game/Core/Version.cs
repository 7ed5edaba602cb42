/*
 * Represents a major.minor.patch version with optional prerelease and build text, parsed from a
 * string or built from numbers. The text field holds the formatted form and is empty whenever
 * parsing fails or a part is negative, which IsValid reports. CompareTo and the comparison
 * operators look only at the three numbers, while Equals and GetHashCode also compare the
 * prerelease and build text.
 */
using System;
using System.Text;

namespace Game.Core
{
	public class Version : IComparable<Version>, IEquatable<Version>, ICloneable, IComparable
	{
		private string text;

		private int major;

		private int minor;

		private int patch;

		private string prerelease;

		private string buildMetadata;

		public Version()
		{
			this.text = string.Empty;
			this.major = -1;
			this.minor = -1;
			this.patch = -1;
			this.prerelease = string.Empty;
			this.buildMetadata = string.Empty;
			// The -1 values are overwritten right away, so the default instance is 0.0.0 with
			// empty text: IsValid is false and ToString is empty.
			this.major = 0;
			this.minor = 0;
			this.patch = 0;
			this.prerelease = string.Empty;
			this.buildMetadata = string.Empty;
		}

		public Version(string version)
		{
			this.text = string.Empty;
			// A string that fails to parse leaves -1 in every number, which IsValid rejects.
			if (this.TryParse(version, out this.major, out this.minor, out this.patch, out this.prerelease, out this.buildMetadata))
			{
				this.text = this.Format(this.major, this.minor, this.patch, this.prerelease, this.buildMetadata);
			}
			else
			{
				this.major = -1;
				this.minor = -1;
				this.patch = -1;
				this.prerelease = string.Empty;
				this.buildMetadata = string.Empty;
			}
		}

		public Version(int major, int minor, int patch)
		{
			this.text = string.Empty;
			this.major = major;
			this.minor = minor;
			this.patch = patch;
			this.prerelease = string.Empty;
			this.buildMetadata = string.Empty;
			// A negative part makes Format return empty text, so such a Version is invalid even
			// though its numbers are kept.
			this.text = this.Format(this.major, this.minor, this.patch, this.prerelease, this.buildMetadata);
		}

		public Version(int major, int minor, int patch, string prerelease)
		{
			this.text = string.Empty;
			this.major = major;
			this.minor = minor;
			this.patch = patch;
			this.prerelease = prerelease;
			this.buildMetadata = string.Empty;
			this.text = this.Format(this.major, this.minor, this.patch, this.prerelease, this.buildMetadata);
		}

		public Version(int major, int minor, int patch, string prerelease, string buildMetadata)
		{
			this.text = string.Empty;
			this.major = major;
			this.minor = minor;
			this.patch = patch;
			this.prerelease = prerelease;
			this.buildMetadata = buildMetadata;
			this.text = this.Format(this.major, this.minor, this.patch, this.prerelease, this.buildMetadata);
		}

		/// <summary>
		/// Shared by every Format call; its length is reset to 0 at the start of each call.
		/// </summary>
		private static StringBuilder builder = new StringBuilder(48);

		private static readonly char[] dotSeparator = new char[]
		{
			'.'
		};

		private static readonly char[] dashSeparator = new char[]
		{
			'-'
		};

		private static readonly char[] plusSeparator = new char[]
		{
			'+'
		};

		private static readonly string DotText = Localization.StringTable.GetString804();

		private static readonly string DashText = Localization.StringTable.GetString1056();

		private static readonly string PlusText = Localization.StringTable.GetString1057();

		private static readonly string PrefixText = Localization.StringTable.GetString1058();

		public bool IsValid()
		{
			return this.major >= 0 && this.minor >= 0 && this.patch >= 0 && !string.IsNullOrEmpty(this.text);
		}

		public int Major()
		{
			return this.major;
		}

		public int Minor()
		{
			return this.minor;
		}

		public int Patch()
		{
			return this.patch;
		}

		public string Prerelease()
		{
			return this.prerelease;
		}

		public string BuildMetadata()
		{
			return this.buildMetadata;
		}

		/// <summary>
		/// Builds a new instance from the parts, so the clone's text is formatted again.
		/// </summary>
		public object Clone()
		{
			return new Version(this.major, this.minor, this.patch, this.prerelease, this.buildMetadata);
		}

		public int CompareTo(object other)
		{
			// Null sorts before any Version, and an argument that is not a Version makes the cast
			// throw InvalidCastException.
			if (other == null)
			{
				return 1;
			}
			Version x = (Version)other;
			int result;
			// null == x goes through the overloaded ==, which handles a null left side with
			// object.Equals, so this check does not recurse into CompareTo.
			if (null == x)
			{
				result = 1;
			}
			else
			{
				if (this.major != x.major)
				{
					if (this.major > x.major)
					{
						result = 1;
					}
					else
					{
						result = -1;
					}
				}
				else
				{
					if (this.minor != x.minor)
					{
						if (this.minor > x.minor)
						{
							result = 1;
						}
						else
						{
							result = -1;
						}
					}
					else
					{
						// Prerelease and build text are not compared, so 1.2.3 with any prerelease
						// compares equal to plain 1.2.3.
						if (this.patch > x.patch)
						{
							result = 1;
						}
						else
						{
							if (this.patch < x.patch)
							{
								result = -1;
							}
							else
							{
								result = 0;
							}
						}
					}
				}
			}
			return result;
		}

		public int CompareTo(Version other)
		{
			int result;
			if (null == other)
			{
				result = 1;
			}
			else
			{
				if (this.major != other.major)
				{
					if (this.major > other.major)
					{
						result = 1;
					}
					else
					{
						result = -1;
					}
				}
				else
				{
					if (this.minor != other.minor)
					{
						if (this.minor > other.minor)
						{
							result = 1;
						}
						else
						{
							result = -1;
						}
					}
					else
					{
						if (this.patch > other.patch)
						{
							result = 1;
						}
						else
						{
							if (this.patch < other.patch)
							{
								result = -1;
							}
							else
							{
								result = 0;
							}
						}
					}
				}
			}
			return result;
		}

		public override bool Equals(object other)
		{
			Version version = other as Version;
			// Unlike ==, which uses CompareTo, this also requires equal prerelease and build text,
			// so two versions can be == and still not Equal.
			return !(null == version) && this.major == version.major && this.minor == version.minor && this.patch == version.patch && this.prerelease == version.prerelease && this.buildMetadata == version.buildMetadata;
		}

		public bool Equals(Version other)
		{
			return !(null == other) && this.major == other.major && this.minor == other.minor && this.patch == other.patch && this.prerelease == other.prerelease && this.buildMetadata == other.buildMetadata;
		}

		public override int GetHashCode()
		{
			// Puts the low 4 bits of major into bits 28–31, the low 8 bits of minor into bits
			// 20–27 and of patch into bits 12–19, then 6 bits of each text hash into bits 6–11 and
			// 0–5. For 1.2.3 the top 20 bits are 0x10203. Versions that are Equal get the same
			// hash.
			return 0 | (this.major & 15) << 28 | (this.minor & 255) << 20 | (this.patch & 255) << 12 | ((this.prerelease != null) ? this.prerelease.GetHashCode() : 0) & 4032 | ((this.buildMetadata != null) ? this.buildMetadata.GetHashCode() : 0) & 63;
		}

		/// <summary>
		/// Empty for invalid versions, including the default one.
		/// </summary>
		public override string ToString()
		{
			return this.text;
		}

		private bool TryParse(string version, out int majorValue, out int minorValue, out int patchValue, out string prereleaseValue, out string buildValue)
		{
			majorValue = -1;
			minorValue = -1;
			patchValue = -1;
			prereleaseValue = string.Empty;
			buildValue = string.Empty;
			int num = -1;
			int num2 = -1;
			int num3 = -1;
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			string text4 = string.Empty;
			if (string.IsNullOrEmpty(version))
			{
				return false;
			}
			version.Trim();
			// When PrefixText occurs, the string is cut to what follows the character at the
			// position where PrefixText first appears.
			if (version.Contains(Version.PrefixText))
			{
				int num4 = version.IndexOf(Version.PrefixText);
				version = version.Substring(num4 + 1);
			}
			// With DashText present, the string must split on '-' into exactly two non-empty
			// parts, the core and the rest; otherwise parsing fails.
			if (version.Contains(Version.DashText))
			{
				string[] array = version.Split(Version.dashSeparator, StringSplitOptions.RemoveEmptyEntries);
				if (array == null || array.Length != 2)
				{
					return false;
				}
				text = array[0];
				text4 = array[1];
				text4.Trim();
			}
			else
			{
				text = version;
			}
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// Build text comes from the part after the dash if that part contains PlusText,
			// otherwise from the core. If neither contains it, the whole dash part becomes the
			// prerelease. Each split on '+' must give exactly two non-empty parts.
			if (text4.Contains(Version.PlusText))
			{
				string[] array2 = text4.Split(Version.plusSeparator, StringSplitOptions.RemoveEmptyEntries);
				if (array2 == null || array2.Length != 2)
				{
					return false;
				}
				text2 = array2[0];
				text3 = array2[1];
				text3.Trim();
			}
			else
			{
				if (text.Contains(Version.PlusText))
				{
					string[] array3 = text.Split(Version.plusSeparator, StringSplitOptions.RemoveEmptyEntries);
					if (array3 == null || array3.Length != 2)
					{
						return false;
					}
					text = array3[0];
					text3 = array3[1];
				}
				else
				{
					text2 = text4;
				}
			}
			string[] array4 = text.Split(Version.dotSeparator, StringSplitOptions.RemoveEmptyEntries);
			if (array4 == null || array4.Length != 3)
			{
				return false;
			}
			if (string.IsNullOrEmpty(array4[0]) || string.IsNullOrEmpty(array4[1]) || string.IsNullOrEmpty(array4[2]))
			{
				return false;
			}
			array4[0].Trim();
			array4[1].Trim();
			array4[2].Trim();
			// Non-numeric or out-of-range parts fail the parse, producing an invalid Version.
			if (!int.TryParse(array4[0], out num) || !int.TryParse(array4[1], out num2) || !int.TryParse(array4[2], out num3))
			{
				return false;
			}
			// Negative numbers that int.TryParse accepted are rejected here.
			if (num < 0 || num2 < 0 || num3 < 0)
			{
				return false;
			}
			majorValue = num;
			minorValue = num2;
			patchValue = num3;
			prereleaseValue = text2;
			buildValue = text3;
			return true;
		}

		private string Format(int majorValue, int minorValue, int patchValue, string prereleaseValue, string buildValue)
		{
			// Negative parts yield empty text, which IsValid treats as invalid.
			if (majorValue < 0 || minorValue < 0 || patchValue < 0)
			{
				return string.Empty;
			}
			Version.builder.Length = 0;
			Version.builder.Append(majorValue);
			Version.builder.Append(Version.DotText);
			Version.builder.Append(minorValue);
			Version.builder.Append(Version.DotText);
			Version.builder.Append(patchValue);
			// Prerelease and build are appended only when non-empty, each after its separator
			// text. For example, (1, 2, 3, "rc", "") gives 1, DotText, 2, DotText, 3, DashText,
			// rc.
			if (!string.IsNullOrEmpty(prereleaseValue))
			{
				Version.builder.Append(Version.DashText);
				Version.builder.Append(prereleaseValue);
			}
			if (!string.IsNullOrEmpty(buildValue))
			{
				Version.builder.Append(Version.PlusText);
				Version.builder.Append(buildValue);
			}
			return Version.builder.ToString();
		}

		public static bool operator !=(Version left, Version right)
		{
			return !(left == right);
		}

		public static bool operator <(Version left, Version right)
		{
			// A null left side throws ArgumentNullException. A null right side gives false,
			// because CompareTo ranks null lowest.
			if (null == left)
			{
				throw new ArgumentNullException(Localization.StringTable.GetString1059());
			}
			return left.CompareTo(right) < 0;
		}

		public static bool operator <=(Version left, Version right)
		{
			if (null == left)
			{
				throw new ArgumentNullException(Localization.StringTable.GetString1059());
			}
			return left.CompareTo(right) <= 0;
		}

		public static bool operator ==(Version left, Version right)
		{
			// Two nulls are equal, and a null is never equal to a non-null. Otherwise equality
			// means CompareTo returns 0, which ignores prerelease and build.
			return (!object.Equals(null, left)) ? (left.CompareTo(right) == 0) : object.Equals(null, right);
		}

		public static bool operator >(Version left, Version right)
		{
			// The operands are swapped, so here it is a null right side that throws.
			return right < left;
		}

		public static bool operator >=(Version left, Version right)
		{
			return right <= left;
		}
	}
}
