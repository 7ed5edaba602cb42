/*
 * Internal enum of fifteen states, State0 through State14 with values matching their suffixes,
 * plus Undefined at -1.
 */
namespace ConfigTables {
    internal enum ScanState {
        Undefined = -1,
        State0 = 0,
        State1 = 1,
        State2 = 2,
        State3 = 3,
        State4 = 4,
        State5 = 5,
        State6 = 6,
        State7 = 7,
        State8 = 8,
        State9 = 9,
        State10 = 10,
        State11 = 11,
        State12 = 12,
        State13 = 13,
        State14 = 14
    }
}
