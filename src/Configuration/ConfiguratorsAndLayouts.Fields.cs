/*
 * Field declarations for four partial classes in Effects: a configurator's file name, extension
 * and watch flag, a level-range filter's bounds and accept flag, an XML layout's element names and
 * encoding switches, and a static epoch.
 */
namespace Effects
{
	using System;
	using ConfigTables;
	
	public partial class ConfiguratorBase
	{
		private static readonly Type declaringType;
		
		private string configFile;
		private string configFileExtension;
		private bool watch;
	}
	
	public partial class LevelRangeFilter
	{
		private bool acceptOnMatch;
		private Level minLevel;
		private Level maxLevel;
	}
	
	public partial class XmlLayout
	{
		private string locationInfoPrefix;
		private string eventElementName;
		private string dataElementName;
		private string propertiesElementName;
		private string propertyElementName;
		private string messageElementName;
		private string locatorElementName;
		private bool base64EncodeMessage;
		private bool base64EncodeProperties;
	}
	
	public partial class Log4jXmlLayout
	{
		private static readonly DateTime epoch;
	}
}
