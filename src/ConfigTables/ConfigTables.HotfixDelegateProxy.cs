namespace ConfigTables {
    /// <summary>
    /// This enum is exposed to Lua through SLua, so scripts see these integers and renumbering
    /// breaks their comparisons.
    /// </summary>
    [SLua.CustomLuaClass]
    public enum StageType {
        Undefined = -1,
        Kind0 = 0,
        Kind1 = 1,
        Kind2 = 2,
        Kind3 = 3,
        Kind4 = 4,
        Kind5 = 5,
        Kind6 = 6,
    }
}
