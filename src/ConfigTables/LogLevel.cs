/*
 * Levels 0 through 5, with Undefined at -1 below all of them.
 */
namespace ConfigTables {
    public enum LogLevel {
        Undefined = unchecked(-1),
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
    }
}
