/*
 * Checks the game's UI helper functions, called both from Lua scripts and from C#. They find
 * widgets by path and by name, tag widgets with user data, hash text and switch scenes. Scene
 * switches change static state in SceneFlow, the back-key manager, the network monitor and the
 * bundle manager. Each test therefore resets that state in a finally block so that later tests do
 * not see it.
 */
using System.Security.Cryptography;
using System.Text;
using App;
using ConfigTables;
using Game.Core;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using S = Localization.StringTable;

public class UtilityTests
{
    [Fact]
    public void ScriptsFindAndTagWidgetsHashTextAndSwitchScenes()
    {
        World.Fresh();
        World.CoroutineHost();
        new GameObject("Audio").AddComponent<AudioManager>();
        LuaState lua = UiKit.StartLua();
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        GameObject body = new GameObject("Body", typeof(RectTransform));
        body.transform.SetParent(panel.transform);
        GameObject label = new GameObject("Label", typeof(RectTransform), typeof(Text));
        label.transform.SetParent(body.transform);
        GameObject ok = new GameObject("Ok", typeof(RectTransform), typeof(Image), typeof(Button));
        ok.transform.SetParent(panel.transform);
        UiKit.Global(lua, "panel", panel);
        // Saved so the finally block can restore it after the scene switch.
        ClientState network = NetworkMonitor.GetState();
        try
        {
            // Panel's children are Body at index 0 and Ok at index 1, so GetChild(panel, 1) tags
            // Ok with 42, while panel itself is never tagged.
            Assert.Null(UiKit.Lua(lua,
                "local U = ab.Utility\n" +
                "text = U.FindUIText(panel, 'Body/Label')\n" +
                "missing = U.FindUIText(panel, 'Body/Nothing')\n" +
                "button = U.GetUIButton(U.GetChildByName(panel, 'Ok'))\n" +
                "U.SetUIUserData(U.GetChild(panel, 1), 42)\n" +
                "data = U.GetUIUserData(U.GetChild(panel, 1))\n" +
                "none = U.GetUIUserData(panel)\n" +
                "md5 = U.GetMd5Hash('panel')\n" +
                "U.GotoScene(" + (int)SceneType.InitScene + ")"));
            Assert.Same(label.GetComponent<Text>(), UiKit.Lua(lua, "return text"));
            Assert.Null(UiKit.Lua(lua, "return missing"));
            Assert.Same(ok.GetComponent<Button>(), UiKit.Lua(lua, "return button"));
            // Lua integers come back boxed as long, hence 42L and -1L; -1 is what an untagged
            // object returns.
            Assert.Equal(42L, UiKit.Lua(lua, "return data"));
            Assert.Equal(-1L, UiKit.Lua(lua, "return none"));
            // Each byte of the hash is written with the format the hidden string holds: its marker.
            StringBuilder hash = new StringBuilder();
            // Computes the same hash in C#, with MD5 over the string encoded in the default
            // encoding, to compare with the script's result.
            foreach (byte b in MD5.Create().ComputeHash(Encoding.Default.GetBytes("panel")))
            {
                hash.Append(b.ToString(S.GetString1027()));
            }
            Assert.Equal(hash.ToString(), UiKit.Lua(lua, "return md5"));
            // The switch goes to the scene flow and the back-key manager at once.
            Assert.Equal(SceneType.InitScene, SceneFlow.Instance.SceneType);
            Assert.Equal(SceneType.InitScene, AndroidEventManager.avo.awf());
        }
        finally
        {
            // Puts back everything the switch touched, in both the scene flow and the back-key
            // manager.
            SceneFlow.Instance.SetNextLoader(null);
            SceneFlow.Instance.SceneType = SceneType.None;
            AndroidEventManager.avo.avw(SceneType.None);
            NetworkMonitor.SetState(network);
            // The scene load it started made a bundle manager for this test's folder.
            UiKit.ForgetBundles();
        }
    }

    [Fact]
    public void UnknownOrCurrentScenesAreIgnoredAndComponentsResolveByName()
    {
        World.Fresh();
        // Both start at Main, so SetMode(Main) below targets the state that is already current.
        AndroidEventManager.avo.avw(SceneType.Main);
        SceneFlow.Instance.SceneType = SceneType.Main;
        try
        {
            // Out of range, or the state already shown: no switch (the current state is the
            // back-key manager's).
            UIHelper.SetMode(7);
            UIHelper.SetMode(-1);
            UIHelper.SetMode((int)SceneType.Main);
            Assert.Equal(SceneType.Main, SceneFlow.Instance.SceneType);

            GameObject panel = new GameObject("Panel", typeof(RectTransform));
            GameObject title = new GameObject("Title", typeof(RectTransform), typeof(Text));
            title.transform.SetParent(panel.transform);
            // FindComponent looks up the child by name and the component by its type name; an
            // unknown type name gives null.
            Assert.Same(title.GetComponent<Text>(), UIHelper.FindComponent(panel, "Title", "Text"));
            Assert.Null(UIHelper.FindComponent(panel, "Title", "Nothing"));
            // On the object that holds the component, a path that matches no child still yields
            // the object's own Text.
            Assert.Same(title.GetComponent<Text>(), UIHelper.GetComponentByName(title, "ignored/path", "Text"));
        }
        finally
        {
            AndroidEventManager.avo.avw(SceneType.None);
            SceneFlow.Instance.SceneType = SceneType.None;
        }
    }
}
