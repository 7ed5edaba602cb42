/*
 * Checks that ConfigLoader.LoadAll reads three Lua module tables, built here as constructor text,
 * into the startup, formation and battle settings. It also checks that LoadAll registers the
 * particle limiters listed in the first module.
 */
using System;
using System.Text;
using App;
using ConfigTables;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class SettingsTests
{
    [Fact]
    public void LoadAllFillsTheSettingsFromTheModulesTablesAndRegistersTheLimiters()
    {
        World.Fresh();
        SLua.LuaState lua = ConfigData.StartLua();
        // A fresh GUID keeps the limiter name unique, so no limiter of the same name can already
        // be used up.
        string limiter = "limiter" + Guid.NewGuid().ToString("N");
        // The limiter entries are numbered: entry 1 names the limiter with a count of 1, and entry
        // 2 has an empty name with a count of 5.
        string entry = S.GetText94();
        ConfigData.Module(lua, S.GetText86(), Fields(
            S.GetText87(), "1", S.GetText88(), "{ 'font0', 'font1' }", S.GetText89(), "1.5", S.GetText90(), "0.25",
            S.GetText91(), "0.75", S.GetText92(), "{ 2, 3 }", S.GetText93(), "2",
            entry + 1 + S.GetText95(), "'" + limiter + "'", entry + 1 + S.GetText96(), "1",
            entry + 2 + S.GetText95(), "''", entry + 2 + S.GetText96(), "5"));
        // Each formation slot list is read under the same key: its format text is a hidden string
        // with no place for the number.
        ConfigData.Module(lua, S.GetText97(), Fields(
            S.GetText98(), "3", S.GetText99(), "4", S.GetText100(), "5", S.GetText101(), "6", S.GetText102(), "7",
            S.GetText103(), "8", S.GetText104(), "2", string.Format(S.GetText105(), 1), "{ 10, 20, 30, 40 }"));
        StringBuilder battle = new StringBuilder("{ ");
        for (int i = 0; i < 25; i++)
        {
            // The 25 battle keys are GetText59 to GetText83, fetched by reflection, with values i
            // + 0.5. The first is therefore 0.5 and the last 24.5.
            battle.Append("['" + typeof(S).GetMethod("GetText" + (59 + i)).Invoke(null, null) + "'] = " + (i + 0.5) + ", ");
        }
        ConfigData.Module(lua, S.GetText58(), battle + "['" + S.GetText84() + "'] = { 9 } }");

        ConfigLoader.LoadAll();

        Assert.Equal(1, StartupSettings.Mode);
        Assert.Equal(new[] { "font0", "font1" }, StartupSettings.Names);
        Assert.Equal(new[] { 1.5f, 0.25f, 0.75f }, new[] { StartupSettings.Speed, StartupSettings.Delay, StartupSettings.Volume });
        Assert.Equal(new[] { 2f, 3f }, StartupSettings.Values);
        Assert.True(ParticleManager.TryConsumeLimit(limiter, 0));
        // A count of 1 lets one consume pass and refuses the next.
        Assert.False(ParticleManager.TryConsumeLimit(limiter, 0));

        Assert.Equal(new[] { 3f, 4f, 5f, 6f, 7f, 8f }, new[] { FormationLayout.UnitSize, FormationLayout.MaxDistanceSq, FormationLayout.MinDistanceSq, FormationLayout.MaxRadiusSq, FormationLayout.MinRadiusSq, FormationLayout.QuarterPi });
        Vector3 position = new Vector3(0f, 1f, 0f);
        FormationLayout.GetFormationPosition(2, 2, ref position);
        // The slot list holds the pairs (10, 20) and (30, 40). The call sets x and z from the
        // second pair and keeps y at 1.
        Assert.Equal(new Vector3(30f, 1f, 40f), position);
        // The one-unit layout holds two pairs, not one, so it is refused.
        FormationLayout.GetFormationPosition(1, 1, ref position);
        Assert.Equal(new Vector3(30f, 1f, 40f), position);

        Assert.Equal(new[] { 0.5f, 24.5f }, new[] { BattleSettings.Setting01, BattleSettings.Setting25 });
        Assert.Equal(new[] { 9f }, BattleSettings.ExtraValues);
    }

    /// <summary>
    /// Builds Lua table constructor text from key/value pairs, with each value inserted as raw Lua.
    /// For "a", "1" it gives { ['a'] = 1, }, and the trailing comma is valid Lua.
    /// </summary>
    private static string Fields(params string[] keyAndValue)
    {
        StringBuilder table = new StringBuilder("{ ");
        for (int i = 0; i < keyAndValue.Length; i += 2)
        {
            table.Append("['" + keyAndValue[i] + "'] = " + keyAndValue[i + 1] + ", ");
        }
        return table.Append("}").ToString();
    }
}
