namespace Callbacks
{
	using System;
	using System.Reflection;
	
	using App;
	using ConfigTables;
	using Localization;
	
	///<summary>
	/// An assembly-level attribute that creates a configurator of the given
	/// <see cref="ProviderType"/> and runs it.
	///</summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed partial class ProviderTypeAttribute : AssemblyConfiguratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="configuratorType">the type to use as the configurator</param>
		public ProviderTypeAttribute(Type configuratorType)
			: base(100)
		{
			providerType = configuratorType;
		}
		static ProviderTypeAttribute()
		{
			declaringType = typeof(ProviderTypeAttribute);
		}
		
		/// <summary>
		/// The type to use as the configurator.
		/// </summary>
		public Type ProviderType
		{
			get
			{
				return providerType;
			}
			set
			{
				providerType = value;
			}
		}
		
		/// <summary>
		/// Creates an instance of the configurator type and runs it.
		/// Errors are logged.
		/// </summary>
		/// <param name="sourceAssembly">the assembly to configure</param>
		/// <param name="targetRepository">The repository to configure.</param>
		public override void Configure(Assembly sourceAssembly, ILoggerRepository targetRepository)
		{
			// A missing type is logged and nothing is configured; no exception reaches the caller.
			if (providerType == null)
			{
				LogLog.Error(declaringType, string.Concat(StringTable.ProviderTypeNullPrefix(), sourceAssembly.FullName, StringTable.ProviderTypeNullSuffix()));
			}
			else
			{
				LogLog.Debug(declaringType, string.Concat(StringTable.ProviderCreatingPrefix(), providerType.FullName, StringTable.GetText135()));
				
				// CreateInstance needs a public parameterless constructor and throws if there is
				// none; such exceptions are not caught here. The as-cast yields null for a type
				// that is not a Configurator, which is logged below.
				Configurator configurator = System.Activator.CreateInstance(providerType) as Configurator;
				
				if (configurator == null)
				{
					LogLog.Error(declaringType, string.Concat(StringTable.ProviderCreateFailedPrefix(), providerType.Name, StringTable.GetText310()));
				}
				else
				{
					// Success - call configure
					Configurator.Apply(configurator);
				}
			}
		}
	}
}
