/*
 * Exposes System.Xml.XmlDocument to Lua scripts through SLua. Each static int method is a
 * Lua-callable function: it reads the target document and the arguments off the Lua stack, calls
 * the matching .NET member and pushes any result back. Index 1 holds the document, fetched with
 * checkSelf, and script arguments start at index 2, so a stack count of N means N minus one script
 * arguments. Overloads are chosen either by that count or by matchType tests run in a fixed order,
 * and the first match wins. RegisterMembers binds the callbacks to member names and builds the
 * metatable with XmlNode as the base type.
 */
using System;
using SLua;
using LuaInterface;
/// <summary>
/// Holds only static callbacks and the registration routine. The instance constructor is empty and
/// no state is kept between calls, so each callback works only from the Lua stack it is given.
/// </summary>
public class Lua_System_Xml_XmlDocument : LuaObject
{
    public Lua_System_Xml_XmlDocument()
    {
    }
    /// <summary>
    /// Builds a new XmlDocument for a script call, choosing the overload by stack count. A count of
    /// 1 means no script arguments and the default constructor. A count of 2 reads index 2 as an
    /// XmlNameTable, so documents built from the same table share its names. Index 1 is never read
    /// here. Any other count raises "New object failed." instead of the overload message used by
    /// the method callbacks.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            System.Xml.XmlDocument o;
            if (argc == 1)
            {
                o = new System.Xml.XmlDocument();
                // Both branches clear XmlResolver right after construction, so Load, LoadXml and
                // InnerXml start with no resolver for external DTDs or entities. A script can
                // install one later only through set_XmlResolver.
                o.XmlResolver = null;
                // One value is pushed and the callback returns 1, which Lua takes as the number of
                // results.
                pushValue(l, o);
                return 1;
            }
            else if (argc == 2)
            {
                System.Xml.XmlNameTable a1;
                checkType<System.Xml.XmlNameTable>(l, 2, out a1);
                o = new System.Xml.XmlDocument(a1);
                o.XmlResolver = null;
                pushValue(l, o);
                return 1;
            }
            // Reached for any count other than 1 or 2. For example, a script passing two arguments
            // gives a count of 3.
            LuaDLL.luaL_error(l, "New object failed.");
            return 0;
        }
        catch (Exception e)
        {
            // The full exception text from ToString, including its stack trace, becomes the Lua
            // error message. No values are pushed on this path.
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Copies the document. The boolean at index 2 selects a deep copy of the whole tree (true) or
    /// a shallow one (false). The copy is a new XmlDocument, apart from the original.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CloneNode(IntPtr l)
    {
        try
        {
            // checkSelf fetches index 1. The cast throws if that slot holds some other object, and
            // the catch turns the exception into a Lua error.
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Boolean a1;
            checkType(l, 2, out a1);
            var ret = self.CloneNode(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Picks the overload by count alone, with no type test. One argument is the attribute name;
    /// two are the qualified name and namespace URI; three are prefix, local name and namespace
    /// URI. For example, doc:CreateAttribute("id") gives a count of 2 and the single-name form. The
    /// new attribute belongs to this document but is not attached to any element.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateAttribute(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                var ret = self.CreateAttribute(a1);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                var ret = self.CreateAttribute(a1, a2);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 4)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                System.String a3;
                checkType(l, 4, out a3);
                var ret = self.CreateAttribute(a1, a2, a3);
                pushValue(l, ret);
                return 1;
            }
            // Reached when the script passes no arguments or more than three. For example, a bare
            // doc:CreateAttribute() has a count of 1.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Wraps the string at index 2 in a CDATA node owned by this document. Like the other node
    /// factories here, it returns the node unattached, so the script must insert it through the
    /// inherited XmlNode members.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateCDataSection(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateCDataSection(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Returns a comment node holding the text at index 2. The node stays outside the tree until it
    /// is inserted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateComment(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateComment(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Takes no script argument, so only index 1 is read. The fragment is a container: when it is
    /// inserted into the tree, its children move in and the fragment stays empty.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateDocumentFragment(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            var ret = self.CreateDocumentFragment();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Reads four strings at indexes 2 to 5, in the order name, public id, system id and internal
    /// subset, and passes them straight through. Unlike the overloaded callbacks, it checks neither
    /// the count nor the types first.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateDocumentType(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            System.String a2;
            checkType(l, 3, out a2);
            System.String a3;
            checkType(l, 4, out a3);
            System.String a4;
            checkType(l, 5, out a4);
            var ret = self.CreateDocumentType(a1, a2, a3, a4);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Uses the same count-based dispatch as CreateAttribute. Count 2 is a plain name, count 3 is a
    /// qualified name plus namespace URI, and count 4 is prefix, local name and namespace URI. For
    /// example, doc:CreateElement("p", "item", "urn:x") has count 4 and builds p:item in that
    /// namespace.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateElement(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                var ret = self.CreateElement(a1);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                var ret = self.CreateElement(a1, a2);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 4)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                System.String a3;
                checkType(l, 4, out a3);
                var ret = self.CreateElement(a1, a2, a3);
                pushValue(l, ret);
                return 1;
            }
            // Counts of 1, or of more than 4, land here.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Returns a reference node for the entity named at index 2, passing the name through
    /// unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateEntityReference(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateEntityReference(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Returns an XPath navigator positioned on this document; it takes no script arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateNavigator(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            var ret = self.CreateNavigator();
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Unlike the callbacks above, this one tests argument types, because two overloads both take
    /// three values. matchType receives the stack count and start index 2. The XmlNodeType form is
    /// tried before the all-string form, so an argument list that fits both goes to the enum
    /// overload. Four script arguments (count 5) skip the type tests and use the node type, prefix,
    /// name and namespace form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateNode(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof(System.Xml.XmlNodeType), typeof(string), typeof(string)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.XmlNodeType a1;
                // checkEnum reads index 2 as an XmlNodeType, so this branch expects the enum
                // value. The string overload below takes the node type as text instead.
                checkEnum(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                System.String a3;
                checkType(l, 4, out a3);
                var ret = self.CreateNode(a1, a2, a3);
                pushValue(l, ret);
                return 1;
            }
            else if (matchType(l, argc, 2, typeof(string), typeof(string), typeof(string)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                System.String a3;
                checkType(l, 4, out a3);
                var ret = self.CreateNode(a1, a2, a3);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 5)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.XmlNodeType a1;
                checkEnum(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                System.String a3;
                checkType(l, 4, out a3);
                System.String a4;
                checkType(l, 5, out a4);
                var ret = self.CreateNode(a1, a2, a3, a4);
                pushValue(l, ret);
                return 1;
            }
            // Reached by three-argument calls that fit neither shape, and by any other count.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Index 2 is the target of the processing instruction and index 3 is its data.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateProcessingInstruction(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            System.String a2;
            checkType(l, 3, out a2);
            var ret = self.CreateProcessingInstruction(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Builds a significant-whitespace node from the string at index 2. .NET throws if the text
    /// holds anything other than whitespace characters, and the catch passes that exception on to
    /// Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateSignificantWhitespace(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateSignificantWhitespace(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Index 2 is the text. Markup characters in it stay as plain text and are escaped when the
    /// document is written; they are not parsed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateTextNode(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateTextNode(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Works like CreateSignificantWhitespace but produces an insignificant whitespace node; the
    /// same whitespace-only check applies to the text.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateWhitespace(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.CreateWhitespace(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Reads version, encoding and standalone from indexes 2 to 4. .NET checks the version and
    /// standalone values and throws on ones it does not accept, and the catch passes that to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int CreateXmlDeclaration(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            System.String a2;
            checkType(l, 3, out a2);
            System.String a3;
            checkType(l, 4, out a3);
            var ret = self.CreateXmlDeclaration(a1, a2, a3);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Looks up the element whose ID-typed attribute equals the string at index 2. Attributes count
    /// as IDs only when a DTD declares them so. The .NET call returns null when nothing matches.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetElementById(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            var ret = self.GetElementById(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Count 2 matches elements by qualified name; count 3 matches by local name and namespace URI.
    /// The returned XmlNodeList is live, so it reflects later changes to the tree rather than a
    /// snapshot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetElementsByTagName(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                var ret = self.GetElementsByTagName(a1);
                pushValue(l, ret);
                return 1;
            }
            else if (argc == 3)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                System.String a2;
                checkType(l, 3, out a2);
                var ret = self.GetElementsByTagName(a1, a2);
                pushValue(l, ret);
                return 1;
            }
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Copies a node from any document into this one: index 2 is the source node and index 3 the
    /// deep flag. The source stays where it is. The copy is owned by this document but not
    /// inserted, so the script must append it afterwards.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ImportNode(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.XmlNode a1;
            checkType(l, 2, out a1);
            System.Boolean a2;
            checkType(l, 3, out a2);
            var ret = self.ImportNode(a1, a2);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Replaces the document's content from a single source. Types are tried in the order
    /// TextReader, XmlReader, Stream, then string, and the first that fits wins. A string is taken
    /// as a file path or URI to read from, not as XML text; LoadXml handles text. Nothing is
    /// pushed, so the call returns no values to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Load(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof(System.IO.TextReader)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.IO.TextReader a1;
                checkType(l, 2, out a1);
                self.Load(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(System.Xml.XmlReader)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.XmlReader a1;
                checkType(l, 2, out a1);
                self.Load(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(System.IO.Stream)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.IO.Stream a1;
                checkType(l, 2, out a1);
                self.Load(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(string)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                self.Load(a1);
                return 0;
            }
            // Reached when the argument fits none of the four types, or when the count does not
            // match.
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Parses the XML text at index 2 and replaces all existing content with it. Malformed text
    /// throws, and the error reaches Lua through the catch.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int LoadXml(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String a1;
            checkType(l, 2, out a1);
            self.LoadXml(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Reads the node at the reader's current position into a new node owned by this document,
    /// advancing the reader past it. The result is not inserted into the tree.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ReadNode(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.XmlReader a1;
            checkType(l, 2, out a1);
            var ret = self.ReadNode(a1);
            pushValue(l, ret);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Writes the document to a TextWriter, XmlWriter, Stream or file path, tested in that order
    /// with the first fit winning. A string names the file to create or overwrite. No values are
    /// returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Save(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (matchType(l, argc, 2, typeof(System.IO.TextWriter)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.IO.TextWriter a1;
                checkType(l, 2, out a1);
                self.Save(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(System.Xml.XmlWriter)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.XmlWriter a1;
                checkType(l, 2, out a1);
                self.Save(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(System.IO.Stream)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.IO.Stream a1;
                checkType(l, 2, out a1);
                self.Save(a1);
                return 0;
            }
            else if (matchType(l, argc, 2, typeof(string)))
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.String a1;
                checkType(l, 2, out a1);
                self.Save(a1);
                return 0;
            }
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Writes the document's child nodes to the XmlWriter at index 2. This callback neither flushes
    /// nor closes the writer, so the script must do that itself.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int WriteContentTo(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.XmlWriter a1;
            checkType(l, 2, out a1);
            self.WriteContentTo(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Writes the document node to the XmlWriter at index 2. As with WriteContentTo, the writer is
    /// left open and unflushed by this callback.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int WriteTo(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.XmlWriter a1;
            checkType(l, 2, out a1);
            self.WriteTo(a1);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Checks the document against the schemas in its Schemas property, so a script must fill that
    /// set before calling. Index 2 must be a Lua function, which LuaDelegation.checkDelegate turns
    /// into a ValidationEventHandler; .NET calls it for each problem found. Count 2 validates the
    /// whole document, and count 3 validates only the subtree of the node at index 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Validate(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.Schema.ValidationEventHandler a1;
                LuaDelegation.checkDelegate(l, 2, out a1);
                self.Validate(a1);
                return 0;
            }
            else if (argc == 3)
            {
                System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
                System.Xml.Schema.ValidationEventHandler a1;
                LuaDelegation.checkDelegate(l, 2, out a1);
                System.Xml.XmlNode a2;
                checkType(l, 3, out a2);
                self.Validate(a1, a2);
                return 0;
            }
            LuaDLL.luaL_error(l, "No matched override function to call");
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Like every property getter here, it reads only index 1 and pushes one value. BaseURI
    /// reflects where the content was loaded from.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_BaseURI(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.BaseURI);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the root element. .NET reports null for a document with no root, such as one just
    /// constructed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DocumentElement(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.DocumentElement);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the DOCTYPE node, or null when the document has none.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_DocumentType(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.DocumentType);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the XmlImplementation the document was created with.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Implementation(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.Implementation);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Serializes the whole document content to a string on every read, so each call costs a full
    /// write of the tree.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_InnerXml(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.InnerXml);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Parses the string at index 2 and replaces the entire content, in the same way as LoadXml.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_InnerXml(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.InnerXml = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// For a document node .NET reports false here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IsReadOnly(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.IsReadOnly);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// For a document node, both LocalName and Name are the fixed "#document".
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LocalName(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.LocalName);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Name(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.Name);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the name table in use. When the two-argument constructor was used, this is the table
    /// passed to it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_NameTable(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.NameTable);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// The enum is cast to int before pushEnum, so Lua receives the numeric XmlNodeType value,
    /// which for a document is XmlNodeType.Document.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_NodeType(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushEnum(l, (int)self.NodeType);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// A document has no owner, so .NET returns null here. Nodes created by this document report it
    /// as their owner instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_OwnerDocument(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.OwnerDocument);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_PreserveWhitespace(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.PreserveWhitespace);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Takes effect only on later Load, LoadXml or InnerXml calls, so it must be set before loading
    /// to keep whitespace-only text. Content already loaded is not changed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_PreserveWhitespace(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Boolean v;
            checkType(l, 2, out v);
            self.PreserveWhitespace = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Installs the resolver for external resources, replacing the null set by the constructor. The
    /// .NET property is write-only, so there is no matching getter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_XmlResolver(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.XmlResolver v;
            checkType(l, 2, out v);
            self.XmlResolver = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// A document sits at the top of the tree, so this yields null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_ParentNode(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.ParentNode);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the schema set. .NET creates an empty one on first access, so Lua can add schemas to
    /// it before calling Validate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Schemas(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.Schemas);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Replaces the schema set that Validate uses with the XmlSchemaSet at index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_Schemas(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            System.Xml.Schema.XmlSchemaSet v;
            checkType(l, 2, out v);
            self.Schemas = v;
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Pushes the schema validation information held for the document node.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_SchemaInfo(IntPtr l)
    {
        try
        {
            System.Xml.XmlDocument self = (System.Xml.XmlDocument)checkSelf(l);
            pushValue(l, self.SchemaInfo);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(l, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Fills the type table that getTypeTable opens for "System.Xml.XmlDocument". Methods are added
    /// by delegate alone. Properties are added by name with a getter and a setter, where null marks
    /// the missing side. createTypeMetatable is called last, after every member, with the
    /// constructor callback and XmlNode passed as the base type.
    /// </summary>
    static public void RegisterMembers(IntPtr l)
    {
        getTypeTable(l, "System.Xml.XmlDocument");
        addMember(l, CloneNode);
        addMember(l, CreateAttribute);
        addMember(l, CreateCDataSection);
        addMember(l, CreateComment);
        addMember(l, CreateDocumentFragment);
        addMember(l, CreateDocumentType);
        addMember(l, CreateElement);
        addMember(l, CreateEntityReference);
        addMember(l, CreateNavigator);
        addMember(l, CreateNode);
        addMember(l, CreateProcessingInstruction);
        addMember(l, CreateSignificantWhitespace);
        addMember(l, CreateTextNode);
        addMember(l, CreateWhitespace);
        addMember(l, CreateXmlDeclaration);
        addMember(l, GetElementById);
        addMember(l, GetElementsByTagName);
        addMember(l, ImportNode);
        addMember(l, Load);
        addMember(l, LoadXml);
        addMember(l, ReadNode);
        addMember(l, Save);
        addMember(l, WriteContentTo);
        addMember(l, WriteTo);
        addMember(l, Validate);
        // A null setter leaves the property readable but not writable from Lua. This applies to
        // BaseURI and most properties below; InnerXml, PreserveWhitespace and Schemas have both
        // sides.
        addMember(l, "BaseURI", get_BaseURI, null, true);
        addMember(l, "DocumentElement", get_DocumentElement, null, true);
        addMember(l, "DocumentType", get_DocumentType, null, true);
        addMember(l, "Implementation", get_Implementation, null, true);
        addMember(l, "InnerXml", get_InnerXml, set_InnerXml, true);
        addMember(l, "IsReadOnly", get_IsReadOnly, null, true);
        addMember(l, "LocalName", get_LocalName, null, true);
        addMember(l, "Name", get_Name, null, true);
        addMember(l, "NameTable", get_NameTable, null, true);
        addMember(l, "NodeType", get_NodeType, null, true);
        addMember(l, "OwnerDocument", get_OwnerDocument, null, true);
        addMember(l, "PreserveWhitespace", get_PreserveWhitespace, set_PreserveWhitespace, true);
        // XmlResolver is the only property registered with no getter, so scripts can set it but
        // cannot read it back.
        addMember(l, "XmlResolver", null, set_XmlResolver, true);
        addMember(l, "ParentNode", get_ParentNode, null, true);
        addMember(l, "Schemas", get_Schemas, set_Schemas, true);
        addMember(l, "SchemaInfo", get_SchemaInfo, null, true);
        createTypeMetatable(l, constructor, typeof(System.Xml.XmlDocument), typeof(System.Xml.XmlNode));
    }
}
