/*
 * Internal enum: Undefined is -1, then Mode0 and Mode1 at 0 and 1.
 */
namespace ConfigTables {
    internal enum OutputMode {
        Undefined = -1,
        Mode0 = 0,
        Mode1 = 1
    }
}
