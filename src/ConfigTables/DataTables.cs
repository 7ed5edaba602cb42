/*
 * Links config table identifiers to table-name strings and builds empty row objects for a named
 * table. CreateWrapper fills a name-to-factory dictionary on its first call with a non-null name,
 * then wraps a fresh row object in a ConfigRow. A null or unknown name gets a ConfigRow wrapping
 * null instead. GetTableName turns a DataTableId into the name string, and GetRecord and
 * GetRecords pass that name to DataManager.Instance. Both sides read names from StringTable, so a
 * table is found both ways only if the factory key and the switch use the same GetText call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Localization;

#region CSVDataTable
namespace ConfigTables
{
    public static class DataTables
    {
        /// <summary>
        /// Built once and then reused. If two names were equal, the initializer's Add would throw
        /// before the assignment, leaving this null so the next call tries again.
        /// </summary>
        static Dictionary<string, Func<object>> tableFactories;
        static public ConfigRow CreateWrapper(String table)
        {
            if (table != null)
            {
                if (tableFactories == null)
                {
                    // The capacity of 25 equals the entries listed, GetText106 through GetText130,
                    // so the dictionary never needs to grow.
                    tableFactories = new Dictionary<string, Func<object>>(25)
                    {
                        // 技能类及战斗
                        { StringTable.GetText106(), () => new SSkillData() },
                        { StringTable.GetText107(), () => new SSkillDataSub() },
                        { StringTable.GetText108(), () => new SSkillDataDamage() },

                        // 属性
                        { StringTable.GetText109(), () => new SEffectData() },
                        { StringTable.GetText110(), () => new SEffectTooltips() },

                        // 角色，武器，关卡
                        { StringTable.GetText111(), () => new SNPCData() },
                        { StringTable.GetText112(), () => new SWeaponData() },
                        { StringTable.GetText113(), () => new SStageData() },

                        // 物品
                        { StringTable.GetText114(), () => new SPDItemData() },
                        { StringTable.GetText115(), () => new SDropPackData() },
                        { StringTable.GetText116(), () => new SLanguageData() },
                        { StringTable.GetText117(), () => new SExpData() },
                        { StringTable.GetText118(), () => new SMissionData() },
                        { StringTable.GetText119(), () => new SGuideData() },
                        { StringTable.GetText120(), () => new SArmoryData() },
                        { StringTable.GetText121(), () => new SBaseCardData() },

                        { StringTable.GetText122(), () => new CCommanderInfo() },
                        { StringTable.GetText123(), () => new SCommanderGroup() },
                        { StringTable.GetText124(), () => new STechnoCardData() },
                        { StringTable.GetText125(), () => new SCardCallGroupData() },

                        // ////////////////////
                        // 试点配置表
                        // ////////////////////
                        { StringTable.GetText126(), () => new SUseCardData() },
                        { StringTable.GetText127(), () => new CSportsAward() },
                        { StringTable.GetText128(), () => new SSkinData() },
                        { StringTable.GetText129(), () => new SBuffMutexData() },
                        { StringTable.GetText130(), () => new SResearchAwardData() },
                    };
                }

                Func<object> factory;
                if (tableFactories.TryGetValue(table, out factory))
                {
                    // The factory runs on every call, so each wrapper holds its own new row
                    // object, not a shared one.
                    return new ConfigRow(factory());
                }
            }

            // Callers always get a wrapper, never null; an unmatched name just yields one around a
            // null row.
            return new ConfigRow(null);

        }
        /// <summary>
        /// Returns the same StringTable text that CreateWrapper uses as the factory key; for
        /// example, DataTableId.SkillData gives GetText106, the key that builds SSkillData. Ids
        /// with no case return null.
        /// </summary>
        static public string GetTableName(DataTableId a)
        {
            switch (a)
            {
                // 技能类及战斗
                case DataTableId.SkillData: return StringTable.GetText106();
                case DataTableId.SkillDataSub: return StringTable.GetText107();
                case DataTableId.SkillDataDamage: return StringTable.GetText108();
                
                // 属性
                case DataTableId.EffectData: return StringTable.GetText109();
                case DataTableId.EffectTooltips: return StringTable.GetText110();

                // 角色，武器，关卡
                case DataTableId.NPCData: return StringTable.GetText111();
                case DataTableId.WeaponData: return StringTable.GetText112();
                case DataTableId.StageData: return StringTable.GetText113();

                // 物品
                case DataTableId.WPDItemData: return StringTable.GetText114();
                case DataTableId.DropPackData: return StringTable.GetText115();
                case DataTableId.ItemData: return StringTable.GetText116();
                case DataTableId.ExpData: return StringTable.GetText117();
                case DataTableId.MissionData: return StringTable.GetText118();
                case DataTableId.GuideData: return StringTable.GetText119();
                case DataTableId.ArmoryData: return StringTable.GetText120();
                case DataTableId.BaseCardData: return StringTable.GetText121();
                
                // The case order differs from the factory order, but each id keeps its own GetText
                // number; for example, UseCardData uses GetText126, the key for SUseCardData.
                case DataTableId.UseCardData: return StringTable.GetText126();              // 使用卡
                case DataTableId.CommanderInfo: return StringTable.GetText122();            // 指挥官信息
                case DataTableId.CommanderGroup: return StringTable.GetText123();           // 指挥官设定
                case DataTableId.TechnoCardData: return StringTable.GetText124();           // 科技卡
                case DataTableId.CardCallGroupData: return StringTable.GetText125();        // 呼唤卡

                // 试点
                case DataTableId.CSportsAward: return StringTable.GetText127();             // 竞技场宝箱奖励
                case DataTableId.SkinData: return StringTable.GetText128();
                case DataTableId.BuffMutexData: return StringTable.GetText129();
                case DataTableId.ResearchAwardData: return StringTable.GetText130();
                default: return null;
            }
        }

        static public object GetRecord(DataTableId a, int b)
        {
            // The id's name and the record key b go to DataManager.Instance; an id with no case
            // sends a null name.
            return DataManager.Instance.GetRecord(GetTableName(a), b);
        }

        static public Dictionary<int, ConfigRow> GetRecords(DataTableId a)
        {
            // Hands back DataManager's int-keyed rows for the table name resolved from the id.
            return DataManager.Instance.GetRecords(GetTableName(a));
        }
    }
}
#endregion
