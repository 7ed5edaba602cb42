/*
 * Attaches a text label to a field, kept in the read-only Label.
 */
using System;

namespace Game.Core
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class LabelAttribute : Attribute
	{
		public readonly string Label;

		public LabelAttribute(string label)
		{
			Label = label;
		}
	}
}
