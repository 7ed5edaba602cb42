/*
 * Exposes the static XML helpers of Game.Util.XMLTool to Lua as a table named "XML.XMLTool". There
 * is no self object, so each _s function reads its arguments from the Lua stack starting at index
 * 1. It then calls the matching helper and pushes any result back. A script typically loads a
 * document, queries nodes or node lists by XPath, reads or edits nodes, and saves or deletes the
 * file. The XmlDocument, XmlNodeList and XmlNode objects pass between these calls as values pushed
 * to Lua and read back later. Any exception is turned into a Lua error.
 */
using System;
using SLua;

public class Lua_XMLTool : LuaObject
{
	public Lua_XMLTool() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int LoadXml_s(IntPtr l)
	{
		try
		{
			System.String _uri;
			// Arguments are read in the order the Lua caller passes them: uri at position 1, root
			// at 2 and root namespace at 3.
			checkType(l, 1, out _uri);
			System.String _root;
			checkType(l, 2, out _root);
			System.String _rootNamespace;
			checkType(l, 3, out _rootNamespace);
			System.Xml.XmlDocument o = Game.Util.XMLTool.LoadXml(_uri, _root, _rootNamespace);
			// Returning 1 tells Lua that exactly one value, the loaded document, was pushed.
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			// The message is the exception's ToString text, so the Lua error carries the .NET
			// exception type, message and stack trace rather than the message alone.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetXMLNodeListByXpath_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlDocument _xmlDoc;
			// The document must be an object earlier pushed to Lua, such as the result of
			// LoadXml_s; checkType reads it back as an XmlDocument.
			checkType<System.Xml.XmlDocument>(l, 1, out _xmlDoc);
			System.String _xpath;
			checkType(l, 2, out _xpath);
			System.Xml.XmlNodeList o = Game.Util.XMLTool.GetXMLNodeListByXpath(_xmlDoc, _xpath);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetXMLNodeListCount_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNodeList _nodeList;
			checkType<System.Xml.XmlNodeList>(l, 1, out _nodeList);
			// The count is pushed as a Lua number; pair it with GetXMLNode_s to walk the list from
			// a script.
			System.Int32 o = Game.Util.XMLTool.GetXMLNodeListCount(_nodeList);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetXMLNodeByXpath_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlDocument _xmlDoc;
			checkType<System.Xml.XmlDocument>(l, 1, out _xmlDoc);
			System.String _xpath;
			checkType(l, 2, out _xpath);
			System.Xml.XmlNode o = Game.Util.XMLTool.GetXMLNodeByXpath(_xmlDoc, _xpath);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetXMLNode_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNodeList _nodeList;
			checkType<System.Xml.XmlNodeList>(l, 1, out _nodeList);
			System.Int32 _index;
			// The Lua number is read as Int32 and passed to GetXMLNode unchanged, so Lua callers
			// must use whatever index base that helper uses.
			checkType(l, 2, out _index);
			System.Xml.XmlNode o = Game.Util.XMLTool.GetXMLNode(_nodeList, _index);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetNodeText_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNode _xmlNode;
			checkType<System.Xml.XmlNode>(l, 1, out _xmlNode);
			System.String _attri;
			checkType(l, 2, out _attri);
			// The second argument is passed through unchanged as _attri, and the string result is
			// pushed back as a Lua string.
			System.String o = Game.Util.XMLTool.GetNodeText(_xmlNode, _attri);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetNode_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNode _xmlNode;
			checkType<System.Xml.XmlNode>(l, 1, out _xmlNode);
			System.String _nodeName;
			checkType(l, 2, out _nodeName);
			System.Xml.XmlNode o = Game.Util.XMLTool.GetNode(_xmlNode, _nodeName);
			pushValue(l, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetNodeText_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNode _xmlNode;
			checkType<System.Xml.XmlNode>(l, 1, out _xmlNode);
			System.String _txt;
			checkType(l, 2, out _txt);
			Game.Util.XMLTool.SetNodeText(_xmlNode, _txt);
			// The setter pushes nothing, so the result count is 0 and the Lua call returns no
			// values.
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AppendChild_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNode _xmlNode;
			checkType<System.Xml.XmlNode>(l, 1, out _xmlNode);
			System.Xml.XmlNode _childNode;
			checkType<System.Xml.XmlNode>(l, 2, out _childNode);
			// The parent is argument 1 and the child is argument 2; swapping them in a Lua call
			// changes which node is attached to which.
			Game.Util.XMLTool.AppendChild(_xmlNode, _childNode);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int RemoveChild_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlNode _xmlNode;
			checkType<System.Xml.XmlNode>(l, 1, out _xmlNode);
			System.Xml.XmlNode _childNode;
			checkType<System.Xml.XmlNode>(l, 2, out _childNode);
			Game.Util.XMLTool.RemoveChild(_xmlNode, _childNode);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SaveXml_s(IntPtr l)
	{
		try
		{
			System.Xml.XmlDocument _xmlDoc;
			checkType<System.Xml.XmlDocument>(l, 1, out _xmlDoc);
			System.String _folderName;
			checkType(l, 2, out _folderName);
			System.String _filename;
			checkType(l, 3, out _filename);
			// The folder and file name are given separately as arguments 2 and 3, and no value is
			// returned to Lua.
			Game.Util.XMLTool.SaveXml(_xmlDoc, _folderName, _filename);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DeleteXml_s(IntPtr l)
	{
		try
		{
			System.String _folderName;
			checkType(l, 1, out _folderName);
			System.String _filename;
			checkType(l, 2, out _filename);
			// Only names are taken, not a document, so a script can call this without loading
			// anything first.
			Game.Util.XMLTool.DeleteXml(_folderName, _filename);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The type table must be opened first, because the addMember calls below write into the table
	/// that getTypeTable sets up; the metatable is built last.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"XML.XMLTool");
		addMember(l,LoadXml_s);
		addMember(l,GetXMLNodeListByXpath_s);
		addMember(l,GetXMLNodeListCount_s);
		addMember(l,GetXMLNodeByXpath_s);
		addMember(l,GetXMLNode_s);
		addMember(l,GetNodeText_s);
		addMember(l,GetNode_s);
		addMember(l,SetNodeText_s);
		addMember(l,AppendChild_s);
		addMember(l,RemoveChild_s);
		addMember(l,SaveXml_s);
		addMember(l,DeleteXml_s);
		// Null is passed where a constructor would go, so the table offers only the static
		// functions added above, tied to Game.Util.XMLTool as the described type.
		createTypeMetatable(l,null, typeof(Game.Util.XMLTool));
	}
}
