using System.IO;
using System.Xml;

namespace Game.Util
{
	/// <summary>
	/// XML helpers for Lua: load, XPath queries, node text, child edits, and save/delete of files
	/// kept under Application.persistentDataPath/folderName/filename.
	/// </summary>
	[SLua.CustomLuaClass]
	public static class XMLTool
	{
		/// <summary>
		/// Loads the document at uri (a file path or URI). When no file is there, a new document
		/// holding only the declaration and an empty root element (root, in rootNamespace) is made.
		/// </summary>
		public static XmlDocument LoadXml(string uri, string root, string rootNamespace)
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(uri))
			{
				doc.Load(uri);
				return doc;
			}

			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateElement(root, rootNamespace));
			return doc;
		}

		public static XmlNodeList GetXMLNodeListByXpath(XmlDocument xmlDoc, string xpath)
		{
			return xmlDoc.SelectNodes(xpath);
		}

		public static int GetXMLNodeListCount(XmlNodeList nodeList)
		{
			return nodeList == null ? 0 : nodeList.Count;
		}

		public static XmlNode GetXMLNodeByXpath(XmlDocument xmlDoc, string xpath)
		{
			return xmlDoc.SelectSingleNode(xpath);
		}

		/// <summary>
		/// The node at a 0-based index; null when the index is out of range.
		/// </summary>
		public static XmlNode GetXMLNode(XmlNodeList nodeList, int index)
		{
			return nodeList.Item(index);
		}

		/// <summary>
		/// The value of attribute attri, or the node's own text when attri is empty. A missing
		/// attribute gives an empty string.
		/// </summary>
		public static string GetNodeText(XmlNode xmlNode, string attri)
		{
			if (string.IsNullOrEmpty(attri))
			{
				return xmlNode.InnerText;
			}

			XmlAttribute attribute = (xmlNode.Attributes == null) ? null : xmlNode.Attributes[attri];
			return (attribute == null) ? string.Empty : attribute.Value;
		}

		/// <summary>
		/// The first child element named nodeName, or null.
		/// </summary>
		public static XmlNode GetNode(XmlNode xmlNode, string nodeName)
		{
			return xmlNode[nodeName];
		}

		public static void SetNodeText(XmlNode xmlNode, string txt)
		{
			xmlNode.InnerText = txt;
		}

		public static void AppendChild(XmlNode xmlNode, XmlNode childNode)
		{
			xmlNode.AppendChild(childNode);
		}

		public static void RemoveChild(XmlNode xmlNode, XmlNode childNode)
		{
			xmlNode.RemoveChild(childNode);
		}

		/// <summary>
		/// Writes the document to persistentDataPath/folderName/filename, creating the folder.
		/// </summary>
		public static void SaveXml(XmlDocument xmlDoc, string folderName, string filename)
		{
			string folder = GetFolder(folderName);
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			xmlDoc.Save(Path.Combine(folder, filename));
		}

		public static void DeleteXml(string folderName, string filename)
		{
			string path = Path.Combine(GetFolder(folderName), filename);
			if (File.Exists(path))
			{
				File.Delete(path);
			}
		}

		private static string GetFolder(string folderName)
		{
			return Path.Combine(UnityEngine.Application.persistentDataPath, folderName);
		}
	}
}
