/*
 * Private fields of ProviderTypeAttribute: a static declaring type and a provider type.
 */
namespace Callbacks
{
	using System;
	
	public sealed partial class ProviderTypeAttribute
	{
		private static readonly Type declaringType;
		
		private Type providerType;
	}
}
