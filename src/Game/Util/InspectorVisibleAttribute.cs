using System;

namespace Game.Util
{
	/// <summary>
	/// Marks a field that the inspector shows; it carries no data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class InspectorVisibleAttribute : Attribute
	{
	}
}
