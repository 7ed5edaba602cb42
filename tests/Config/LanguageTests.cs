/*
 * Checks that a UI label shows the text of its ID in the current language. It also checks that the
 * label switches language only once the font for the new mode has loaded.
 */
using ConfigTables;
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using S = Localization.StringTable;

public class LanguageTests
{
    [Fact]
    public void ALabelShowsItsTextAndFollowsTheLanguageWhoseFontLoads()
    {
        ConfigData.Fresh();
        string[] names = { ConfigData.Key("IDTxt"), "zh", "en" };
        string[] types = { ConfigData.Int, ConfigData.Str, ConfigData.Str };
        ConfigData.Load(S.GetText116(), ConfigData.Table(names, types, new[] { "5", "zh5", "en5" }));
        ConfigData.Bundle(S.GetFontBundlePrefix() + "f1" + S.GetString803(), "f1.ttf", "");
        ConfigData.BundleManager();
        ConfigData.Pools();
        StartupSettings.Names.Clear();
        StartupSettings.Names.AddRange(new[] { "f0", "fonts/f1.ttf" });
        StartupSettings.Mode = 0;
        LanguageManager.dpt();
        GameObject go = new GameObject("label");
        Text text = go.AddComponent<Text>();
        UILabel label = go.AddComponent<UILabel>();

        label.TextID = 5;
        Assert.Equal("zh5", text.text);

        StartupSettings.Mode = 1;
        LanguageManager.dpt();
        LanguageManager2.Instance.LoadCurrentFont();
        // Right after LoadCurrentFont the label still shows the old language. The English text
        // appears only after the f1 font has loaded over the next frames.
        Assert.Equal("zh5", text.text);
        PlayerLoop.Run(3);

        Assert.Equal("f1", LanguageManager2.Instance.font.name);
        Assert.Equal("en5", text.text);
        // An ID that is absent from the table gives an empty string.
        Assert.Equal(string.Empty, LanguageManager.dpu(6));
        Object.DestroyImmediate(go);
    }
}
