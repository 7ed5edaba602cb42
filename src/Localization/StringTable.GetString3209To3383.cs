/*
 * Each public static accessor returns the string for its own number, one method for every number
 * from 3209 to 3383, 175 in all. It reads Cache at that index and, since ?? evaluates its right
 * side only when the left is null, calls DecodeAndCache only for a null entry, passing the same
 * index plus two integers. In every method the second integer equals the previous method's second
 * plus third, so the calls cover one unbroken run from 66964 to 70300 + 31 = 70331. If
 * DecodeAndCache returns null, the caller gets null.
 */
namespace Localization {
    internal partial class StringTable {
        /// <summary>
        /// Opens the run at 66964; adding 24 gives 66988, exactly the second argument GetString3210
        /// passes, so changing 24 alone would open a gap or overlap there.
        /// </summary>
        public static string GetString3209() {
            return Cache[3209] ?? DecodeAndCache(3209, 66964, 24);
        }
        public static string GetString3210() {
            return Cache[3210] ?? DecodeAndCache(3210, 66988, 53);
        }
        /// <summary>
        /// Continues from 66988 + 53 = 67041; this call adds 52 more, giving 67093 for
        /// GetString3212.
        /// </summary>
        public static string GetString3211() {
            return Cache[3211] ?? DecodeAndCache(3211, 67041, 52);
        }
        public static string GetString3212() {
            return Cache[3212] ?? DecodeAndCache(3212, 67093, 63);
        }
        public static string GetString3213() {
            return Cache[3213] ?? DecodeAndCache(3213, 67156, 7);
        }
        /// <summary>
        /// 67163 + 3 = 67166 is the second argument of GetString3215, which then adds 16 to reach
        /// 67182.
        /// </summary>
        public static string GetString3214() {
            return Cache[3214] ?? DecodeAndCache(3214, 67163, 3);
        }
        public static string GetString3215() {
            return Cache[3215] ?? DecodeAndCache(3215, 67166, 16);
        }
        /// <summary>
        /// Third argument 1, the smallest used in this file; 67182 + 1 = 67183 feeds GetString3217,
        /// which also uses 1.
        /// </summary>
        public static string GetString3216() {
            return Cache[3216] ?? DecodeAndCache(3216, 67182, 1);
        }
        public static string GetString3217() {
            return Cache[3217] ?? DecodeAndCache(3217, 67183, 1);
        }
        public static string GetString3218() {
            return Cache[3218] ?? DecodeAndCache(3218, 67184, 5);
        }
        /// <summary>
        /// Another width of 1: 67189 + 1 = 67190 for GetString3220, whose 9 then reaches 67199.
        /// </summary>
        public static string GetString3219() {
            return Cache[3219] ?? DecodeAndCache(3219, 67189, 1);
        }
        public static string GetString3220() {
            return Cache[3220] ?? DecodeAndCache(3220, 67190, 9);
        }
        public static string GetString3221() {
            return Cache[3221] ?? DecodeAndCache(3221, 67199, 1);
        }
        public static string GetString3222() {
            return Cache[3222] ?? DecodeAndCache(3222, 67200, 4);
        }
        /// <summary>
        /// Starts a stretch with third arguments 1, 1, 4, 1, 1 through GetString3227; each step
        /// adds its own width, 67204 to 67212.
        /// </summary>
        public static string GetString3223() {
            return Cache[3223] ?? DecodeAndCache(3223, 67204, 1);
        }
        public static string GetString3224() {
            return Cache[3224] ?? DecodeAndCache(3224, 67205, 1);
        }
        public static string GetString3225() {
            return Cache[3225] ?? DecodeAndCache(3225, 67206, 4);
        }
        public static string GetString3226() {
            return Cache[3226] ?? DecodeAndCache(3226, 67210, 1);
        }
        public static string GetString3227() {
            return Cache[3227] ?? DecodeAndCache(3227, 67211, 1);
        }
        /// <summary>
        /// 67212 + 6 = 67218 for GetString3229, whose width of 1 hands 67219 to GetString3230.
        /// </summary>
        public static string GetString3228() {
            return Cache[3228] ?? DecodeAndCache(3228, 67212, 6);
        }
        public static string GetString3229() {
            return Cache[3229] ?? DecodeAndCache(3229, 67218, 1);
        }
        /// <summary>
        /// 67219 + 10 = 67229; GetString3231 then adds 9 to reach 67238, and GetString3232 adds 16
        /// to reach 67254.
        /// </summary>
        public static string GetString3230() {
            return Cache[3230] ?? DecodeAndCache(3230, 67219, 10);
        }
        public static string GetString3231() {
            return Cache[3231] ?? DecodeAndCache(3231, 67229, 9);
        }
        public static string GetString3232() {
            return Cache[3232] ?? DecodeAndCache(3232, 67238, 16);
        }
        public static string GetString3233() {
            return Cache[3233] ?? DecodeAndCache(3233, 67254, 1);
        }
        /// <summary>
        /// 67255 + 6 = 67261 for GetString3235; the next three widths, 3, 1 and 3, bring it to
        /// 67268.
        /// </summary>
        public static string GetString3234() {
            return Cache[3234] ?? DecodeAndCache(3234, 67255, 6);
        }
        public static string GetString3235() {
            return Cache[3235] ?? DecodeAndCache(3235, 67261, 3);
        }
        public static string GetString3236() {
            return Cache[3236] ?? DecodeAndCache(3236, 67264, 1);
        }
        public static string GetString3237() {
            return Cache[3237] ?? DecodeAndCache(3237, 67265, 3);
        }
        public static string GetString3238() {
            return Cache[3238] ?? DecodeAndCache(3238, 67268, 1);
        }
        /// <summary>
        /// 67269 + 8 = 67277, where GetString3240 begins with a much wider third argument of 35.
        /// </summary>
        public static string GetString3239() {
            return Cache[3239] ?? DecodeAndCache(3239, 67269, 8);
        }
        public static string GetString3240() {
            return Cache[3240] ?? DecodeAndCache(3240, 67277, 35);
        }
        /// <summary>
        /// 67312 + 26 = 67338 for GetString3242, which adds 31 to reach 67369.
        /// </summary>
        public static string GetString3241() {
            return Cache[3241] ?? DecodeAndCache(3241, 67312, 26);
        }
        public static string GetString3242() {
            return Cache[3242] ?? DecodeAndCache(3242, 67338, 31);
        }
        public static string GetString3243() {
            return Cache[3243] ?? DecodeAndCache(3243, 67369, 13);
        }
        /// <summary>
        /// 67382 + 30 = 67412; the following widths 8 and 7 reach 67427 for GetString3247.
        /// </summary>
        public static string GetString3244() {
            return Cache[3244] ?? DecodeAndCache(3244, 67382, 30);
        }
        public static string GetString3245() {
            return Cache[3245] ?? DecodeAndCache(3245, 67412, 8);
        }
        public static string GetString3246() {
            return Cache[3246] ?? DecodeAndCache(3246, 67420, 7);
        }
        /// <summary>
        /// 67427 + 24 = 67451 for GetString3248, then 8 more gives 67459.
        /// </summary>
        public static string GetString3247() {
            return Cache[3247] ?? DecodeAndCache(3247, 67427, 24);
        }
        public static string GetString3248() {
            return Cache[3248] ?? DecodeAndCache(3248, 67451, 8);
        }
        public static string GetString3249() {
            return Cache[3249] ?? DecodeAndCache(3249, 67459, 10);
        }
        /// <summary>
        /// 67469 + 15 = 67484, and GetString3251 adds 23 to reach 67507.
        /// </summary>
        public static string GetString3250() {
            return Cache[3250] ?? DecodeAndCache(3250, 67469, 15);
        }
        public static string GetString3251() {
            return Cache[3251] ?? DecodeAndCache(3251, 67484, 23);
        }
        /// <summary>
        /// Widest call in the file at 88: 67507 + 88 = 67595, the second argument of GetString3253.
        /// </summary>
        public static string GetString3252() {
            return Cache[3252] ?? DecodeAndCache(3252, 67507, 88);
        }
        public static string GetString3253() {
            return Cache[3253] ?? DecodeAndCache(3253, 67595, 13);
        }
        public static string GetString3254() {
            return Cache[3254] ?? DecodeAndCache(3254, 67608, 17);
        }
        /// <summary>
        /// 67625 + 43 = 67668; the next two widths, 3 and 4, reach 67675.
        /// </summary>
        public static string GetString3255() {
            return Cache[3255] ?? DecodeAndCache(3255, 67625, 43);
        }
        public static string GetString3256() {
            return Cache[3256] ?? DecodeAndCache(3256, 67668, 3);
        }
        public static string GetString3257() {
            return Cache[3257] ?? DecodeAndCache(3257, 67671, 4);
        }
        /// <summary>
        /// 67675 + 20 = 67695 for GetString3259, which adds 13 to reach 67708.
        /// </summary>
        public static string GetString3258() {
            return Cache[3258] ?? DecodeAndCache(3258, 67675, 20);
        }
        public static string GetString3259() {
            return Cache[3259] ?? DecodeAndCache(3259, 67695, 13);
        }
        public static string GetString3260() {
            return Cache[3260] ?? DecodeAndCache(3260, 67708, 22);
        }
        /// <summary>
        /// 67730 + 30 = 67760; GetString3262 then adds 18 to reach 67778.
        /// </summary>
        public static string GetString3261() {
            return Cache[3261] ?? DecodeAndCache(3261, 67730, 30);
        }
        public static string GetString3262() {
            return Cache[3262] ?? DecodeAndCache(3262, 67760, 18);
        }
        public static string GetString3263() {
            return Cache[3263] ?? DecodeAndCache(3263, 67778, 17);
        }
        public static string GetString3264() {
            return Cache[3264] ?? DecodeAndCache(3264, 67795, 5);
        }
        public static string GetString3265() {
            return Cache[3265] ?? DecodeAndCache(3265, 67800, 16);
        }
        /// <summary>
        /// 67816 + 81 = 67897 for GetString3267, one of the widest calls here.
        /// </summary>
        public static string GetString3266() {
            return Cache[3266] ?? DecodeAndCache(3266, 67816, 81);
        }
        public static string GetString3267() {
            return Cache[3267] ?? DecodeAndCache(3267, 67897, 13);
        }
        public static string GetString3268() {
            return Cache[3268] ?? DecodeAndCache(3268, 67910, 11);
        }
        public static string GetString3269() {
            return Cache[3269] ?? DecodeAndCache(3269, 67921, 2);
        }
        /// <summary>
        /// 67923 + 4 = 67927; GetString3271 adds 1 to give 67928 for GetString3272.
        /// </summary>
        public static string GetString3270() {
            return Cache[3270] ?? DecodeAndCache(3270, 67923, 4);
        }
        public static string GetString3271() {
            return Cache[3271] ?? DecodeAndCache(3271, 67927, 1);
        }
        public static string GetString3272() {
            return Cache[3272] ?? DecodeAndCache(3272, 67928, 10);
        }
        /// <summary>
        /// 67938 + 63 = 68001, the second argument of GetString3274, which adds only 2.
        /// </summary>
        public static string GetString3273() {
            return Cache[3273] ?? DecodeAndCache(3273, 67938, 63);
        }
        public static string GetString3274() {
            return Cache[3274] ?? DecodeAndCache(3274, 68001, 2);
        }
        public static string GetString3275() {
            return Cache[3275] ?? DecodeAndCache(3275, 68003, 9);
        }
        /// <summary>
        /// 68012 + 52 = 68064 for GetString3277, which adds 17 to reach 68081.
        /// </summary>
        public static string GetString3276() {
            return Cache[3276] ?? DecodeAndCache(3276, 68012, 52);
        }
        public static string GetString3277() {
            return Cache[3277] ?? DecodeAndCache(3277, 68064, 17);
        }
        public static string GetString3278() {
            return Cache[3278] ?? DecodeAndCache(3278, 68081, 12);
        }
        public static string GetString3279() {
            return Cache[3279] ?? DecodeAndCache(3279, 68093, 9);
        }
        /// <summary>
        /// 68102 + 53 = 68155; GetString3281 then adds 34 to reach 68189.
        /// </summary>
        public static string GetString3280() {
            return Cache[3280] ?? DecodeAndCache(3280, 68102, 53);
        }
        public static string GetString3281() {
            return Cache[3281] ?? DecodeAndCache(3281, 68155, 34);
        }
        public static string GetString3282() {
            return Cache[3282] ?? DecodeAndCache(3282, 68189, 18);
        }
        /// <summary>
        /// 68207 + 63 = 68270, and GetString3284 adds 24 to reach 68294.
        /// </summary>
        public static string GetString3283() {
            return Cache[3283] ?? DecodeAndCache(3283, 68207, 63);
        }
        public static string GetString3284() {
            return Cache[3284] ?? DecodeAndCache(3284, 68270, 24);
        }
        public static string GetString3285() {
            return Cache[3285] ?? DecodeAndCache(3285, 68294, 7);
        }
        public static string GetString3286() {
            return Cache[3286] ?? DecodeAndCache(3286, 68301, 5);
        }
        public static string GetString3287() {
            return Cache[3287] ?? DecodeAndCache(3287, 68306, 1);
        }
        /// <summary>
        /// 68307 + 57 = 68364 for GetString3289, which adds 5 to reach 68369.
        /// </summary>
        public static string GetString3288() {
            return Cache[3288] ?? DecodeAndCache(3288, 68307, 57);
        }
        public static string GetString3289() {
            return Cache[3289] ?? DecodeAndCache(3289, 68364, 5);
        }
        public static string GetString3290() {
            return Cache[3290] ?? DecodeAndCache(3290, 68369, 12);
        }
        /// <summary>
        /// 68381 + 6 = 68387; the next widths, 8 and 11, reach 68406.
        /// </summary>
        public static string GetString3291() {
            return Cache[3291] ?? DecodeAndCache(3291, 68381, 6);
        }
        public static string GetString3292() {
            return Cache[3292] ?? DecodeAndCache(3292, 68387, 8);
        }
        public static string GetString3293() {
            return Cache[3293] ?? DecodeAndCache(3293, 68395, 11);
        }
        public static string GetString3294() {
            return Cache[3294] ?? DecodeAndCache(3294, 68406, 5);
        }
        /// <summary>
        /// 68411 + 10 = 68421 for GetString3296, which adds 13 to reach 68434.
        /// </summary>
        public static string GetString3295() {
            return Cache[3295] ?? DecodeAndCache(3295, 68411, 10);
        }
        public static string GetString3296() {
            return Cache[3296] ?? DecodeAndCache(3296, 68421, 13);
        }
        public static string GetString3297() {
            return Cache[3297] ?? DecodeAndCache(3297, 68434, 6);
        }
        public static string GetString3298() {
            return Cache[3298] ?? DecodeAndCache(3298, 68440, 3);
        }
        /// <summary>
        /// 68443 + 59 = 68502 for GetString3300, which adds 16 to reach 68518.
        /// </summary>
        public static string GetString3299() {
            return Cache[3299] ?? DecodeAndCache(3299, 68443, 59);
        }
        public static string GetString3300() {
            return Cache[3300] ?? DecodeAndCache(3300, 68502, 16);
        }
        public static string GetString3301() {
            return Cache[3301] ?? DecodeAndCache(3301, 68518, 8);
        }
        /// <summary>
        /// 68526 + 11 = 68537; GetString3303 adds 13 to reach 68550.
        /// </summary>
        public static string GetString3302() {
            return Cache[3302] ?? DecodeAndCache(3302, 68526, 11);
        }
        public static string GetString3303() {
            return Cache[3303] ?? DecodeAndCache(3303, 68537, 13);
        }
        public static string GetString3304() {
            return Cache[3304] ?? DecodeAndCache(3304, 68550, 9);
        }
        /// <summary>
        /// 68559 + 16 = 68575 for GetString3306, which adds 10 to reach 68585.
        /// </summary>
        public static string GetString3305() {
            return Cache[3305] ?? DecodeAndCache(3305, 68559, 16);
        }
        public static string GetString3306() {
            return Cache[3306] ?? DecodeAndCache(3306, 68575, 10);
        }
        public static string GetString3307() {
            return Cache[3307] ?? DecodeAndCache(3307, 68585, 15);
        }
        /// <summary>
        /// 68600 + 18 = 68618; GetString3309 adds 17 to reach 68635.
        /// </summary>
        public static string GetString3308() {
            return Cache[3308] ?? DecodeAndCache(3308, 68600, 18);
        }
        public static string GetString3309() {
            return Cache[3309] ?? DecodeAndCache(3309, 68618, 17);
        }
        public static string GetString3310() {
            return Cache[3310] ?? DecodeAndCache(3310, 68635, 7);
        }
        /// <summary>
        /// 68642 + 14 = 68656 for GetString3312, which adds 4 to reach 68660.
        /// </summary>
        public static string GetString3311() {
            return Cache[3311] ?? DecodeAndCache(3311, 68642, 14);
        }
        public static string GetString3312() {
            return Cache[3312] ?? DecodeAndCache(3312, 68656, 4);
        }
        /// <summary>
        /// First of seven calls in a row with third argument 2, through GetString3319, stepping
        /// 68660, 68662 and so on up to 68672 and ending at 68674.
        /// </summary>
        public static string GetString3313() {
            return Cache[3313] ?? DecodeAndCache(3313, 68660, 2);
        }
        public static string GetString3314() {
            return Cache[3314] ?? DecodeAndCache(3314, 68662, 2);
        }
        public static string GetString3315() {
            return Cache[3315] ?? DecodeAndCache(3315, 68664, 2);
        }
        public static string GetString3316() {
            return Cache[3316] ?? DecodeAndCache(3316, 68666, 2);
        }
        public static string GetString3317() {
            return Cache[3317] ?? DecodeAndCache(3317, 68668, 2);
        }
        public static string GetString3318() {
            return Cache[3318] ?? DecodeAndCache(3318, 68670, 2);
        }
        public static string GetString3319() {
            return Cache[3319] ?? DecodeAndCache(3319, 68672, 2);
        }
        /// <summary>
        /// Picks up at 68674, where the run of 2s ends; 68674 + 48 = 68722 for GetString3321.
        /// </summary>
        public static string GetString3320() {
            return Cache[3320] ?? DecodeAndCache(3320, 68674, 48);
        }
        /// <summary>
        /// 68722 + 68 = 68790 for GetString3322, which adds 9 to reach 68799.
        /// </summary>
        public static string GetString3321() {
            return Cache[3321] ?? DecodeAndCache(3321, 68722, 68);
        }
        public static string GetString3322() {
            return Cache[3322] ?? DecodeAndCache(3322, 68790, 9);
        }
        public static string GetString3323() {
            return Cache[3323] ?? DecodeAndCache(3323, 68799, 14);
        }
        public static string GetString3324() {
            return Cache[3324] ?? DecodeAndCache(3324, 68813, 25);
        }
        /// <summary>
        /// 68838 + 36 = 68874; GetString3326 adds 26 to reach 68900.
        /// </summary>
        public static string GetString3325() {
            return Cache[3325] ?? DecodeAndCache(3325, 68838, 36);
        }
        public static string GetString3326() {
            return Cache[3326] ?? DecodeAndCache(3326, 68874, 26);
        }
        public static string GetString3327() {
            return Cache[3327] ?? DecodeAndCache(3327, 68900, 10);
        }
        public static string GetString3328() {
            return Cache[3328] ?? DecodeAndCache(3328, 68910, 15);
        }
        public static string GetString3329() {
            return Cache[3329] ?? DecodeAndCache(3329, 68925, 4);
        }
        public static string GetString3330() {
            return Cache[3330] ?? DecodeAndCache(3330, 68929, 18);
        }
        /// <summary>
        /// 68947 + 70 = 69017 for GetString3332, which adds 60 to reach 69077.
        /// </summary>
        public static string GetString3331() {
            return Cache[3331] ?? DecodeAndCache(3331, 68947, 70);
        }
        public static string GetString3332() {
            return Cache[3332] ?? DecodeAndCache(3332, 69017, 60);
        }
        public static string GetString3333() {
            return Cache[3333] ?? DecodeAndCache(3333, 69077, 28);
        }
        /// <summary>
        /// 69105 + 49 = 69154; GetString3335 adds just 1, handing 69155 to GetString3336.
        /// </summary>
        public static string GetString3334() {
            return Cache[3334] ?? DecodeAndCache(3334, 69105, 49);
        }
        public static string GetString3335() {
            return Cache[3335] ?? DecodeAndCache(3335, 69154, 1);
        }
        /// <summary>
        /// 69155 + 42 = 69197 for GetString3337, which adds 4 to reach 69201.
        /// </summary>
        public static string GetString3336() {
            return Cache[3336] ?? DecodeAndCache(3336, 69155, 42);
        }
        public static string GetString3337() {
            return Cache[3337] ?? DecodeAndCache(3337, 69197, 4);
        }
        public static string GetString3338() {
            return Cache[3338] ?? DecodeAndCache(3338, 69201, 6);
        }
        public static string GetString3339() {
            return Cache[3339] ?? DecodeAndCache(3339, 69207, 9);
        }
        /// <summary>
        /// 69216 + 29 = 69245; GetString3341 adds 7 to reach 69252.
        /// </summary>
        public static string GetString3340() {
            return Cache[3340] ?? DecodeAndCache(3340, 69216, 29);
        }
        public static string GetString3341() {
            return Cache[3341] ?? DecodeAndCache(3341, 69245, 7);
        }
        public static string GetString3342() {
            return Cache[3342] ?? DecodeAndCache(3342, 69252, 32);
        }
        public static string GetString3343() {
            return Cache[3343] ?? DecodeAndCache(3343, 69284, 11);
        }
        /// <summary>
        /// 69295 + 69 = 69364 for GetString3345, which adds 17 to reach 69381.
        /// </summary>
        public static string GetString3344() {
            return Cache[3344] ?? DecodeAndCache(3344, 69295, 69);
        }
        public static string GetString3345() {
            return Cache[3345] ?? DecodeAndCache(3345, 69364, 17);
        }
        public static string GetString3346() {
            return Cache[3346] ?? DecodeAndCache(3346, 69381, 30);
        }
        public static string GetString3347() {
            return Cache[3347] ?? DecodeAndCache(3347, 69411, 2);
        }
        /// <summary>
        /// 69413 + 32 = 69445, and GetString3349 adds 7 to reach 69452.
        /// </summary>
        public static string GetString3348() {
            return Cache[3348] ?? DecodeAndCache(3348, 69413, 32);
        }
        public static string GetString3349() {
            return Cache[3349] ?? DecodeAndCache(3349, 69445, 7);
        }
        public static string GetString3350() {
            return Cache[3350] ?? DecodeAndCache(3350, 69452, 22);
        }
        /// <summary>
        /// 69474 + 38 = 69512 for GetString3352, which adds 13 to reach 69525.
        /// </summary>
        public static string GetString3351() {
            return Cache[3351] ?? DecodeAndCache(3351, 69474, 38);
        }
        public static string GetString3352() {
            return Cache[3352] ?? DecodeAndCache(3352, 69512, 13);
        }
        /// <summary>
        /// 69525 + 82 = 69607; GetString3354 then adds 78 to reach 69685.
        /// </summary>
        public static string GetString3353() {
            return Cache[3353] ?? DecodeAndCache(3353, 69525, 82);
        }
        public static string GetString3354() {
            return Cache[3354] ?? DecodeAndCache(3354, 69607, 78);
        }
        public static string GetString3355() {
            return Cache[3355] ?? DecodeAndCache(3355, 69685, 15);
        }
        /// <summary>
        /// 69700 + 44 = 69744; GetString3359 uses the same width 44, going from 69781 to 69825.
        /// </summary>
        public static string GetString3356() {
            return Cache[3356] ?? DecodeAndCache(3356, 69700, 44);
        }
        public static string GetString3357() {
            return Cache[3357] ?? DecodeAndCache(3357, 69744, 11);
        }
        public static string GetString3358() {
            return Cache[3358] ?? DecodeAndCache(3358, 69755, 26);
        }
        public static string GetString3359() {
            return Cache[3359] ?? DecodeAndCache(3359, 69781, 44);
        }
        /// <summary>
        /// 69825 + 8 = 69833, then two calls of width 9 reach 69842 and 69851.
        /// </summary>
        public static string GetString3360() {
            return Cache[3360] ?? DecodeAndCache(3360, 69825, 8);
        }
        public static string GetString3361() {
            return Cache[3361] ?? DecodeAndCache(3361, 69833, 9);
        }
        public static string GetString3362() {
            return Cache[3362] ?? DecodeAndCache(3362, 69842, 9);
        }
        public static string GetString3363() {
            return Cache[3363] ?? DecodeAndCache(3363, 69851, 36);
        }
        /// <summary>
        /// 69887 + 60 = 69947 for GetString3365, which adds 41 to reach 69988.
        /// </summary>
        public static string GetString3364() {
            return Cache[3364] ?? DecodeAndCache(3364, 69887, 60);
        }
        public static string GetString3365() {
            return Cache[3365] ?? DecodeAndCache(3365, 69947, 41);
        }
        public static string GetString3366() {
            return Cache[3366] ?? DecodeAndCache(3366, 69988, 8);
        }
        public static string GetString3367() {
            return Cache[3367] ?? DecodeAndCache(3367, 69996, 3);
        }
        public static string GetString3368() {
            return Cache[3368] ?? DecodeAndCache(3368, 69999, 8);
        }
        public static string GetString3369() {
            return Cache[3369] ?? DecodeAndCache(3369, 70007, 6);
        }
        /// <summary>
        /// 70013 + 30 = 70043 for GetString3371, which adds 17 to reach 70060.
        /// </summary>
        public static string GetString3370() {
            return Cache[3370] ?? DecodeAndCache(3370, 70013, 30);
        }
        public static string GetString3371() {
            return Cache[3371] ?? DecodeAndCache(3371, 70043, 17);
        }
        public static string GetString3372() {
            return Cache[3372] ?? DecodeAndCache(3372, 70060, 24);
        }
        public static string GetString3373() {
            return Cache[3373] ?? DecodeAndCache(3373, 70084, 14);
        }
        /// <summary>
        /// 70098 + 43 = 70141; GetString3375 adds 14 to reach 70155.
        /// </summary>
        public static string GetString3374() {
            return Cache[3374] ?? DecodeAndCache(3374, 70098, 43);
        }
        public static string GetString3375() {
            return Cache[3375] ?? DecodeAndCache(3375, 70141, 14);
        }
        public static string GetString3376() {
            return Cache[3376] ?? DecodeAndCache(3376, 70155, 31);
        }
        /// <summary>
        /// 70186 + 36 = 70222, where the run of equal widths that follows begins.
        /// </summary>
        public static string GetString3377() {
            return Cache[3377] ?? DecodeAndCache(3377, 70186, 36);
        }
        /// <summary>
        /// First of three calls with third argument 20, at 70222, 70242 and 70262, ending at 70282.
        /// </summary>
        public static string GetString3378() {
            return Cache[3378] ?? DecodeAndCache(3378, 70222, 20);
        }
        public static string GetString3379() {
            return Cache[3379] ?? DecodeAndCache(3379, 70242, 20);
        }
        public static string GetString3380() {
            return Cache[3380] ?? DecodeAndCache(3380, 70262, 20);
        }
        public static string GetString3381() {
            return Cache[3381] ?? DecodeAndCache(3381, 70282, 16);
        }
        /// <summary>
        /// 70298 + 2 = 70300, the second argument of the last method.
        /// </summary>
        public static string GetString3382() {
            return Cache[3382] ?? DecodeAndCache(3382, 70298, 2);
        }
        /// <summary>
        /// Closes the run: 70300 + 31 = 70331, so the calls from GetString3209 span 66964 to 70331
        /// with no gaps.
        /// </summary>
        public static string GetString3383() {
            return Cache[3383] ?? DecodeAndCache(3383, 70300, 31);
        }
    }
}
