/*
 * Names 25 data tables by id: SkillData is pinned to 0 and each later member adds one, so
 * ResearchAwardData is 24. Inserting a member shifts every later value.
 */
namespace ConfigTables {
    public enum DataTableId {
        SkillData = 0,
        SkillDataSub,
        SkillDataDamage,
        EffectData,
        EffectTooltips,
        NPCData,
        WeaponData,
        StageData,
        WPDItemData,
        DropPackData,
        ItemData,
        ExpData,
        MissionData,
        GuideData,
        ArmoryData,
        BaseCardData,
        CommanderInfo,
        CommanderGroup,
        TechnoCardData,
        CardCallGroupData,
        UseCardData,
        CSportsAward,
        SkinData,
        BuffMutexData,
        ResearchAwardData,
    }
}
