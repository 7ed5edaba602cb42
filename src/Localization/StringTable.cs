/*
 * Exposes 366 static string accessors, GetString739 through GetString1104, each of which reads its
 * own slot of the shared Cache and calls DecodeAndCache only when that slot is null. Each accessor
 * passes DecodeAndCache its slot number and two more integers. The second integers form one
 * unbroken chain: every accessor's second argument equals the previous accessor's second argument
 * plus its third, running from 0x3e31 (15921) at slot 739 to 27564 at slot 1104. No accessor calls
 * another or depends on any call order; the only state they share is Cache and whatever
 * DecodeAndCache itself touches.
 */
namespace Localization
{
    internal partial class StringTable
    {
        /// <summary>
        /// Slot 739 opens this run. Its second argument 0x3e31 is 15921, and adding its third
        /// argument 0x18 (24) gives 15945 = 0x3e49, exactly the second argument GetString740
        /// passes, so the two entries sit back to back.
        /// </summary>
        public static string GetString739()
        {
            // The ?? operator reads Cache[739] once. A non-null value is returned straight away
            // and DecodeAndCache is never called; only a null slot sends control to
            // DecodeAndCache(739, ...), whose result is then returned unchanged.
            return (Cache[739] ?? DecodeAndCache(739, 0x3e31, 0x18));
        }

        /// <summary>
        /// Slot 740 continues the chain: 0x3e49 (15945) plus 0x1c (28) is 15973 = 0x3e65, the
        /// second argument of GetString741.
        /// </summary>
        public static string GetString740()
        {
            return (Cache[740] ?? DecodeAndCache(740, 0x3e49, 0x1c));
        }

        /// <summary>
        /// From here the slot number is written in hex, but 0x2e5 is 741 and matches the method
        /// name. Every accessor passes the same number to the Cache indexer and as the first
        /// argument, whichever base is used.
        /// </summary>
        public static string GetString741()
        {
            // Worked step: 0x3e65 (15973) plus 0x12 (18) is 15991 = 0x3e77, which is where
            // GetString742 begins.
            return (Cache[0x2e5] ?? DecodeAndCache(0x2e5, 0x3e65, 0x12));
        }

        public static string GetString742()
        {
            // 0x3e77 (15991) plus 9 is 16000 = 0x3e80, the second argument of slot 743. A small
            // third argument still advances the chain by exactly that amount.
            return (Cache[0x2e6] ?? DecodeAndCache(0x2e6, 0x3e77, 9));
        }

        public static string GetString743()
        {
            // 0x3e80 (16000) plus 0x22 (34) gives 16034 = 0x3ea2 for slot 744, and 16034 plus 0x2b
            // (43) gives 16077 = 0x3ecd for slot 745.
            return (Cache[0x2e7] ?? DecodeAndCache(0x2e7, 0x3e80, 0x22));
        }

        public static string GetString744()
        {
            return (Cache[0x2e8] ?? DecodeAndCache(0x2e8, 0x3ea2, 0x2b));
        }

        public static string GetString745()
        {
            // Slot 745 covers only 2 units, so 0x3ecd + 2 = 0x3ecf. Slot 746 then adds 4 to reach
            // 0x3ed3, showing that short entries keep the chain just as tightly as long ones.
            return (Cache[0x2e9] ?? DecodeAndCache(0x2e9, 0x3ecd, 2));
        }

        public static string GetString746()
        {
            return (Cache[0x2ea] ?? DecodeAndCache(0x2ea, 0x3ecf, 4));
        }

        public static string GetString747()
        {
            // The third argument 0x7c is 124, one of the longer spans so far: 0x3ed3 (16083) plus
            // 124 is 16207 = 0x3f4f, the start used by GetString748.
            return (Cache[0x2eb] ?? DecodeAndCache(0x2eb, 0x3ed3, 0x7c));
        }

        public static string GetString748()
        {
            return (Cache[0x2ec] ?? DecodeAndCache(0x2ec, 0x3f4f, 0x29));
        }

        public static string GetString749()
        {
            // 0x3f78 (16248) plus 5 gives 16253 = 0x3f7d, the second argument passed by
            // GetString750.
            return (Cache[0x2ed] ?? DecodeAndCache(0x2ed, 0x3f78, 5));
        }

        /// <summary>
        /// Slot 750 is written in decimal while its neighbours use hex. 750 = 0x2ee, which falls
        /// between 0x2ed and 0x2ef, so the slot sequence has no gap or repeat here.
        /// </summary>
        public static string GetString750()
        {
            return (Cache[750] ?? DecodeAndCache(750, 0x3f7d, 0x38));
        }

        public static string GetString751()
        {
            // 0x3fb5 (16309) plus 0x7b (123) gives 16432 = 0x4030, the second argument of slot
            // 752.
            return (Cache[0x2ef] ?? DecodeAndCache(0x2ef, 0x3fb5, 0x7b));
        }

        public static string GetString752()
        {
            // The third argument 0xc6 is 198: 0x4030 (16432) plus 198 is 16630 = 0x40f6, which
            // GetString753 uses next.
            return (Cache[0x2f0] ?? DecodeAndCache(0x2f0, 0x4030, 0xc6));
        }

        public static string GetString753()
        {
            return (Cache[0x2f1] ?? DecodeAndCache(0x2f1, 0x40f6, 60));
        }

        public static string GetString754()
        {
            // 0xef is 239, so 0x4132 (16690) plus 239 is 16929 = 0x4221. Spans of this size sit
            // beside single-digit ones with no change to how the accessor works.
            return (Cache[0x2f2] ?? DecodeAndCache(0x2f2, 0x4132, 0xef));
        }

        public static string GetString755()
        {
            return (Cache[0x2f3] ?? DecodeAndCache(0x2f3, 0x4221, 0x38));
        }

        public static string GetString756()
        {
            return (Cache[0x2f4] ?? DecodeAndCache(0x2f4, 0x4259, 0x30));
        }

        public static string GetString757()
        {
            // Here the third argument is written as decimal 240 while the second stays hex: 0x4289
            // (17033) plus 240 is 17273 = 0x4379, the start for slot 758.
            return (Cache[0x2f5] ?? DecodeAndCache(0x2f5, 0x4289, 240));
        }

        public static string GetString758()
        {
            return (Cache[0x2f6] ?? DecodeAndCache(0x2f6, 0x4379, 0x24));
        }

        public static string GetString759()
        {
            // The second argument switches from hex to decimal at this slot. 0x4379 (17273) plus
            // 0x24 (36) is 17309, the literal used here, so the chain runs on unbroken across the
            // change of notation.
            return (Cache[0x2f7] ?? DecodeAndCache(0x2f7, 17309, 0x2b));
        }

        public static string GetString760()
        {
            // The third argument 0xed is 237: 17352 plus 237 is 17589, matching GetString761.
            return (Cache[0x2f8] ?? DecodeAndCache(0x2f8, 17352, 0xed));
        }

        public static string GetString761()
        {
            return (Cache[0x2f9] ?? DecodeAndCache(0x2f9, 17589, 29));
        }

        public static string GetString762()
        {
            return (Cache[0x2fa] ?? DecodeAndCache(0x2fa, 17618, 0x5c));
        }

        public static string GetString763()
        {
            return (Cache[0x2fb] ?? DecodeAndCache(0x2fb, 17710, 0x1c));
        }

        public static string GetString764()
        {
            return (Cache[0x2fc] ?? DecodeAndCache(0x2fc, 17738, 0x21));
        }

        public static string GetString765()
        {
            return (Cache[0x2fd] ?? DecodeAndCache(0x2fd, 17771, 0x2d));
        }

        public static string GetString766()
        {
            return (Cache[0x2fe] ?? DecodeAndCache(0x2fe, 17816, 0x36));
        }

        public static string GetString767()
        {
            return (Cache[0x2ff] ?? DecodeAndCache(0x2ff, 17870, 40));
        }

        public static string GetString768()
        {
            return (Cache[0x300] ?? DecodeAndCache(0x300, 17910, 0x38));
        }

        public static string GetString769()
        {
            // 0x59 is 89, so 17966 plus 89 is 18055, the second argument of slot 770.
            return (Cache[0x301] ?? DecodeAndCache(0x301, 17966, 0x59));
        }

        /// <summary>
        /// Slot 770 is written in decimal; it equals 0x302, which sits between the 0x301 and 0x303
        /// used by its neighbours.
        /// </summary>
        public static string GetString770()
        {
            return (Cache[770] ?? DecodeAndCache(770, 18055, 9));
        }

        public static string GetString771()
        {
            return (Cache[0x303] ?? DecodeAndCache(0x303, 18064, 0x5b));
        }

        public static string GetString772()
        {
            return (Cache[0x304] ?? DecodeAndCache(0x304, 18155, 0x29));
        }

        public static string GetString773()
        {
            return (Cache[0x305] ?? DecodeAndCache(0x305, 18196, 0x2a));
        }

        public static string GetString774()
        {
            return (Cache[0x306] ?? DecodeAndCache(0x306, 18238, 10));
        }

        public static string GetString775()
        {
            return (Cache[0x307] ?? DecodeAndCache(0x307, 18248, 0x2a));
        }

        public static string GetString776()
        {
            return (Cache[0x308] ?? DecodeAndCache(0x308, 18290, 0x25));
        }

        public static string GetString777()
        {
            return (Cache[0x309] ?? DecodeAndCache(0x309, 18327, 11));
        }

        public static string GetString778()
        {
            return (Cache[0x30a] ?? DecodeAndCache(0x30a, 18338, 0x4c));
        }

        public static string GetString779()
        {
            return (Cache[0x30b] ?? DecodeAndCache(0x30b, 18414, 0x3a));
        }

        public static string GetString780()
        {
            return (Cache[0x30c] ?? DecodeAndCache(0x30c, 18472, 0x26));
        }

        public static string GetString781()
        {
            // Slot 781 spans 80 units written in decimal: 18510 plus 80 is 18590, where
            // GetString782 begins.
            return (Cache[0x30d] ?? DecodeAndCache(0x30d, 18510, 80));
        }

        public static string GetString782()
        {
            return (Cache[0x30e] ?? DecodeAndCache(0x30e, 18590, 0x30));
        }

        public static string GetString783()
        {
            // The third argument 0x99 is 153: 18638 plus 153 is 18791, the second argument of slot
            // 784.
            return (Cache[0x30f] ?? DecodeAndCache(0x30f, 18638, 0x99));
        }

        public static string GetString784()
        {
            return (Cache[0x310] ?? DecodeAndCache(0x310, 18791, 0x2b));
        }

        public static string GetString785()
        {
            // 0x9c is 156, so 18834 plus 156 is 18990, which GetString786 uses next.
            return (Cache[0x311] ?? DecodeAndCache(0x311, 18834, 0x9c));
        }

        public static string GetString786()
        {
            // The third argument 0x101 is 257, the largest passed by any accessor here. Because it
            // exceeds 255, this argument is not limited to a single byte. 18990 plus 257 is 19247,
            // the start for slot 787.
            return (Cache[0x312] ?? DecodeAndCache(0x312, 18990, 0x101));
        }

        public static string GetString787()
        {
            // 0xfe is 254: 19247 plus 254 is 19501. The next accessor adds only 4, so the shortest
            // and longest spans sit side by side.
            return (Cache[0x313] ?? DecodeAndCache(0x313, 19247, 0xfe));
        }

        public static string GetString788()
        {
            return (Cache[0x314] ?? DecodeAndCache(0x314, 19501, 4));
        }

        public static string GetString789()
        {
            return (Cache[0x315] ?? DecodeAndCache(0x315, 19505, 0x10));
        }

        /// <summary>
        /// Slot 790 is written in decimal, equal to 0x316, and chains as 19521 plus 9 = 19530 for
        /// slot 791.
        /// </summary>
        public static string GetString790()
        {
            return (Cache[790] ?? DecodeAndCache(790, 19521, 9));
        }

        public static string GetString791()
        {
            return (Cache[0x317] ?? DecodeAndCache(0x317, 19530, 40));
        }

        public static string GetString792()
        {
            return (Cache[0x318] ?? DecodeAndCache(0x318, 19570, 0x34));
        }

        public static string GetString793()
        {
            return (Cache[0x319] ?? DecodeAndCache(0x319, 19622, 9));
        }

        public static string GetString794()
        {
            return (Cache[0x31a] ?? DecodeAndCache(0x31a, 19631, 9));
        }

        public static string GetString795()
        {
            return (Cache[0x31b] ?? DecodeAndCache(0x31b, 19640, 12));
        }

        /// <summary>
        /// Slot 796 passes a third argument of 1, the smallest value used. Others with 1 are slots
        /// 804, 848, 1039, 1056, 1057 and 1058; in every case the next second argument is exactly
        /// one higher.
        /// </summary>
        public static string GetString796()
        {
            return (Cache[0x31c] ?? DecodeAndCache(0x31c, 19652, 1));
        }

        public static string GetString797()
        {
            // 19653 plus 2 is 19655, then plus 8 gives 19663 for slot 799, plus 3 gives 19666 for
            // slot 800. Runs of tiny spans follow the same arithmetic.
            return (Cache[0x31d] ?? DecodeAndCache(0x31d, 19653, 2));
        }

        public static string GetString798()
        {
            return (Cache[0x31e] ?? DecodeAndCache(0x31e, 19655, 8));
        }

        public static string GetString799()
        {
            return (Cache[0x31f] ?? DecodeAndCache(0x31f, 19663, 3));
        }

        public static string GetString800()
        {
            return (Cache[0x320] ?? DecodeAndCache(0x320, 19666, 8));
        }

        public static string GetString801()
        {
            return (Cache[0x321] ?? DecodeAndCache(0x321, 19674, 11));
        }

        public static string GetString802()
        {
            return (Cache[0x322] ?? DecodeAndCache(0x322, 19685, 0x17));
        }

        public static string GetString803()
        {
            return (Cache[0x323] ?? DecodeAndCache(0x323, 19708, 8));
        }

        /// <summary>
        /// Another length-1 entry: 19716 plus 1 is 19717, the second argument of GetString805.
        /// </summary>
        public static string GetString804()
        {
            return (Cache[0x324] ?? DecodeAndCache(0x324, 19716, 1));
        }

        public static string GetString805()
        {
            return (Cache[0x325] ?? DecodeAndCache(0x325, 19717, 14));
        }

        public static string GetString806()
        {
            return (Cache[0x326] ?? DecodeAndCache(0x326, 19731, 13));
        }

        public static string GetString807()
        {
            return (Cache[0x327] ?? DecodeAndCache(0x327, 19744, 12));
        }

        public static string GetString808()
        {
            return (Cache[0x328] ?? DecodeAndCache(0x328, 19756, 11));
        }

        /// <summary>
        /// Slots 809 to 814 use third arguments 36, 37, 37, 36, 36, 36, walking the chain 19767,
        /// 19803, 19840, 19877, 19913, 19949 and then 19985 for slot 815.
        /// </summary>
        public static string GetString809()
        {
            return (Cache[0x329] ?? DecodeAndCache(0x329, 19767, 0x24));
        }

        public static string GetString810()
        {
            return (Cache[0x32a] ?? DecodeAndCache(0x32a, 19803, 0x25));
        }

        public static string GetString811()
        {
            return (Cache[0x32b] ?? DecodeAndCache(0x32b, 19840, 0x25));
        }

        public static string GetString812()
        {
            return (Cache[0x32c] ?? DecodeAndCache(0x32c, 19877, 0x24));
        }

        public static string GetString813()
        {
            return (Cache[0x32d] ?? DecodeAndCache(0x32d, 19913, 0x24));
        }

        public static string GetString814()
        {
            return (Cache[0x32e] ?? DecodeAndCache(0x32e, 19949, 0x24));
        }

        public static string GetString815()
        {
            return (Cache[0x32f] ?? DecodeAndCache(0x32f, 19985, 0x2e));
        }

        public static string GetString816()
        {
            return (Cache[0x330] ?? DecodeAndCache(0x330, 20031, 0x24));
        }

        public static string GetString817()
        {
            return (Cache[0x331] ?? DecodeAndCache(0x331, 20067, 7));
        }

        public static string GetString818()
        {
            return (Cache[0x332] ?? DecodeAndCache(0x332, 20074, 8));
        }

        public static string GetString819()
        {
            return (Cache[0x333] ?? DecodeAndCache(0x333, 20082, 40));
        }

        /// <summary>
        /// Slot 820 is written in decimal, equal to 0x334, and chains as 20122 plus 0x27 (39) =
        /// 20161 for slot 821.
        /// </summary>
        public static string GetString820()
        {
            return (Cache[820] ?? DecodeAndCache(820, 20122, 0x27));
        }

        public static string GetString821()
        {
            return (Cache[0x335] ?? DecodeAndCache(0x335, 20161, 3));
        }

        public static string GetString822()
        {
            return (Cache[0x336] ?? DecodeAndCache(0x336, 20164, 0x17));
        }

        public static string GetString823()
        {
            return (Cache[0x337] ?? DecodeAndCache(0x337, 20187, 0x1b));
        }

        public static string GetString824()
        {
            return (Cache[0x338] ?? DecodeAndCache(0x338, 20214, 0x5b));
        }

        public static string GetString825()
        {
            return (Cache[0x339] ?? DecodeAndCache(0x339, 20305, 11));
        }

        public static string GetString826()
        {
            return (Cache[0x33a] ?? DecodeAndCache(0x33a, 20316, 0x18));
        }

        public static string GetString827()
        {
            return (Cache[0x33b] ?? DecodeAndCache(0x33b, 20340, 0x17));
        }

        public static string GetString828()
        {
            return (Cache[0x33c] ?? DecodeAndCache(0x33c, 20363, 13));
        }

        public static string GetString829()
        {
            return (Cache[0x33d] ?? DecodeAndCache(0x33d, 20376, 11));
        }

        /// <summary>
        /// Slot 830 equals 0x33e, filling the gap between 0x33d and 0x33f. Its span 20387 plus 27
        /// gives 20414 for slot 831.
        /// </summary>
        public static string GetString830()
        {
            return (Cache[830] ?? DecodeAndCache(830, 20387, 0x1b));
        }

        public static string GetString831()
        {
            return (Cache[0x33f] ?? DecodeAndCache(0x33f, 20414, 11));
        }

        public static string GetString832()
        {
            return (Cache[0x340] ?? DecodeAndCache(0x340, 20425, 6));
        }

        public static string GetString833()
        {
            return (Cache[0x341] ?? DecodeAndCache(0x341, 20431, 20));
        }

        public static string GetString834()
        {
            return (Cache[0x342] ?? DecodeAndCache(0x342, 20451, 6));
        }

        public static string GetString835()
        {
            return (Cache[0x343] ?? DecodeAndCache(0x343, 20457, 0x1d));
        }

        public static string GetString836()
        {
            // The second argument switches back to hex. Slot 835 started at 20457 with 0x1d (29),
            // giving 20486 = 0x5006, the value passed here.
            return (Cache[0x344] ?? DecodeAndCache(0x344, 0x5006, 0x18));
        }

        public static string GetString837()
        {
            return (Cache[0x345] ?? DecodeAndCache(0x345, 0x501e, 0x18));
        }

        public static string GetString838()
        {
            return (Cache[0x346] ?? DecodeAndCache(0x346, 0x5036, 0x1d));
        }

        public static string GetString839()
        {
            return (Cache[0x347] ?? DecodeAndCache(0x347, 0x5053, 0x18));
        }

        /// <summary>
        /// Slot 840 equals 0x348. 0x506b (20587) plus 20 is 20607 = 0x507f, the start for slot 841.
        /// </summary>
        public static string GetString840()
        {
            return (Cache[840] ?? DecodeAndCache(840, 0x506b, 20));
        }

        public static string GetString841()
        {
            // 0x507f (20607) plus 0x2c (44) gives 20651 = 0x50ab, the second argument of slot 842.
            return (Cache[0x349] ?? DecodeAndCache(0x349, 0x507f, 0x2c));
        }

        public static string GetString842()
        {
            return (Cache[0x34a] ?? DecodeAndCache(0x34a, 0x50ab, 3));
        }

        public static string GetString843()
        {
            return (Cache[0x34b] ?? DecodeAndCache(0x34b, 0x50ae, 7));
        }

        public static string GetString844()
        {
            return (Cache[0x34c] ?? DecodeAndCache(0x34c, 0x50b5, 6));
        }

        public static string GetString845()
        {
            return (Cache[0x34d] ?? DecodeAndCache(0x34d, 0x50bb, 15));
        }

        public static string GetString846()
        {
            return (Cache[0x34e] ?? DecodeAndCache(0x34e, 0x50ca, 14));
        }

        public static string GetString847()
        {
            return (Cache[0x34f] ?? DecodeAndCache(0x34f, 0x50d8, 6));
        }

        public static string GetString848()
        {
            // Slot 848 covers one unit: 0x50de (20702) plus 1 is 0x50df (20703), used by
            // GetString849.
            return (Cache[0x350] ?? DecodeAndCache(0x350, 0x50de, 1));
        }

        public static string GetString849()
        {
            return (Cache[0x351] ?? DecodeAndCache(0x351, 0x50df, 11));
        }

        /// <summary>
        /// Slot 850 equals 0x352. 0x50ea (20714) plus 44 is 20758, which the next accessor writes
        /// in decimal, so the chain survives this second change of notation too.
        /// </summary>
        public static string GetString850()
        {
            return (Cache[850] ?? DecodeAndCache(850, 0x50ea, 44));
        }

        public static string GetString851()
        {
            return (Cache[0x353] ?? DecodeAndCache(0x353, 20758, 0x13));
        }

        public static string GetString852()
        {
            return (Cache[0x354] ?? DecodeAndCache(0x354, 20777, 0x10));
        }

        public static string GetString853()
        {
            return (Cache[0x355] ?? DecodeAndCache(0x355, 20793, 0x10));
        }

        public static string GetString854()
        {
            return (Cache[0x356] ?? DecodeAndCache(0x356, 20809, 4));
        }

        public static string GetString855()
        {
            return (Cache[0x357] ?? DecodeAndCache(0x357, 20813, 4));
        }

        public static string GetString856()
        {
            return (Cache[0x358] ?? DecodeAndCache(0x358, 20817, 30));
        }

        public static string GetString857()
        {
            return (Cache[0x359] ?? DecodeAndCache(0x359, 20847, 0x28));
        }

        public static string GetString858()
        {
            return (Cache[0x35a] ?? DecodeAndCache(0x35a, 20887, 60));
        }

        public static string GetString859()
        {
            return (Cache[0x35b] ?? DecodeAndCache(0x35b, 20947, 0x1d));
        }

        /// <summary>
        /// Slot 860 equals 0x35c: 20976 plus 0x1a (26) is 21002, the start for slot 861.
        /// </summary>
        public static string GetString860()
        {
            return (Cache[860] ?? DecodeAndCache(860, 20976, 0x1a));
        }

        public static string GetString861()
        {
            return (Cache[0x35d] ?? DecodeAndCache(0x35d, 21002, 0x35));
        }

        public static string GetString862()
        {
            return (Cache[0x35e] ?? DecodeAndCache(0x35e, 21055, 0x21));
        }

        public static string GetString863()
        {
            return (Cache[0x35f] ?? DecodeAndCache(0x35f, 21088, 0x1d));
        }

        public static string GetString864()
        {
            return (Cache[0x360] ?? DecodeAndCache(0x360, 21117, 60));
        }

        public static string GetString865()
        {
            return (Cache[0x361] ?? DecodeAndCache(0x361, 21177, 0x16));
        }

        public static string GetString866()
        {
            return (Cache[0x362] ?? DecodeAndCache(0x362, 21199, 0x19));
        }

        public static string GetString867()
        {
            return (Cache[0x363] ?? DecodeAndCache(0x363, 21224, 0x29));
        }

        public static string GetString868()
        {
            return (Cache[0x364] ?? DecodeAndCache(0x364, 21265, 0x34));
        }

        public static string GetString869()
        {
            return (Cache[0x365] ?? DecodeAndCache(0x365, 21317, 0x34));
        }

        public static string GetString870()
        {
            return (Cache[0x366] ?? DecodeAndCache(0x366, 21369, 0x1c));
        }

        /// <summary>
        /// 0x4e is 78, so 21397 plus 78 is 21475, where GetString872 begins.
        /// </summary>
        public static string GetString871()
        {
            return (Cache[0x367] ?? DecodeAndCache(0x367, 21397, 0x4e));
        }

        public static string GetString872()
        {
            return (Cache[0x368] ?? DecodeAndCache(0x368, 21475, 0x1d));
        }

        public static string GetString873()
        {
            return (Cache[0x369] ?? DecodeAndCache(0x369, 21504, 0x1d));
        }

        public static string GetString874()
        {
            return (Cache[0x36a] ?? DecodeAndCache(0x36a, 21533, 0x25));
        }

        public static string GetString875()
        {
            return (Cache[0x36b] ?? DecodeAndCache(0x36b, 21570, 30));
        }

        public static string GetString876()
        {
            return (Cache[0x36c] ?? DecodeAndCache(0x36c, 21600, 0x1c));
        }

        public static string GetString877()
        {
            return (Cache[0x36d] ?? DecodeAndCache(0x36d, 21628, 0x13));
        }

        public static string GetString878()
        {
            return (Cache[0x36e] ?? DecodeAndCache(0x36e, 21647, 0x1d));
        }

        public static string GetString879()
        {
            return (Cache[0x36f] ?? DecodeAndCache(0x36f, 21676, 0x12));
        }

        /// <summary>
        /// Slot 880 equals 0x370, and 21694 plus 10 gives 21704 for slot 881.
        /// </summary>
        public static string GetString880()
        {
            return (Cache[880] ?? DecodeAndCache(880, 21694, 10));
        }

        public static string GetString881()
        {
            return (Cache[0x371] ?? DecodeAndCache(0x371, 21704, 11));
        }

        public static string GetString882()
        {
            return (Cache[0x372] ?? DecodeAndCache(0x372, 21715, 0x24));
        }

        public static string GetString883()
        {
            return (Cache[0x373] ?? DecodeAndCache(0x373, 21751, 20));
        }

        public static string GetString884()
        {
            return (Cache[0x374] ?? DecodeAndCache(0x374, 21771, 0x27));
        }

        public static string GetString885()
        {
            return (Cache[0x375] ?? DecodeAndCache(0x375, 21810, 0x18));
        }

        public static string GetString886()
        {
            return (Cache[0x376] ?? DecodeAndCache(0x376, 21834, 0x22));
        }

        public static string GetString887()
        {
            return (Cache[0x377] ?? DecodeAndCache(0x377, 21868, 0x2c));
        }

        public static string GetString888()
        {
            return (Cache[0x378] ?? DecodeAndCache(0x378, 21912, 5));
        }

        public static string GetString889()
        {
            return (Cache[0x379] ?? DecodeAndCache(0x379, 21917, 7));
        }

        public static string GetString890()
        {
            return (Cache[0x37a] ?? DecodeAndCache(0x37a, 21924, 0x12));
        }

        public static string GetString891()
        {
            return (Cache[0x37b] ?? DecodeAndCache(0x37b, 21942, 20));
        }

        /// <summary>
        /// Slot 892 has a third argument of 2: 21962 plus 2 is 21964, the start of slot 893.
        /// </summary>
        public static string GetString892()
        {
            return (Cache[0x37c] ?? DecodeAndCache(0x37c, 21962, 2));
        }

        public static string GetString893()
        {
            return (Cache[0x37d] ?? DecodeAndCache(0x37d, 21964, 0x16));
        }

        public static string GetString894()
        {
            return (Cache[0x37e] ?? DecodeAndCache(0x37e, 21986, 13));
        }

        public static string GetString895()
        {
            return (Cache[0x37f] ?? DecodeAndCache(0x37f, 21999, 0x1c));
        }

        public static string GetString896()
        {
            return (Cache[0x380] ?? DecodeAndCache(0x380, 22027, 0x1a));
        }

        public static string GetString897()
        {
            return (Cache[0x381] ?? DecodeAndCache(0x381, 22053, 0x18));
        }

        public static string GetString898()
        {
            return (Cache[0x382] ?? DecodeAndCache(0x382, 22077, 8));
        }

        public static string GetString899()
        {
            return (Cache[0x383] ?? DecodeAndCache(0x383, 22085, 0x1b));
        }

        /// <summary>
        /// Slot 900 equals 0x384. Its span of 9 gives 22121, and slot 901 adds another 9 to reach
        /// 22130.
        /// </summary>
        public static string GetString900()
        {
            return (Cache[900] ?? DecodeAndCache(900, 22112, 9));
        }

        public static string GetString901()
        {
            return (Cache[0x385] ?? DecodeAndCache(0x385, 22121, 9));
        }

        public static string GetString902()
        {
            return (Cache[0x386] ?? DecodeAndCache(0x386, 22130, 0x1d));
        }

        public static string GetString903()
        {
            return (Cache[0x387] ?? DecodeAndCache(0x387, 22159, 0x19));
        }

        public static string GetString904()
        {
            return (Cache[0x388] ?? DecodeAndCache(0x388, 22184, 0x16));
        }

        public static string GetString905()
        {
            return (Cache[0x389] ?? DecodeAndCache(0x389, 22206, 0x15));
        }

        public static string GetString906()
        {
            return (Cache[0x38a] ?? DecodeAndCache(0x38a, 22227, 0x1c));
        }

        public static string GetString907()
        {
            return (Cache[0x38b] ?? DecodeAndCache(0x38b, 22255, 20));
        }

        public static string GetString908()
        {
            return (Cache[0x38c] ?? DecodeAndCache(0x38c, 22275, 14));
        }

        /// <summary>
        /// From here to the end, slot numbers are written in decimal. 909 is 0x38d, the value right
        /// after the 0x38c used by GetString908, so the run of slots continues without a gap.
        /// </summary>
        public static string GetString909()
        {
            return (Cache[909] ?? DecodeAndCache(909, 22289, 5));
        }

        public static string GetString910()
        {
            // 0x42 is 66: 22294 plus 66 is 22360, the second argument of slot 911.
            return (Cache[910] ?? DecodeAndCache(910, 22294, 0x42));
        }

        public static string GetString911()
        {
            return (Cache[911] ?? DecodeAndCache(911, 22360, 0x17));
        }

        public static string GetString912()
        {
            return (Cache[912] ?? DecodeAndCache(912, 22383, 0x24));
        }

        public static string GetString913()
        {
            return (Cache[913] ?? DecodeAndCache(913, 22419, 0x10));
        }

        public static string GetString914()
        {
            return (Cache[914] ?? DecodeAndCache(914, 22435, 0x11));
        }

        public static string GetString915()
        {
            return (Cache[915] ?? DecodeAndCache(915, 22452, 0x33));
        }

        public static string GetString916()
        {
            return (Cache[916] ?? DecodeAndCache(916, 22503, 0x22));
        }

        public static string GetString917()
        {
            return (Cache[917] ?? DecodeAndCache(917, 22537, 0x25));
        }

        public static string GetString918()
        {
            return (Cache[918] ?? DecodeAndCache(918, 22574, 0x1f));
        }

        public static string GetString919()
        {
            return (Cache[919] ?? DecodeAndCache(919, 22605, 0x18));
        }

        public static string GetString920()
        {
            return (Cache[920] ?? DecodeAndCache(920, 22629, 5));
        }

        public static string GetString921()
        {
            return (Cache[921] ?? DecodeAndCache(921, 22634, 14));
        }

        public static string GetString922()
        {
            return (Cache[922] ?? DecodeAndCache(922, 22648, 3));
        }

        public static string GetString923()
        {
            return (Cache[923] ?? DecodeAndCache(923, 22651, 0x12));
        }

        public static string GetString924()
        {
            return (Cache[924] ?? DecodeAndCache(924, 22669, 0x12));
        }

        public static string GetString925()
        {
            return (Cache[925] ?? DecodeAndCache(925, 22687, 8));
        }

        public static string GetString926()
        {
            return (Cache[926] ?? DecodeAndCache(926, 22695, 0x10));
        }

        public static string GetString927()
        {
            return (Cache[927] ?? DecodeAndCache(927, 22711, 0x1d));
        }

        public static string GetString928()
        {
            return (Cache[928] ?? DecodeAndCache(928, 22740, 0x15));
        }

        public static string GetString929()
        {
            return (Cache[929] ?? DecodeAndCache(929, 22761, 0x13));
        }

        public static string GetString930()
        {
            return (Cache[930] ?? DecodeAndCache(930, 22780, 0x15));
        }

        public static string GetString931()
        {
            return (Cache[931] ?? DecodeAndCache(931, 22801, 0x2c));
        }

        public static string GetString932()
        {
            return (Cache[932] ?? DecodeAndCache(932, 22845, 13));
        }

        public static string GetString933()
        {
            return (Cache[933] ?? DecodeAndCache(933, 22858, 5));
        }

        public static string GetString934()
        {
            return (Cache[934] ?? DecodeAndCache(934, 22863, 14));
        }

        public static string GetString935()
        {
            return (Cache[935] ?? DecodeAndCache(935, 22877, 13));
        }

        public static string GetString936()
        {
            return (Cache[936] ?? DecodeAndCache(936, 22890, 13));
        }

        public static string GetString937()
        {
            return (Cache[937] ?? DecodeAndCache(937, 22903, 7));
        }

        public static string GetString938()
        {
            // 0x44 is 68, so 22910 plus 68 is 22978, used by GetString939.
            return (Cache[938] ?? DecodeAndCache(938, 22910, 0x44));
        }

        public static string GetString939()
        {
            return (Cache[939] ?? DecodeAndCache(939, 22978, 14));
        }

        public static string GetString940()
        {
            return (Cache[940] ?? DecodeAndCache(940, 22992, 0x1e));
        }

        public static string GetString941()
        {
            return (Cache[941] ?? DecodeAndCache(941, 23022, 0x35));
        }

        public static string GetString942()
        {
            return (Cache[942] ?? DecodeAndCache(942, 23075, 14));
        }

        public static string GetString943()
        {
            return (Cache[943] ?? DecodeAndCache(943, 23089, 10));
        }

        public static string GetString944()
        {
            return (Cache[944] ?? DecodeAndCache(944, 23099, 14));
        }

        public static string GetString945()
        {
            return (Cache[945] ?? DecodeAndCache(945, 23113, 10));
        }

        public static string GetString946()
        {
            return (Cache[946] ?? DecodeAndCache(946, 23123, 20));
        }

        public static string GetString947()
        {
            return (Cache[947] ?? DecodeAndCache(947, 23143, 7));
        }

        public static string GetString948()
        {
            return (Cache[948] ?? DecodeAndCache(948, 23150, 0x18));
        }

        public static string GetString949()
        {
            return (Cache[949] ?? DecodeAndCache(949, 23174, 0x1c));
        }

        public static string GetString950()
        {
            return (Cache[950] ?? DecodeAndCache(950, 23202, 0x12));
        }

        public static string GetString951()
        {
            return (Cache[951] ?? DecodeAndCache(951, 23220, 30));
        }

        public static string GetString952()
        {
            return (Cache[952] ?? DecodeAndCache(952, 23250, 0x11));
        }

        public static string GetString953()
        {
            return (Cache[953] ?? DecodeAndCache(953, 23267, 0x1d));
        }

        public static string GetString954()
        {
            return (Cache[954] ?? DecodeAndCache(954, 23296, 0x26));
        }

        public static string GetString955()
        {
            return (Cache[955] ?? DecodeAndCache(955, 23334, 7));
        }

        public static string GetString956()
        {
            return (Cache[956] ?? DecodeAndCache(956, 23341, 0x15));
        }

        public static string GetString957()
        {
            return (Cache[957] ?? DecodeAndCache(957, 23362, 0x1b));
        }

        public static string GetString958()
        {
            return (Cache[958] ?? DecodeAndCache(958, 23389, 0x18));
        }

        public static string GetString959()
        {
            return (Cache[959] ?? DecodeAndCache(959, 23413, 0x30));
        }

        public static string GetString960()
        {
            // Slots 960 and 962 both pass 50, with slot 961's span of 8 between them: 23461 + 50 =
            // 23511, + 8 = 23519, + 50 = 23569.
            return (Cache[960] ?? DecodeAndCache(960, 23461, 50));
        }

        public static string GetString961()
        {
            return (Cache[961] ?? DecodeAndCache(961, 23511, 8));
        }

        public static string GetString962()
        {
            return (Cache[962] ?? DecodeAndCache(962, 23519, 50));
        }

        public static string GetString963()
        {
            return (Cache[963] ?? DecodeAndCache(963, 23569, 0x30));
        }

        public static string GetString964()
        {
            return (Cache[964] ?? DecodeAndCache(964, 23617, 0x27));
        }

        public static string GetString965()
        {
            // 0x49 is 73: 23656 plus 73 is 23729, the start of four accessors in a row that each
            // pass 6.
            return (Cache[965] ?? DecodeAndCache(965, 23656, 0x49));
        }

        /// <summary>
        /// Slots 966 to 969 each span 6, so their second arguments step 23729, 23735, 23741, 23747,
        /// and slot 970 starts at 23753.
        /// </summary>
        public static string GetString966()
        {
            return (Cache[966] ?? DecodeAndCache(966, 23729, 6));
        }

        public static string GetString967()
        {
            return (Cache[967] ?? DecodeAndCache(967, 23735, 6));
        }

        public static string GetString968()
        {
            return (Cache[968] ?? DecodeAndCache(968, 23741, 6));
        }

        public static string GetString969()
        {
            return (Cache[969] ?? DecodeAndCache(969, 23747, 6));
        }

        public static string GetString970()
        {
            return (Cache[970] ?? DecodeAndCache(970, 23753, 12));
        }

        public static string GetString971()
        {
            // 0x43 is 67: 23765 plus 67 is 23832, the second argument of slot 972.
            return (Cache[971] ?? DecodeAndCache(971, 23765, 0x43));
        }

        public static string GetString972()
        {
            return (Cache[972] ?? DecodeAndCache(972, 23832, 0x30));
        }

        public static string GetString973()
        {
            return (Cache[973] ?? DecodeAndCache(973, 23880, 0x3a));
        }

        public static string GetString974()
        {
            return (Cache[974] ?? DecodeAndCache(974, 23938, 0x3d));
        }

        /// <summary>
        /// Slots 975 to 979 each pass 0x1b (27), stepping 23999, 24026, 24053, 24080, 24107. Slot
        /// 980 starts at 24134.
        /// </summary>
        public static string GetString975()
        {
            return (Cache[975] ?? DecodeAndCache(975, 23999, 0x1b));
        }

        public static string GetString976()
        {
            return (Cache[976] ?? DecodeAndCache(976, 24026, 0x1b));
        }

        public static string GetString977()
        {
            return (Cache[977] ?? DecodeAndCache(977, 24053, 0x1b));
        }

        public static string GetString978()
        {
            return (Cache[978] ?? DecodeAndCache(978, 24080, 0x1b));
        }

        public static string GetString979()
        {
            return (Cache[979] ?? DecodeAndCache(979, 24107, 0x1b));
        }

        public static string GetString980()
        {
            return (Cache[980] ?? DecodeAndCache(980, 24134, 30));
        }

        public static string GetString981()
        {
            return (Cache[981] ?? DecodeAndCache(981, 24164, 0x15));
        }

        public static string GetString982()
        {
            return (Cache[982] ?? DecodeAndCache(982, 24185, 0x21));
        }

        public static string GetString983()
        {
            return (Cache[983] ?? DecodeAndCache(983, 24218, 0x1b));
        }

        public static string GetString984()
        {
            return (Cache[984] ?? DecodeAndCache(984, 24245, 18));
        }

        public static string GetString985()
        {
            return (Cache[985] ?? DecodeAndCache(985, 24263, 13));
        }

        public static string GetString986()
        {
            return (Cache[986] ?? DecodeAndCache(986, 24276, 6));
        }

        public static string GetString987()
        {
            return (Cache[987] ?? DecodeAndCache(987, 24282, 0x18));
        }

        public static string GetString988()
        {
            return (Cache[988] ?? DecodeAndCache(988, 24306, 0x15));
        }

        public static string GetString989()
        {
            return (Cache[989] ?? DecodeAndCache(989, 24327, 0x12));
        }

        public static string GetString990()
        {
            return (Cache[990] ?? DecodeAndCache(990, 24345, 0x15));
        }

        public static string GetString991()
        {
            return (Cache[991] ?? DecodeAndCache(991, 24366, 0x1b));
        }

        public static string GetString992()
        {
            return (Cache[992] ?? DecodeAndCache(992, 24393, 0x27));
        }

        /// <summary>
        /// Slots 993 to 1001 use spans of 33 and 39. For example, 24465 plus 33 is 24498, then plus
        /// 39 is 24537 and plus 39 again is 24576.
        /// </summary>
        public static string GetString993()
        {
            return (Cache[993] ?? DecodeAndCache(993, 24432, 0x21));
        }

        public static string GetString994()
        {
            return (Cache[994] ?? DecodeAndCache(994, 24465, 0x21));
        }

        public static string GetString995()
        {
            return (Cache[995] ?? DecodeAndCache(995, 24498, 0x27));
        }

        public static string GetString996()
        {
            return (Cache[996] ?? DecodeAndCache(996, 24537, 0x27));
        }

        /// <summary>
        /// Slots 997 to 1000 each pass 0x21 (33): 24576, 24609, 24642, 24675, after which slot 1001
        /// starts at 24708.
        /// </summary>
        public static string GetString997()
        {
            return (Cache[997] ?? DecodeAndCache(997, 24576, 0x21));
        }

        public static string GetString998()
        {
            return (Cache[998] ?? DecodeAndCache(998, 24609, 0x21));
        }

        public static string GetString999()
        {
            return (Cache[999] ?? DecodeAndCache(999, 24642, 0x21));
        }

        public static string GetString1000()
        {
            return (Cache[1000] ?? DecodeAndCache(1000, 24675, 0x21));
        }

        public static string GetString1001()
        {
            return (Cache[1001] ?? DecodeAndCache(1001, 24708, 0x1b));
        }

        public static string GetString1002()
        {
            return (Cache[1002] ?? DecodeAndCache(1002, 24735, 0x15));
        }

        /// <summary>
        /// Slots 1003 and 1004 each span 5: 24756 plus 5 is 24761, and plus 5 again is 24766 for
        /// slot 1005.
        /// </summary>
        public static string GetString1003()
        {
            return (Cache[1003] ?? DecodeAndCache(1003, 24756, 5));
        }

        public static string GetString1004()
        {
            return (Cache[1004] ?? DecodeAndCache(1004, 24761, 5));
        }

        public static string GetString1005()
        {
            return (Cache[1005] ?? DecodeAndCache(1005, 24766, 10));
        }

        public static string GetString1006()
        {
            return (Cache[1006] ?? DecodeAndCache(1006, 24776, 0x17));
        }

        public static string GetString1007()
        {
            return (Cache[1007] ?? DecodeAndCache(1007, 24799, 0x1c));
        }

        public static string GetString1008()
        {
            return (Cache[1008] ?? DecodeAndCache(1008, 24827, 15));
        }

        public static string GetString1009()
        {
            return (Cache[1009] ?? DecodeAndCache(1009, 24842, 14));
        }

        public static string GetString1010()
        {
            return (Cache[1010] ?? DecodeAndCache(1010, 24856, 6));
        }

        public static string GetString1011()
        {
            return (Cache[1011] ?? DecodeAndCache(1011, 24862, 15));
        }

        public static string GetString1012()
        {
            return (Cache[1012] ?? DecodeAndCache(1012, 24877, 12));
        }

        public static string GetString1013()
        {
            return (Cache[1013] ?? DecodeAndCache(1013, 24889, 13));
        }

        public static string GetString1014()
        {
            return (Cache[1014] ?? DecodeAndCache(1014, 24902, 0x11));
        }

        public static string GetString1015()
        {
            return (Cache[1015] ?? DecodeAndCache(1015, 24919, 0x10));
        }

        public static string GetString1016()
        {
            return (Cache[1016] ?? DecodeAndCache(1016, 24935, 11));
        }

        public static string GetString1017()
        {
            return (Cache[1017] ?? DecodeAndCache(1017, 24946, 4));
        }

        public static string GetString1018()
        {
            return (Cache[1018] ?? DecodeAndCache(1018, 24950, 3));
        }

        public static string GetString1019()
        {
            return (Cache[1019] ?? DecodeAndCache(1019, 24953, 0x18));
        }

        public static string GetString1020()
        {
            return (Cache[1020] ?? DecodeAndCache(1020, 24977, 0x17));
        }

        public static string GetString1021()
        {
            return (Cache[1021] ?? DecodeAndCache(1021, 25000, 4));
        }

        public static string GetString1022()
        {
            return (Cache[1022] ?? DecodeAndCache(1022, 25004, 0x1b));
        }

        public static string GetString1023()
        {
            return (Cache[1023] ?? DecodeAndCache(1023, 25031, 14));
        }

        public static string GetString1024()
        {
            return (Cache[1024] ?? DecodeAndCache(1024, 25045, 0x11));
        }

        public static string GetString1025()
        {
            return (Cache[1025] ?? DecodeAndCache(1025, 25062, 15));
        }

        /// <summary>
        /// 0x35 is 53: 25077 plus 53 is 25130. Slot 1027 then spans only 2, giving 25132.
        /// </summary>
        public static string GetString1026()
        {
            return (Cache[1026] ?? DecodeAndCache(1026, 25077, 0x35));
        }

        public static string GetString1027()
        {
            return (Cache[1027] ?? DecodeAndCache(1027, 25130, 2));
        }

        public static string GetString1028()
        {
            return (Cache[1028] ?? DecodeAndCache(1028, 25132, 50));
        }

        public static string GetString1029()
        {
            return (Cache[1029] ?? DecodeAndCache(1029, 25182, 20));
        }

        public static string GetString1030()
        {
            return (Cache[1030] ?? DecodeAndCache(1030, 25202, 13));
        }

        public static string GetString1031()
        {
            return (Cache[1031] ?? DecodeAndCache(1031, 25215, 6));
        }

        public static string GetString1032()
        {
            return (Cache[1032] ?? DecodeAndCache(1032, 25221, 6));
        }

        public static string GetString1033()
        {
            return (Cache[1033] ?? DecodeAndCache(1033, 25227, 8));
        }

        public static string GetString1034()
        {
            return (Cache[1034] ?? DecodeAndCache(1034, 25235, 5));
        }

        public static string GetString1035()
        {
            return (Cache[1035] ?? DecodeAndCache(1035, 25240, 8));
        }

        public static string GetString1036()
        {
            return (Cache[1036] ?? DecodeAndCache(1036, 25248, 9));
        }

        public static string GetString1037()
        {
            return (Cache[1037] ?? DecodeAndCache(1037, 25257, 9));
        }

        public static string GetString1038()
        {
            return (Cache[1038] ?? DecodeAndCache(1038, 25266, 0x2d));
        }

        /// <summary>
        /// Slot 1039 covers one unit: 25311 plus 1 is 25312, the start of slot 1040.
        /// </summary>
        public static string GetString1039()
        {
            return (Cache[1039] ?? DecodeAndCache(1039, 25311, 1));
        }

        public static string GetString1040()
        {
            return (Cache[1040] ?? DecodeAndCache(1040, 25312, 7));
        }

        public static string GetString1041()
        {
            return (Cache[1041] ?? DecodeAndCache(1041, 25319, 6));
        }

        public static string GetString1042()
        {
            return (Cache[1042] ?? DecodeAndCache(1042, 25325, 14));
        }

        public static string GetString1043()
        {
            return (Cache[1043] ?? DecodeAndCache(1043, 25339, 6));
        }

        public static string GetString1044()
        {
            return (Cache[1044] ?? DecodeAndCache(1044, 25345, 12));
        }

        public static string GetString1045()
        {
            return (Cache[1045] ?? DecodeAndCache(1045, 25357, 2));
        }

        public static string GetString1046()
        {
            return (Cache[1046] ?? DecodeAndCache(1046, 25359, 7));
        }

        public static string GetString1047()
        {
            return (Cache[1047] ?? DecodeAndCache(1047, 25366, 6));
        }

        public static string GetString1048()
        {
            return (Cache[1048] ?? DecodeAndCache(1048, 25372, 12));
        }

        public static string GetString1049()
        {
            return (Cache[1049] ?? DecodeAndCache(1049, 25384, 10));
        }

        public static string GetString1050()
        {
            return (Cache[1050] ?? DecodeAndCache(1050, 25394, 8));
        }

        public static string GetString1051()
        {
            return (Cache[1051] ?? DecodeAndCache(1051, 25402, 8));
        }

        public static string GetString1052()
        {
            return (Cache[1052] ?? DecodeAndCache(1052, 25410, 6));
        }

        public static string GetString1053()
        {
            return (Cache[1053] ?? DecodeAndCache(1053, 25416, 8));
        }

        public static string GetString1054()
        {
            return (Cache[1054] ?? DecodeAndCache(1054, 25424, 10));
        }

        /// <summary>
        /// 0x37 is 55: 25434 plus 55 is 25489, the first of three one-unit entries.
        /// </summary>
        public static string GetString1055()
        {
            return (Cache[1055] ?? DecodeAndCache(1055, 25434, 0x37));
        }

        /// <summary>
        /// Slots 1056, 1057 and 1058 each pass 1, stepping 25489, 25490, 25491; slot 1059 starts at
        /// 25492.
        /// </summary>
        public static string GetString1056()
        {
            return (Cache[1056] ?? DecodeAndCache(1056, 25489, 1));
        }

        public static string GetString1057()
        {
            return (Cache[1057] ?? DecodeAndCache(1057, 25490, 1));
        }

        public static string GetString1058()
        {
            return (Cache[1058] ?? DecodeAndCache(1058, 25491, 1));
        }

        public static string GetString1059()
        {
            return (Cache[1059] ?? DecodeAndCache(1059, 25492, 4));
        }

        public static string GetString1060()
        {
            return (Cache[1060] ?? DecodeAndCache(1060, 25496, 6));
        }

        public static string GetString1061()
        {
            return (Cache[1061] ?? DecodeAndCache(1061, 25502, 5));
        }

        public static string GetString1062()
        {
            return (Cache[1062] ?? DecodeAndCache(1062, 25507, 0x1c));
        }

        public static string GetString1063()
        {
            return (Cache[1063] ?? DecodeAndCache(1063, 25535, 0x22));
        }

        public static string GetString1064()
        {
            return (Cache[1064] ?? DecodeAndCache(1064, 25569, 0x1d));
        }

        public static string GetString1065()
        {
            return (Cache[1065] ?? DecodeAndCache(1065, 25598, 0x21));
        }

        public static string GetString1066()
        {
            return (Cache[1066] ?? DecodeAndCache(1066, 25631, 14));
        }

        public static string GetString1067()
        {
            return (Cache[1067] ?? DecodeAndCache(1067, 25645, 20));
        }

        public static string GetString1068()
        {
            return (Cache[1068] ?? DecodeAndCache(1068, 25665, 0x26));
        }

        public static string GetString1069()
        {
            return (Cache[1069] ?? DecodeAndCache(1069, 25703, 0x16));
        }

        public static string GetString1070()
        {
            return (Cache[1070] ?? DecodeAndCache(1070, 25725, 0x1b));
        }

        public static string GetString1071()
        {
            return (Cache[1071] ?? DecodeAndCache(1071, 25752, 3));
        }

        public static string GetString1072()
        {
            return (Cache[1072] ?? DecodeAndCache(1072, 25755, 5));
        }

        public static string GetString1073()
        {
            return (Cache[1073] ?? DecodeAndCache(1073, 25760, 14));
        }

        /// <summary>
        /// 0x41 is 65: 25774 plus 65 is 25839, used by GetString1075.
        /// </summary>
        public static string GetString1074()
        {
            return (Cache[1074] ?? DecodeAndCache(1074, 25774, 0x41));
        }

        public static string GetString1075()
        {
            return (Cache[1075] ?? DecodeAndCache(1075, 25839, 10));
        }

        /// <summary>
        /// 0xac is 172: 25849 plus 172 is 26021, the second argument of slot 1077.
        /// </summary>
        public static string GetString1076()
        {
            return (Cache[1076] ?? DecodeAndCache(1076, 25849, 0xac));
        }

        public static string GetString1077()
        {
            return (Cache[1077] ?? DecodeAndCache(1077, 26021, 4));
        }

        public static string GetString1078()
        {
            return (Cache[1078] ?? DecodeAndCache(1078, 26025, 12));
        }

        public static string GetString1079()
        {
            return (Cache[1079] ?? DecodeAndCache(1079, 26037, 0x2c));
        }

        public static string GetString1080()
        {
            return (Cache[1080] ?? DecodeAndCache(1080, 26081, 0x56));
        }

        public static string GetString1081()
        {
            return (Cache[1081] ?? DecodeAndCache(1081, 26167, 0x20));
        }

        public static string GetString1082()
        {
            return (Cache[1082] ?? DecodeAndCache(1082, 26199, 0x34));
        }

        public static string GetString1083()
        {
            return (Cache[1083] ?? DecodeAndCache(1083, 26251, 0x66));
        }

        /// <summary>
        /// 0xba is 186: 26353 plus 186 is 26539. Slot 1085 then adds 0x8a (138) to reach 26677.
        /// </summary>
        public static string GetString1084()
        {
            return (Cache[1084] ?? DecodeAndCache(1084, 26353, 0xba));
        }

        public static string GetString1085()
        {
            return (Cache[1085] ?? DecodeAndCache(1085, 26539, 0x8a));
        }

        public static string GetString1086()
        {
            return (Cache[1086] ?? DecodeAndCache(1086, 26677, 0x23));
        }

        public static string GetString1087()
        {
            return (Cache[1087] ?? DecodeAndCache(1087, 26712, 0x16));
        }

        public static string GetString1088()
        {
            return (Cache[1088] ?? DecodeAndCache(1088, 26734, 0x26));
        }

        public static string GetString1089()
        {
            return (Cache[1089] ?? DecodeAndCache(1089, 26772, 0x1c));
        }

        public static string GetString1090()
        {
            return (Cache[1090] ?? DecodeAndCache(1090, 26800, 0x58));
        }

        public static string GetString1091()
        {
            return (Cache[1091] ?? DecodeAndCache(1091, 26888, 0x21));
        }

        public static string GetString1092()
        {
            return (Cache[1092] ?? DecodeAndCache(1092, 26921, 0x5c));
        }

        /// <summary>
        /// 0xae is 174: 27013 plus 174 is 27187, the start of slot 1094.
        /// </summary>
        public static string GetString1093()
        {
            return (Cache[1093] ?? DecodeAndCache(1093, 27013, 0xae));
        }

        public static string GetString1094()
        {
            return (Cache[1094] ?? DecodeAndCache(1094, 27187, 0x13));
        }

        public static string GetString1095()
        {
            return (Cache[1095] ?? DecodeAndCache(1095, 27206, 0x1c));
        }

        /// <summary>
        /// 0x53 is 83: 27234 plus 83 is 27317, then slot 1097 adds 0x30 (48) to reach 27365.
        /// </summary>
        public static string GetString1096()
        {
            return (Cache[1096] ?? DecodeAndCache(1096, 27234, 0x53));
        }

        public static string GetString1097()
        {
            return (Cache[1097] ?? DecodeAndCache(1097, 27317, 0x30));
        }

        public static string GetString1098()
        {
            return (Cache[1098] ?? DecodeAndCache(1098, 27365, 0x44));
        }

        public static string GetString1099()
        {
            return (Cache[1099] ?? DecodeAndCache(1099, 27433, 0x1e));
        }

        public static string GetString1100()
        {
            return (Cache[1100] ?? DecodeAndCache(1100, 27463, 0x27));
        }

        public static string GetString1101()
        {
            return (Cache[1101] ?? DecodeAndCache(1101, 27502, 0x1e));
        }

        public static string GetString1102()
        {
            return (Cache[1102] ?? DecodeAndCache(1102, 27532, 15));
        }

        public static string GetString1103()
        {
            return (Cache[1103] ?? DecodeAndCache(1103, 27547, 0x11));
        }

        /// <summary>
        /// Slot 1104 closes the run, so the Cache indexer must accept index 1104. Its span 0x15
        /// (21) ends the chain at 27585, which means this part covers 27585 minus 15921, or 11664
        /// units, across 366 accessors.
        /// </summary>
        public static string GetString1104()
        {
            // Like every other accessor, this one reads its slot once through ??. A non-null slot
            // is returned without calling DecodeAndCache. A null slot returns whatever
            // DecodeAndCache(1104, 27564, 0x15) gives back.
            return (Cache[1104] ?? DecodeAndCache(1104, 27564, 0x15));
        }
    }
}
