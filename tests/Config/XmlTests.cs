/*
 * Runs a Lua script through the XML tool that loads a file, reads it by XPath, edits and saves a
 * copy, and loads a missing file, then checks the script's returned text, the saved copy and its
 * deletion.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class XmlTests
{
    [Fact]
    public void LuaLoadsQueriesEditsSavesAndDeletesAnXmlFile()
    {
        World.Fresh();
        string folder = Path.Combine(Application.persistentDataPath, "saves");
        Directory.CreateDirectory(folder);
        // Forward slashes keep the path free of backslashes, which the Lua string literal it is
        // pasted into would read as escapes.
        string path = Path.Combine(folder, "a.xml").Replace('\\', '/');
        File.WriteAllText(path, "<root><item name='a'>1</item><item name='b'>2</item></root>");
        SLua.LuaState lua = ConfigData.StartLua();

        object result = lua.doString(
            "local X = XML.XMLTool " +
            "local doc = X.LoadXml('" + path + "', 'root', '') " +
            "local items = X.GetXMLNodeListByXpath(doc, '/root/item') " +
            "local second = X.GetXMLNode(items, 1) " +
            "local read = X.GetXMLNodeListCount(items) .. X.GetNodeText(second, 'name') .. X.GetNodeText(second, '') " +
            "X.SetNodeText(second, 'changed') " +
            "local root = X.GetXMLNodeByXpath(doc, '/root') " +
            "X.RemoveChild(root, X.GetXMLNode(items, 0)) " +
            "X.AppendChild(root, doc:CreateElement('extra')) " +
            "X.SaveXml(doc, 'saves', 'b.xml') " +
            "local empty = X.LoadXml('" + path + ".missing', 'fresh', '') " +
            "return read .. X.GetXMLNodeListCount(X.GetXMLNodeListByXpath(empty, '/fresh'))");

        // Two items, attribute b and text 2 of the second (node indexes start at 0), then one
        // /fresh node in the document made for the missing file, give 2b21.
        Assert.Equal("2b21", result);
        XmlDocument saved = new XmlDocument();
        saved.Load(Path.Combine(folder, "b.xml"));
        Assert.Equal("<root><item name=\"b\">changed</item><extra /></root>", saved.DocumentElement.OuterXml);

        lua.doString("XML.XMLTool.DeleteXml('saves', 'b.xml')");
        Assert.False(File.Exists(Path.Combine(folder, "b.xml")));
    }
}
