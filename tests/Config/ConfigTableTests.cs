/*
 * Tests the config table loader and the readers over it. Each test calls ConfigData.Fresh, loads
 * tab-separated table text under a name, and collects the loader's error messages through
 * ConfigData.Errors. It then reads the same data through several front ends: the typed getters on
 * the DataManager singleton aliased as Tables, the stage and award lookups on
 * Game.Util.DataManager, the record lists of DataTables, and Lua scripts. Expected error texts are
 * built with string.Format from StringTable entries, so the tests depend on the order of their
 * arguments and not on their wording.
 */
using System.Collections.Generic;
using System.Globalization;
using ConfigTables;
using Xunit;
using S = Localization.StringTable;
using Tables = ConfigTables.DataManager;

public class ConfigTableTests
{
    [Fact]
    public void LoadsATableThroughTheResourceLoaderAndQueriesIt()
    {
        // Fresh starts from empty tables, because the managers queried below are shared instances
        // that would otherwise still hold an earlier test's loads.
        ConfigData.Fresh();
        string name = S.GetText113();
        // Stages gives two rows as (id, type) pairs: 7 with type 0 and 8 with type 2, which the
        // type lookup below returns. A third row, id 9, is appended after a StringTable separator
        // and has only three cells.
        string text = ConfigData.Stages(7, 0, 8, 2) + S.GetText54() + "9\t0\tshort";

        // Errors runs the load and hands back the messages it reported, so the short row's report
        // can be checked at the end.
        List<string> errors = ConfigData.Errors(() => ConfigData.Load(name, text));

        SStageData stage = Game.Util.DataManager.GetStageData(7);
        Assert.Equal(new object[] { 7, 0, "scene/7", "data", "script", 75, 89, "bg" },
            new object[] { stage.StageId, stage.StageType, stage.SceneFile, stage.DataFile, stage.ScriptFile, stage.NameId, stage.PrevStage, stage.BGImage });
        Assert.Equal(new List<int> { 8 }, Game.Util.DataManager.GetStageIdType(2));
        // The count is 2, not 3, because the short row 9 was dropped rather than stored.
        Assert.Equal(2, DataTables.GetRecords(DataTableId.StageData).Count);
        // Cell c7 reads 87 for row 8, while the Lua test reads 77 for row 7, so the helper's cell
        // values follow the row id.
        Assert.Equal(87, Tables.Instance.GetInt(name, "8", "c7"));

        // Misses: no row, no column, no table.
        Assert.Null(Game.Util.DataManager.GetStageData(9));
        // Each miss returns a fixed value for its type instead of throwing: -1 for int, the empty
        // string for string, and 0 for uint.
        Assert.Equal(-1, Tables.Instance.GetInt(name, "9", "c7"));
        Assert.Equal(string.Empty, Tables.Instance.GetString(name, "7", "nosuch"));
        Assert.Equal(0u, Tables.Instance.GetUInt("nosuch", "7", "c7"));

        // The short row is reported by table and id, and left out.
        Assert.Equal(new[] { string.Format(S.GetText26(), name, 9) }, errors);
    }

    [Fact]
    public void LuaReadsARecordAndACellThroughTheManagerAndTheTableTool()
    {
        ConfigData.Fresh();
        string name = S.GetText113();
        ConfigData.Load(name, ConfigData.Stages(7, 0));
        SLua.LuaState lua = ConfigData.StartLua();

        object result = lua.doString(
            "local m = u.bo.DataTableManager.Instance " +
            "return m:GetRowData('" + name + "', 7).NameId .. ' ' .. m:GetDataInt('" + name + "', '7', 'c7') .. ' ' .. " +
            S.TableToolTypeName() + ".GetStageData(7).SceneFile");

        // GetRowData returns the whole record, so .NameId gives 75, and GetDataInt gives 77 for
        // c7. The tool type's GetStageData gives SceneFile, and Lua's .. joins the parts into one
        // string.
        Assert.Equal("75 77 scene/7", result);
        // The three-key GetData gives the value of the cell's own type.
        Assert.Equal("true 77 true scene/7 false -1", lua.doString(
            "local m = u.bo.DataTableManager.Instance " +
            "local a, b = m:GetData('" + name + "', '7', 'c7', nil) local c, d = m:GetData('" + name + "', '7', 'c2', nil) " +
            "local e, f = m:GetData('" + name + "', '7', 'nosuch', nil) " +
            "return table.concat({ tostring(a), b, tostring(c), d, tostring(e), f }, ' ')"));
    }

    [Fact]
    public void EachColumnTypeParsesItsCellsAndABadCellRejectsTheRow()
    {
        ConfigData.Fresh();
        // Both names of each type, in the order of the type map, with a cell of that type.
        string[] cells = { "-5", "1.5", " a\\b ", "2", "-9000000000", "255", "-300", "4000000000", "18000000000000000000", "-100", "65000" };
        List<string> names = new List<string> { ConfigData.Key("id") };
        List<string> types = new List<string> { ConfigData.Int };
        List<string> good = new List<string> { "1" };
        // Columns c0 to c21 take their type name from GetText(32 + i), and each pair takes cells[i
        // / 2]. For example, i = 5 gives c5 the type from GetText37 and the cell " a\b ", which
        // must read back trimmed as "a/b".
        for (int i = 0; i < 22; i++)
        {
            names.Add("c" + i);
            types.Add((string)typeof(S).GetMethod("GetText" + (32 + i)).Invoke(null, null));
            good.Add(cells[i / 2]);
        }
        // Row id 2 puts "x" in the int column c0, at index 1 because the key is index 0. Row id 3
        // puts "true" at index 7, c6, a bool column whose good cell is "2". The expected messages
        // carry these row numbers and cell indexes.
        string[] badInt = good.ToArray();
        badInt[0] = "2";
        badInt[1] = "x";
        string[] textBool = good.ToArray();
        textBool[0] = "3";
        textBool[7] = "true";

        // Loaded on a device whose locale writes decimals with a comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Under de-DE, a culture-sensitive float parse reads "1.5" as 15, so getting 1.5f from c2
        // and c3 shows the loader parses without regard to culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        List<string> errors;
        try
        {
            errors = ConfigData.Errors(() => ConfigData.Load("types", ConfigData.Table(names.ToArray(), types.ToArray(), good.ToArray(), badInt, textBool)));
        }
        finally
        {
            // The culture is restored in finally, so later tests never run under de-DE, even if
            // the load throws.
            CultureInfo.CurrentCulture = culture;
        }

        Tables t = Tables.Instance;
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(-5, t.GetInt("types", "1", "c" + i));
            Assert.Equal(1.5f, t.GetFloat("types", "1", "c" + (2 + i)));
            Assert.Equal("a/b", t.GetString("types", "1", "c" + (4 + i)));
            Assert.True(t.HasField("types", "1", "c" + (6 + i)));
            Assert.Equal(-9000000000L, t.GetLong("types", "1", "c" + (8 + i)));
            Assert.Equal((byte)255, t.GetByte("types", "1", "c" + (10 + i)));
            Assert.Equal((short)-300, t.GetShort("types", "1", "c" + (12 + i)));
            Assert.Equal(4000000000u, t.GetUInt("types", "1", "c" + (14 + i)));
            Assert.Equal(18000000000000000000ul, t.GetULong("types", "1", "c" + (16 + i)));
            Assert.Equal((sbyte)-100, t.GetSByte("types", "1", "c" + (18 + i)));
            Assert.Equal((ushort)65000, t.GetUShort("types", "1", "c" + (20 + i)));
        }
        // A getter of another type than the column's misses.
        long value;
        // c0 is an Int column, so the long getter fails and sets its out value to -1.
        Assert.False(t.TryGetLong("types", "1", "c0", out value));
        Assert.Equal(-1L, value);

        // A cell that does not parse (a bool written as text too) rejects its row.
        Assert.Single(t.GetRecords("types"));
        Assert.Equal(string.Format(S.GetText24(), "types", 2, 1, "Int", "x"), errors[0]);
        Assert.Equal(string.Format(S.GetText24(), "types", 3, 7, "Bool", "true"), errors[2]);
    }

    [Fact]
    public void TheFirstMarkedColumnIsTheKeyAndTheLastRowOfAnIdWins()
    {
        ConfigData.Fresh();
        string[] names = { "a", ConfigData.Key("id"), ConfigData.Key("b"), "c" };
        string[] types = { ConfigData.Str, ConfigData.Int, ConfigData.Int, "nosuch" };
        // The ids are 5, 6, 5. The third row replaces the first, so id 5 reads "z" and b = 3,
        // while the keys stay in the order 5, 6.
        string keyed = ConfigData.Table(names, types, new[] { "x", "5", "1", "0" }, new[] { "y", "6", "2", "0" }, new[] { "z", "5", "3", "0" });
        string unkeyed = ConfigData.Table(new[] { "a" }, new[] { ConfigData.Int }, new[] { "1" });

        List<string> errors = ConfigData.Errors(() => ConfigData.Load("keyed", keyed, "unkeyed", unkeyed));

        Tables t = Tables.Instance;
        Assert.Equal(new[] { 5, 6 }, new List<int>(t.GetRecords("keyed").Keys).ToArray());
        Assert.Equal("z", t.GetString("keyed", "5", "a"));
        Assert.Equal(3, t.GetInt("keyed", "5", ConfigData.Key("b")));
        // The key column is read under KeyName("id"), while the other marked column b is read
        // under its header form Key("b").
        Assert.Equal(6, t.GetInt("keyed", "6", ConfigData.KeyName("id")));
        // Column c, with the unknown type "nosuch", is reported by table, column and type name,
        // and its rows are still kept.
        Assert.Equal(string.Format(S.GetText31(), "keyed", "c", "nosuch"), errors[0]);

        // A table without a key column is reported and not kept.
        Assert.Null(t.GetTable("unkeyed"));
        Assert.Equal(string.Format(S.GetText57(), "unkeyed"), errors[1]);
    }

    [Fact]
    public void ARowFillsItsRecordsPropertiesByPosition()
    {
        ConfigData.Fresh();
        string name = S.GetText130();
        string i = ConfigData.Int, b = ConfigData.Byte;
        // Ten columns serve the nine properties of the award record, filled in header order;
        // "extra" has no property.
        string[] names = { ConfigData.Key("PlanID"), "a", "b", "c", "d", "e", "f", "g", "h", "extra" };
        string[] row = { "4", "1", "2", "3", "4", "5", "6", "7", "8", "more" };

        ConfigData.Load(name, ConfigData.Table(names, new[] { i, b, i, b, i, b, i, i, i, ConfigData.Str }, row));

        SResearchAwardData award = Game.Util.DataManager.GetResearchAwardData(4);
        Assert.Equal(new object[] { 4, (byte)1, 2, (byte)3, 4, (byte)5, 6, 7, 8 },
            new object[] { award.PlanID, award.SponsorCardType, award.SponsorCardNum, award.AssistCardType, award.AssistCardNum, award.AwardCardType, award.AwardCardNum, award.ElapsedTime, award.Weight });
        // Columns beyond the properties stay readable as values.
        Assert.Equal("more", Tables.Instance.GetString(name, "4", "extra"));

        // A column whose type differs from its property's rejects the row.
        List<string> errors = ConfigData.Errors(() => ConfigData.Load(name, ConfigData.Table(names, new[] { i, i, i, b, i, b, i, i, i, ConfigData.Str }, row)));
        // Loading the same name again replaces the earlier table, so the good row 4 from the first
        // load is gone once the reloaded row is rejected.
        Assert.Null(Game.Util.DataManager.GetResearchAwardData(4));
        // Cell 1 (a, declared Int) clashes with the byte property SponsorCardType, and the message
        // gives the table, id 4, cell 1, the column's type and its text.
        Assert.Equal(string.Format(S.GetText29(), name, 4, 1, "Int", "1"), errors[0]);
    }
}
