/*
 * Five-member enum with default values 0 through 4 in declared order.
 */
using System.CodeDom.Compiler;
using ConfigTables;

namespace App {
    public enum Mode {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4
    }
}
