/*
 * Bit flags meant to be combined with bitwise OR.
 */
namespace ConfigTables {
    [System.FlagsAttribute]
    public enum Options {
        [System.ObsoleteAttribute("Replaced by composite Properties")]
        Flag1 = 1,
        Flag2 = 2,
        Flag4 = 4,
        Flag8 = 8,
        Flag16 = 16,
        Flag32 = 32,
        Flag64 = 64,
        Flag128 = 128,
        Flag256 = 256,
        Flag512 = 512,
        None = 0,
        AllBits = 268435455,
        /// <summary>
        /// 844 = 512 + 256 + 64 + 8 + 4, so this sets Flag512, Flag256, Flag64, Flag8 and Flag4
        /// together.
        /// </summary>
        Value844 = 844,
    }
}
