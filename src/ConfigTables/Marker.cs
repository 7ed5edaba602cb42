/*
 * Enum with one member, Value0, equal to zero.
 */
namespace ConfigTables {
    public enum Marker {
        Value0 = 0,
    }
}
