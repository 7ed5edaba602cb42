namespace ConfigTables {
    /// <summary>
    /// This enum is exposed to Lua through SLua, so scripts see these integers and renumbering
    /// breaks their comparisons.
    /// </summary>
    [SLua.CustomLuaClass]
    public enum StageType {
        ACTIVE_INDEX_BUFFER_SIZE = -1,
        NONE = 0,
        PRE = 1,
        CLIENT = 2,
        GAME = 3,
        RESULT = 4,
        POST = 5,
        UI = 6,
        // The stage kinds that StageRegistry keeps, as SStageData.StageType stores them.
        Normal = NONE,
        Elite = PRE,
        Special = CLIENT,
    }
}
