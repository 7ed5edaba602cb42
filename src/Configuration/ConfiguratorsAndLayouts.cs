namespace Configuration
{
	using System;
	using Effects;
	
	///<summary>
	/// Obsolete assembly-level configurator attribute.
	///
	///<para>
	/// This attribute may only be used at the assembly scope.
	/// Use the XML configurator attribute instead.
	///</para>
	///</summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Assembly)]
	[System.Obsolete("Use XmlConfiguratorAttribute instead of DOMConfiguratorAttribute")]
	public sealed class ConfiguratorAttribute : ConfiguratorBase
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public ConfiguratorAttribute():base()
		{
		}
	}
}

namespace Effects
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Reflection;
	
	using App;
	using ConfigTables;
	using Localization;
	
	///<summary>
	/// A base class for configurator attributes that can be applied
	/// to an assembly.
	///
	///<para>
	/// The configuration is read from a file or a URI. With <see cref="Watch"/>
	/// set, a local configuration file is watched for changes.
	///</para>
	///</summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Assembly)]
	public partial class ConfiguratorBase : AssemblyConfiguratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ConfiguratorBase():base(0)
		{
		}
		
		/// <summary>
		/// declaringType is the source type handed to every LogLog call in this class, so internal
		/// messages are attributed to ConfiguratorBase.
		/// </summary>
		static ConfiguratorBase()
		{
			declaringType = typeof(ConfiguratorBase);
		}
		
		/// <summary>
		/// The configuration file name.
		/// </summary>
		public string ConfigFile
		{
			get
			{
				return configFile;
			}
			set
			{
				configFile = value;
			}
		}
		
		/// <summary>
		/// The configuration file extension, used when no file name is given.
		/// </summary>
		public string ConfigFileExtension
		{
			get
			{
				return configFileExtension;
			}
			set
			{
				configFileExtension = value;
			}
		}
		
		/// <summary>
		/// Whether the configuration file is watched for changes.
		/// </summary>
		public bool Watch
		{
			get
			{
				return watch;
			}
			set
			{
				watch = value;
			}
		}
		
		/// <summary>
		/// Configure the specified repository using a <c>file</c> or a URI.
		/// </summary>
		public override void Configure(Assembly sourceAssembly, ILoggerRepository targetRepository)
		{
			// The suppression scope below is given this list; the list is handed to the repository
			// only after the scope has been disposed.
			IList configurationMessages = new ArrayList();
			
			using (new LogLog.SuppressionScope(configurationMessages))
			{
				string applicationBaseDirectory = null;
				// A failed lookup leaves the base directory null, which selects the file path
				// below rather than aborting configuration.
				try
				{
					applicationBaseDirectory = SystemInfo.GetApplicationBaseDirectory();
				}
				catch
				{
					// Ignore exception that can occur in sandboxed environment
					// base directory will be null
				}
				
				// Only a base directory that is a non-file URI takes the URI path; a local
				// directory or a null one is configured from a file.
				if (applicationBaseDirectory == null || new Uri(applicationBaseDirectory).IsFile)
				{
					// Is local file system OR sandboxed w/o read permission on ApplicationBaseDirectory
					
					ConfigureFromFile(sourceAssembly, targetRepository);
				}
				else
				{
					ConfigureFromUri(sourceAssembly, targetRepository);
				}
			}
			
			// This runs after the using block, so the messages from the whole configuration run
			// are handed over together.
			targetRepository.Appenders = configurationMessages;
		}
		
		/// <summary>
		/// Resolves the configuration file path and configures the repository from it.
		/// </summary>
		/// <param name="sourceAssembly">The assembly being configured.</param>
		/// <param name="targetRepository">The repository to configure.</param>
		private void ConfigureFromFile(Assembly sourceAssembly, ILoggerRepository targetRepository)
		{
			// Resolution order: an explicit ConfigFile wins, then ConfigFileExtension appended to
			// the application name, then the default configuration file location. If no path can
			// be resolved, nothing is configured and the cause has already been logged.
			string configFileFullPath = null;
			
			if (configFile == null || configFile.Length == 0)
			{
				// Config file not specified
				if (configFileExtension == null || configFileExtension.Length == 0)
				{
					// Config file extension not specified, use default .config file
					try
					{
						configFileFullPath = SystemInfo.GetConfigurationFileLocation();
					}
					catch (Exception ex)
					{
						LogLog.Error(declaringType, StringTable.ConfigFileLocationError(), ex);
					}
				}
				else
				{
					// Length was checked above, so index 0 exists. The prefixed value is written
					// back to the field, so later calls see it already normalised and do not
					// prefix it twice.
					if (configFileExtension[0] != '.')
					{
						configFileExtension = string.Concat(StringTable.GetString804(), configFileExtension);
					}
					
					string applicationBaseDirectory = null;
					try
					{
						applicationBaseDirectory = SystemInfo.GetApplicationBaseDirectory();
					}
					catch (Exception ex)
					{
						LogLog.Error(declaringType, StringTable.BaseDirectoryForExtensionError(), ex);
					}
					
					// Without a base directory the extension cannot be placed, so the path stays
					// null and configuration is skipped. Example: base directory C:\Game,
					// application name App.exe and extension .xml give C:\Game\App.exe.xml.
					if (applicationBaseDirectory != null)
					{
						// Look for config file extension in base directory
						configFileFullPath = Path.Combine(applicationBaseDirectory, string.Concat(SystemInfo.GetApplicationFriendlyName(sourceAssembly), configFileExtension));
					}
				}
			}
			else
			{
				string applicationBaseDirectory = null;
				try
				{
					applicationBaseDirectory = SystemInfo.GetApplicationBaseDirectory();
				}
				catch (Exception ex)
				{
					LogLog.Warn(declaringType, string.Concat(StringTable.BaseDirectoryForFilePrefix(), configFile, StringTable.BaseDirectoryForFileSuffix()), ex);
				}
				
				// Path.Combine returns configFile itself when it is already rooted, so an absolute
				// ConfigFile ignores the base directory. Example: C:\Game with logs\cfg.xml gives
				// C:\Game\logs\cfg.xml.
				if (applicationBaseDirectory != null)
				{
					// Combine the base directory with the config file
					configFileFullPath = Path.Combine(applicationBaseDirectory, configFile);
				}
				else
				{
					// Without a base directory a relative name is resolved by FileInfo against the
					// current working directory.
					configFileFullPath = configFile;
				}
			}
			
			if (configFileFullPath != null)
			{
				ConfigureFromFile(targetRepository, new FileInfo(configFileFullPath));
			}
		}
		
		/// <summary>
		/// Configures the repository from the specified file, watching it when <see cref="Watch"/> is set.
		/// </summary>
		/// <param name="repository">The repository to configure.</param>
		/// <param name="configFile">the configuration file.</param>
		private void ConfigureFromFile(ILoggerRepository repository, FileInfo configFile)
		{
			// Watching applies only to files reached through this overload; non-file URIs are
			// configured once.
			if (watch)
			{
				XmlConfigurator.ConfigureAndWatch(repository, configFile);
			}
			else
			{
				XmlConfigurator.Configure(repository, configFile);
			}
		}
		
		/// <summary>
		/// Resolves the configuration URI and configures the repository from it.
		/// </summary>
		/// <param name="sourceAssembly">The assembly being configured.</param>
		/// <param name="targetRepository">The repository to configure.</param>
		private void ConfigureFromUri(Assembly sourceAssembly, ILoggerRepository targetRepository)
		{
			// Same resolution order as the file path, but the result is a URI. A file URI is sent
			// back through the file overload so Watch still applies.
			Uri configUri = null;
			
			if (configFile == null || configFile.Length == 0)
			{
				// Config file not specified
				if (configFileExtension == null || configFileExtension.Length == 0)
				{
					string configFileLocation = null;
					try
					{
						configFileLocation = SystemInfo.GetConfigurationFileLocation();
					}
					catch (Exception ex)
					{
						LogLog.Error(declaringType, StringTable.ConfigFileLocationError(), ex);
					}
					
					if (configFileLocation != null)
					{
						Uri configFileLocationUri = new Uri(configFileLocation);
						configUri = configFileLocationUri;
					}
				}
				else
				{
					// Force the extension to start with a '.'
					if (configFileExtension[0] != '.')
					{
						// As in the file path, this rewrites the field itself.
						configFileExtension = string.Concat(StringTable.GetString804(), configFileExtension);
					}
					
					string configFileLocation = null;
					try
					{
						configFileLocation = SystemInfo.GetConfigurationFileLocation();
					}
					catch (Exception ex)
					{
						LogLog.Error(declaringType, StringTable.ConfigFileLocationForExtensionError(), ex);
					}
					
					if (configFileLocation != null)
					{
						// Unlike the file path, which appends the extension to the application
						// name, this replaces the last extension of the default configuration file
						// location. Scheme and host stay as they are; only the path changes.
						UriBuilder uriBuilder = new UriBuilder(new Uri(configFileLocation));
						
						string assemblyName = uriBuilder.Path;
						
						// Remove any extension from the file name
						int lastIndexOfDot = assemblyName.LastIndexOf(StringTable.GetString804());
						// Only the part from the last separator onward is removed. If none is
						// found, the extension is appended to the full path.
						if (lastIndexOfDot >= 0)
						{
							// Remove all characters after the last dot
							assemblyName = assemblyName.Substring(0, lastIndexOfDot);
						}
						
						assemblyName += configFileExtension;
						uriBuilder.Path = assemblyName;
						configUri = uriBuilder.Uri;
					}
				}
			}
			else
			{
				string applicationBaseDirectory = null;
				try
				{
					applicationBaseDirectory = SystemInfo.GetApplicationBaseDirectory();
				}
				catch (Exception ex)
				{
					LogLog.Warn(declaringType, string.Concat(StringTable.BaseDirectoryForFilePrefix(), configFile, StringTable.BaseDirectoryForUriSuffix()), ex);
				}
				
				// When configFile is itself an absolute URI, the Uri(Uri, string) constructor
				// yields it unchanged and the base is ignored.
				if (applicationBaseDirectory != null)
				{
					// Resolve the config file name relative to the application base directory
					configUri = new Uri(new Uri(applicationBaseDirectory), configFile);
				}
				else
				{
					// The config file name is assumed to be a absolute or relative URI
					configUri = new Uri(configFile);
				}
			}
			
			if (configUri != null)
			{
				// File URIs go through the file overload so the file can be watched; only other
				// schemes lose watching.
				if (configUri.IsFile)
				{
					ConfigureFromFile(targetRepository, new FileInfo(configUri.LocalPath));
				}
				else
				{
					// Watch is not honoured for non-file URIs. A warning is logged and the
					// configuration is still read once.
					if (watch)
					{
						LogLog.Warn(declaringType, StringTable.WatchUriUnsupported());
					}
					
					XmlConfigurator.Configure(targetRepository, configUri);
				}
			}
		}
	}
}

namespace Effects
{
	using System;
	using ConfigTables;
	using Configuration;
	using Localization;
	
	///<summary>
	/// Allows filtering of log entries based on a range of <see cref="Level"/>s.
	///
	///<para>
	/// Entries whose level is below the minimum or above the maximum are denied.
	/// A bound that is <c>null</c> is ignored.
	///</para>
	///
	///<para>
	/// Entries inside the range are accepted when <see cref="IsAcceptOnMatch"/>
	/// is <c>true</c>; otherwise the result is neutral, so that the next filters
	/// in the chain are evaluated.
	///</para>
	///</summary>
	public partial class LevelRangeFilter : FilterBase
	{
		#region Public Instance Constructors
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public LevelRangeFilter():base()
		{
			// With the default of true, an entry inside the range ends the filter chain with
			// Accept.
			acceptOnMatch = true;
		}
		#endregion
		
		#region Public Instance Properties
		
		/// <summary>
		/// Get or set whether matching entries are accepted.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If this value is set to <c>true</c>, then <see cref="Decide"/>
		/// returns <see cref="Rotation.Accept"/> for matching entries.  If the value is set to
		/// <c>false</c>, then the next filter will be invoked.  The default value is <c>true</c>.
		/// </para>
		/// </remarks>
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsAcceptOnMatch()
		{
			return acceptOnMatch;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetAcceptOnMatch(bool value)
		{
			acceptOnMatch = value;
		}

		
		/// <summary>
		/// Get or set the minimum level.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If this property is set to <c>null</c>, then the condition
		/// is ignored.
		/// </para>
		/// </remarks>
		[System.Runtime.CompilerServices.SpecialName]
		public Level GetMinLevel()
		{
			return minLevel;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetMinLevel(Level value)
		{
			minLevel = value;
		}

		
		/// <summary>
		/// Get or set the maximum level.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If this property is set to <c>null</c>, then the condition
		/// is ignored.
		/// </para>
		/// </remarks>
		[System.Runtime.CompilerServices.SpecialName]
		public Level GetMaxLevel()
		{
			return maxLevel;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetMaxLevel(Level value)
		{
			maxLevel = value;
		}
		#endregion
		
		#region Override implementation of FilterBase
		
		/// <summary>
		/// Check if the entry should be logged.
		/// </summary>
		/// <param name="loggingEvent">the entry being logged</param>
		/// <returns>
		/// <see cref="Rotation.Deny"/> outside the range, otherwise
		/// <see cref="Rotation.Accept"/> or <see cref="Rotation.Neutral"/>
		/// depending on <see cref="IsAcceptOnMatch"/>.
		/// </returns>
		public override Rotation Decide(LogEntry loggingEvent)
		{
			// A null entry is rejected outright instead of being treated as outside the range.
			if(loggingEvent==null)
			{
				throw new ArgumentNullException(StringTable.LogEntryParameterName());
			}
			
			// Both bounds are inclusive, so a level equal to minLevel or maxLevel passes. With no
			// bounds every entry matches; with minLevel above maxLevel every entry is denied.
			if((minLevel != null) && (loggingEvent.GetLevel() < minLevel))
			{
				// level of event is less than minimum
				return Rotation.Deny;
			}
			
			if((maxLevel != null) && (loggingEvent.GetLevel() > maxLevel))
			{
				// level of event is greater than maximum
				return Rotation.Deny;
			}
			
			// everything is good
			if(acceptOnMatch)
			{
				return Rotation.Accept;
			}
			else
			{
				return Rotation.Neutral;
			}
		}
		#endregion
	}
}

namespace Effects
{
	using System;
	using System.Collections;
	using System.Xml;
	
	using App;
	using ConfigTables;
	using Configuration;
	using Effects;
	using Localization;
	
	///<summary>
	/// A layout that formats each log entry as an XML element.
	///</summary>
	///<remarks>
	///<para>
	/// Element names can be given a prefix. The message and the property values
	/// can optionally be written base64 encoded.
	///</para>
	///</remarks>
	public partial class XmlLayout : XmlLayoutBase
	{
		/// <summary>
		/// Constructs an XmlLayout
		/// </summary>
		public XmlLayout()
		{
			// These defaults must match the other constructor. Activate replaces all six element
			// names when a prefix is set, using separate table entries rather than these values.
			locationInfoPrefix = StringTable.GetText217();
			eventElementName = StringTable.GetString3289();
			dataElementName = StringTable.DefaultDataElementName();
			propertyElementName = StringTable.DefaultPropertyElementName();
			propertiesElementName = StringTable.GetString3230();
			messageElementName = StringTable.GetString3220();
			locatorElementName = StringTable.GetString3290();
		}
		
		/// <summary>
		/// Constructs an XmlLayout
		/// </summary>
		/// <param name="locationInfo">The location info flag</param>
		public XmlLayout(bool locationInfo) : base(locationInfo)
		{
			locationInfoPrefix = StringTable.GetText217();
			eventElementName = StringTable.GetString3289();
			dataElementName = StringTable.DefaultDataElementName();
			propertyElementName = StringTable.DefaultPropertyElementName();
			propertiesElementName = StringTable.GetString3230();
			messageElementName = StringTable.GetString3220();
			locatorElementName = StringTable.GetString3290();
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public string LocationInfoPrefix()
		{
			return locationInfoPrefix;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetLocationInfoPrefix(string value)
		{
			locationInfoPrefix = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsEncoded()
		{
			return base64EncodeMessage;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetEncoded(bool value)
		{
			base64EncodeMessage = value;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool IsPropertiesEncoded()
		{
			return base64EncodeProperties;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void SetPropertiesEncoded(bool value)
		{
			base64EncodeProperties = value;
		}
		
		/// <summary>
		/// Applies the prefix to the element names.
		/// </summary>
		public override void Activate()
		{
			base.Activate();
			// The prefix is applied only here, so a prefix set after Activate has no effect until
			// Activate runs again. A null or empty prefix keeps the constructor defaults.
			if (locationInfoPrefix != null && locationInfoPrefix.Length > 0)
			{
				eventElementName = string.Concat(locationInfoPrefix, StringTable.GetString3291());
				dataElementName = string.Concat(locationInfoPrefix, StringTable.GetString3292());
				propertiesElementName = string.Concat(locationInfoPrefix, StringTable.GetString3293());
				propertyElementName = string.Concat(locationInfoPrefix, StringTable.GetString3294());
				messageElementName = string.Concat(locationInfoPrefix, StringTable.GetString3295());
				locatorElementName = string.Concat(locationInfoPrefix, StringTable.GetString3296());
			}
		}
		
		/// <summary>
		/// Does the actual writing of the XML.
		/// </summary>
		/// <param name="writer">The writer to use for the output.</param>
		/// <param name="loggingEvent">The entry to write in XML.</param>
		protected override void FormatXml(XmlWriter writer, LogEntry loggingEvent)
		{
			// XmlWriter requires attributes before any child content, so all event attributes are
			// written before the data element.
			writer.WriteStartElement(eventElementName);
			writer.WriteAttributeString(StringTable.GetText323(), loggingEvent.GetLoggerName());
			writer.WriteAttributeString(StringTable.GetString3231(), XmlConvert.ToString(loggingEvent.GetTimeStamp(), XmlDateTimeSerializationMode.Local));
			writer.WriteAttributeString(StringTable.GetText254(), loggingEvent.GetLevel().GetDisplayName());
			writer.WriteAttributeString(StringTable.GetString3234(), loggingEvent.GetThreadName());
			
			// Domain, identity and user name are optional. A null or empty value omits the
			// attribute instead of writing an empty one.
			if (loggingEvent.GetDomain() != null && loggingEvent.GetDomain().Length > 0)
			{
				writer.WriteAttributeString(StringTable.GetString3297(), loggingEvent.GetDomain());
			}
			if (loggingEvent.GetIdentity() != null && loggingEvent.GetIdentity().Length > 0)
			{
				writer.WriteAttributeString(StringTable.IdentityAttributeName(), loggingEvent.GetIdentity());
			}
			if (loggingEvent.GetUserName() != null && loggingEvent.GetUserName().Length > 0)
			{
				writer.WriteAttributeString(StringTable.UserNameAttributeName(), loggingEvent.GetUserName());
			}
			
			writer.WriteStartElement(dataElementName);
			// Encoded form is the message as UTF-8 bytes in base64, e.g. "hi" becomes "aGk=".
			// Base64 uses only letters, digits, '+', '/' and '=', so the escaping pass leaves it
			// unchanged.
			if (!IsEncoded())
			{
				Transform.WriteEscapedXmlString(writer, loggingEvent.GetRenderedMessage(), GetInvalidCharReplacement());
			}
			else
			{
				byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(loggingEvent.GetRenderedMessage());
				string base64Message = Convert.ToBase64String(messageBytes, 0, messageBytes.Length);
				Transform.WriteEscapedXmlString(writer, base64Message, GetInvalidCharReplacement());
			}
			writer.WriteEndElement();
			
			PropertyMap properties = loggingEvent.GetProperties();
			// The properties element is left out when there are no properties.
			if (properties.Count > 0)
			{
				writer.WriteStartElement(propertiesElementName);
				foreach (DictionaryEntry entry in (IDictionary)properties)
				{
					writer.WriteStartElement(propertyElementName);
					// Property keys must be strings; any other key type makes this cast throw.
					writer.WriteAttributeString(StringTable.GetText251(), Transform.MaskXmlInvalidCharacters((string)entry.Key, GetInvalidCharReplacement()));
					
					string valueStr = null;
					if (!IsPropertiesEncoded())
					{
						// Values are rendered through the repository's renderer map. Plain values
						// are masked for invalid XML characters; base64 values need no masking.
						valueStr = Transform.MaskXmlInvalidCharacters(loggingEvent.GetRepository().RendererMap().FindAndRender(entry.Value), GetInvalidCharReplacement());
					}
					else
					{
						byte[] valueBytes = System.Text.Encoding.UTF8.GetBytes(loggingEvent.GetRepository().RendererMap().FindAndRender(entry.Value));
						valueStr = Convert.ToBase64String(valueBytes, 0, valueBytes.Length);
					}
					writer.WriteAttributeString(StringTable.GetText360(), valueStr);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			
			string exceptionStr = loggingEvent.GetExceptionString();
			// The exception element appears only for a non-empty exception string.
			if (exceptionStr != null && exceptionStr.Length > 0)
			{
				writer.WriteStartElement(messageElementName);
				Transform.WriteEscapedXmlString(writer, exceptionStr, GetInvalidCharReplacement());
				writer.WriteEndElement();
			}
			
			// Location details are written only when IsLocationInfo() is true.
			if (IsLocationInfo())
			{
				SourceLocation locationInfo = loggingEvent.GetLocationInformation();
				writer.WriteStartElement(locatorElementName);
				writer.WriteAttributeString(StringTable.GetString3218(), locationInfo.GetClassName());
				writer.WriteAttributeString(StringTable.GetString3228(), locationInfo.GetMethodName());
				writer.WriteAttributeString(StringTable.GetString3222(), locationInfo.GetFileName());
				writer.WriteAttributeString(StringTable.GetString3225(), locationInfo.GetLineNumber());
				writer.WriteEndElement();
			}
			
			// Closes the event element opened first; every child element above is already closed
			// by this point.
			writer.WriteEndElement();
		}
	}
}

namespace Effects
{
	using System;
	using System.Collections;
	using System.Xml;
	
	using App;
	using ConfigTables;
	using Configuration;
	using Effects;
	using Localization;
	
	///<summary>
	/// A layout that formats each log entry as an XML element in the log4j schema.
	///</summary>
	public partial class Log4jXmlLayout : XmlLayoutBase
	{
		#region Public Instance Constructors
		
		/// <summary>
		/// Constructs a Log4jXmlLayout
		/// </summary>
		public Log4jXmlLayout()
		{
		}
		
		/// <summary>
		/// Constructs a Log4jXmlLayout
		/// </summary>
		/// <param name="locationInfo">The location info flag</param>
		public Log4jXmlLayout(bool locationInfo) : base(locationInfo)
		{
		}
		#endregion Public Instance Constructors
		
		#region Static Constructor
		
		/// <summary>
		/// The 1st of January 1970
		/// </summary>
		static Log4jXmlLayout()
		{
			// The epoch has an unspecified Kind. DateTime subtraction ignores Kind, so subtracting
			// it from the UTC timestamp gives the time since the Unix epoch.
			epoch = new DateTime(1970, 1, 1);
		}
		#endregion Static Constructor
		#region Public Instance Properties
		[System.Runtime.CompilerServices.SpecialName]
		public string ContentType()
		{
			return StringTable.GetString3298();
		}
		#endregion Public Instance Properties
		[System.Runtime.CompilerServices.SpecialName]
		public void SetContentType(string value)
		{
			// The content type is fixed. The setter stores nothing and accepts only this same
			// value; any other value throws ArgumentException.
			if (value != StringTable.GetString3298())
			{
				throw new ArgumentException(StringTable.GetString3299());
			}
		}
		#region Override implementation of XmlLayoutBase
		
		/// <summary>
		/// Does the actual writing of the XML.
		/// </summary>
		/// <param name="writer">The writer to use for the output.</param>
		/// <param name="loggingEvent">The entry to write in XML.</param>
		protected override void FormatXml(XmlWriter writer, LogEntry loggingEvent)
		{
			// Translate logging events for log4j
			
			if (loggingEvent.LookupProperty(StringTable.GetText294()) != null && loggingEvent.LookupProperty(StringTable.GetString3300()) == null)
			{
				// Each copy runs only when the target key is unset, so a value already present is
				// never overwritten.
				loggingEvent.GetProperties().Set(StringTable.GetString3300(), loggingEvent.LookupProperty(StringTable.GetText294()));
			}
			
			// The domain is copied only when non-empty; identity and user name below follow the
			// same rule.
			if (loggingEvent.LookupProperty(StringTable.GetString3301()) == null && loggingEvent.GetDomain() != null && loggingEvent.GetDomain().Length > 0)
			{
				loggingEvent.GetProperties().Set(StringTable.GetString3301(), loggingEvent.GetDomain());
			}
			
			if (loggingEvent.GetIdentity() != null && loggingEvent.GetIdentity().Length > 0 && loggingEvent.LookupProperty(StringTable.GetText290()) == null)
			{
				loggingEvent.GetProperties().Set(StringTable.GetText290(), loggingEvent.GetIdentity());
			}
			
			if (loggingEvent.GetUserName() != null && loggingEvent.GetUserName().Length > 0 && loggingEvent.LookupProperty(StringTable.GetText289()) == null)
			{
				loggingEvent.GetProperties().Set(StringTable.GetText289(), loggingEvent.GetUserName());
			}
			
			writer.WriteStartElement(StringTable.GetString3302());
			writer.WriteAttributeString(StringTable.GetText323(), loggingEvent.GetLoggerName());
			// Converted to UTC so it lines up with the epoch. Example: 1970-01-01 00:00:01 UTC
			// gives 1000.
			TimeSpan elapsedTime = loggingEvent.GetTimeStamp().ToUniversalTime() - epoch;
			// The cast to long drops fractional milliseconds.
			writer.WriteAttributeString(StringTable.GetString3231(), XmlConvert.ToString((long)elapsedTime.TotalMilliseconds));
			writer.WriteAttributeString(StringTable.GetText254(), loggingEvent.GetLevel().GetDisplayName());
			writer.WriteAttributeString(StringTable.GetString3234(), loggingEvent.GetThreadName());
			writer.WriteStartElement(StringTable.GetString3303());
			Transform.WriteEscapedXmlString(writer, loggingEvent.GetRenderedMessage(), GetInvalidCharReplacement());
			writer.WriteEndElement();
			object ndc = loggingEvent.LookupProperty(StringTable.GetText298());
			// The ndc element is written only when the property renders to a non-empty string.
			if (ndc != null)
			{
				string valueStr = loggingEvent.GetRepository().RendererMap().FindAndRender(ndc);
				if (valueStr != null && valueStr.Length > 0)
				{
					writer.WriteStartElement(StringTable.GetString3304());
					Transform.WriteEscapedXmlString(writer, valueStr, GetInvalidCharReplacement());
					writer.WriteEndElement();
				}
			}
			PropertyMap properties = loggingEvent.GetProperties();
			if (properties.Count > 0)
			{
				writer.WriteStartElement(StringTable.GetString3305());
				foreach (DictionaryEntry entry in (IDictionary)properties)
				{
					writer.WriteStartElement(StringTable.GetString3306());
					// Keys must be strings; the cast throws otherwise.
					writer.WriteAttributeString(StringTable.GetText251(), (string)entry.Key);
					string entryValueString = loggingEvent.GetRepository().RendererMap().FindAndRender(entry.Value);
					writer.WriteAttributeString(StringTable.GetText360(), entryValueString);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			string exceptionStr = loggingEvent.GetExceptionString();
			if (exceptionStr != null && exceptionStr.Length > 0)
			{
				writer.WriteStartElement(StringTable.GetString3307());
				Transform.WriteEscapedXmlString(writer, exceptionStr, GetInvalidCharReplacement());
				writer.WriteEndElement();
			}
			if (IsLocationInfo())
			{
				SourceLocation locationInfo = loggingEvent.GetLocationInformation();
				writer.WriteStartElement(StringTable.GetString3308());
				writer.WriteAttributeString(StringTable.GetString3218(), locationInfo.GetClassName());
				writer.WriteAttributeString(StringTable.GetString3228(), locationInfo.GetMethodName());
				writer.WriteAttributeString(StringTable.GetString3222(), locationInfo.GetFileName());
				writer.WriteAttributeString(StringTable.GetString3225(), locationInfo.GetLineNumber());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		#endregion Override implementation of XmlLayoutBase
	}
}
