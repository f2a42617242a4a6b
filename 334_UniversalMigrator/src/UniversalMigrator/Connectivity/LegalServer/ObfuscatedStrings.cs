/*
 * Turns one byte table into text on demand. The static constructor fills data with a byte literal
 * and XORs each byte in place with a key derived from its position. After that, each StringsN
 * accessor names a fixed slot, a byte offset and a byte length. On first use it has GetString
 * decode that run as UTF-8 and store the result in the matching slot of strings. Later calls
 * return the stored string without decoding again. No explicit setup call is needed, because the
 * runtime runs the static constructor before any accessor can touch either array.
 */
namespace UniversalMigrator.Connectivity.LegalServer {
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class ObfuscatedStrings {

        /// <summary>
        /// Holds the text of all accessors as back-to-back UTF-8 runs. It is indexed by the offset
        /// and length pairs hard-coded in the accessors, for example bytes 0 to 25 for slot 0 and
        /// 26 to 38 for slot 1. Its contents are only readable after the static constructor's loop
        /// has run. Because the field is internal and writable, code elsewhere in the assembly
        /// could replace it; accessors whose slot is still empty would then read from the
        /// replacement.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// One cache slot per accessor, all starting as null and filled lazily by GetString. Its
        /// 363 entries cover slot indices 0 through 362, and the last accessor uses index 362. A
        /// new accessor therefore needs a larger array as well as new bytes. A non-null slot is
        /// returned as is, so anything in the assembly that writes a value here changes what the
        /// matching accessor returns, even before that accessor has run.
        /// </summary>
        internal static string[] strings = new string[363];
        /// <summary>
        /// Decodes one run of data and caches it; this is the only place a slot is written. index
        /// picks the cache slot, while offset and length pick the bytes, and nothing checks that
        /// they belong together. Passing one accessor's slot with another accessor's range would
        /// store the wrong text under that slot for the rest of the process. The method assumes the
        /// static constructor has already XOR-decoded data, which the runtime guarantees before any
        /// static member of the class is used.
        /// </summary>
        private static string GetString(int index, int offset, int length) {
            // length counts bytes, not characters, so the resulting string can be shorter than
            // length when the run holds multi-byte UTF-8 sequences. A 3-byte run, for instance,
            // may yield between one and three chars. Encoding.UTF8 replaces malformed sequences
            // with U+FFFD instead of throwing. It does throw ArgumentOutOfRangeException if offset
            // plus length runs past the end of data, and ArgumentNullException if data is null.
            string result = Encoding.UTF8.GetString(data, offset, length);
            // Storing the result makes the accessor's null check succeed on later calls, so each
            // run is decoded at most once per slot on a single thread. Nothing locks this write.
            // If two threads call the same accessor at once, both may decode; each stores a string
            // with the same content, and the later store remains.
            strings[index] = result;
            // The caller gets the same instance that was just cached, so the first call and later
            // calls return the same reference for that slot.
            return result;
        }
        /// <summary>
        /// First call: strings[0] is null, so the ?? operator runs GetString(0, 0, 26). That
        /// decodes bytes 0 to 25, stores the result in slot 0 and returns it. Second call:
        /// strings[0] is now non-null and is returned directly, with no decoding.
        /// </summary>
        public static string Strings_0() => strings[0] ?? GetString(0, 0, 26);
        /// <summary>
        /// The offset 26 is where slot 0's run ends (0 + 26). Slot 1 therefore reads bytes 26 to
        /// 38, and the next run starts at 39.
        /// </summary>
        public static string Strings_1() => strings[1] ?? GetString(1, 26, 13);
        /// <summary>
        /// The number in an accessor's name does not match its slot index. Strings_3 uses slot 2
        /// and reads bytes 39 to 73. Callers select text by method name, so renaming or reordering
        /// these methods does not move bytes, but editing the slot or offset arguments does.
        /// </summary>
        public static string Strings_3() => strings[2] ?? GetString(2, 39, 35);
        public static string Strings_4() => strings[3] ?? GetString(3, 74, 30);
        public static string Strings_5() => strings[4] ?? GetString(4, 104, 27);
        /// <summary>
        /// Length 0 at offset 131 makes GetString decode no bytes and return the empty string. That
        /// result is non-null, so it is cached like any other and later calls skip GetString.
        /// Because no bytes are consumed, the next accessor also starts at offset 131.
        /// </summary>
        public static string Strings_22() => strings[5] ?? GetString(5, 131, 0);
        /// <summary>
        /// This shares offset 131 with the zero-length slot 5 above and covers bytes 131 to 144.
        /// The two ranges do not conflict, because the earlier run is empty.
        /// </summary>
        public static string Strings_38() => strings[6] ?? GetString(6, 131, 14);
        /// <summary>
        /// A 3-byte run at bytes 145 to 147. Depending on the UTF-8 content, the resulting string
        /// has one to three chars, since its Length is not tied to the byte count.
        /// </summary>
        public static string Strings_40() => strings[7] ?? GetString(7, 145, 3);
        public static string Strings_41() => strings[8] ?? GetString(8, 148, 21);
        public static string Strings_42() => strings[9] ?? GetString(9, 169, 22);
        public static string Strings_44() => strings[10] ?? GetString(10, 191, 23);
        public static string Strings_46() => strings[11] ?? GetString(11, 214, 8);
        /// <summary>
        /// Covers bytes 222 to 238. Each of these bytes was XORed by the static constructor with
        /// its own key. For the first byte, index 222 (0xDE) XOR 0xAA gives 0x74, which is 116. The
        /// next byte uses 223 XOR 0xAA, so no two adjacent bytes in a run share a key.
        /// </summary>
        public static string Strings_47() => strings[12] ?? GetString(12, 222, 17);
        public static string Strings_48() => strings[13] ?? GetString(13, 239, 14);
        public static string Strings_49() => strings[14] ?? GetString(14, 253, 14);
        public static string Strings_50() => strings[15] ?? GetString(15, 267, 15);
        public static string Strings_52() => strings[16] ?? GetString(16, 282, 13);
        public static string Strings_53() => strings[17] ?? GetString(17, 295, 16);
        public static string Strings_54() => strings[18] ?? GetString(18, 311, 17);
        /// <summary>
        /// Bytes 328 to 343. Only the low eight bits of the index affect the key, because the XOR
        /// result is cast to byte. Index 328 therefore gets the same key as index 72 (328 minus
        /// 256), which is 72 XOR 0xAA.
        /// </summary>
        public static string Strings_55() => strings[19] ?? GetString(19, 328, 16);
        public static string Strings_56() => strings[20] ?? GetString(20, 344, 12);
        public static string Strings_58() => strings[21] ?? GetString(21, 356, 13);
        public static string Strings_59() => strings[22] ?? GetString(22, 369, 16);
        public static string Strings_60() => strings[23] ?? GetString(23, 385, 20);
        public static string Strings_61() => strings[24] ?? GetString(24, 405, 9);
        public static string Strings_63() => strings[25] ?? GetString(25, 414, 11);
        public static string Strings_65() => strings[26] ?? GetString(26, 425, 7);
        public static string Strings_66() => strings[27] ?? GetString(27, 432, 13);
        public static string Strings_67() => strings[28] ?? GetString(28, 445, 14);
        public static string Strings_68() => strings[29] ?? GetString(29, 459, 14);
        public static string Strings_69() => strings[30] ?? GetString(30, 473, 8);
        /// <summary>
        /// A 4-byte run at 481 to 484. Its end, 485, is exactly where the next accessor starts.
        /// Shortening or lengthening this run without moving the later offsets would misalign the
        /// runs that follow.
        /// </summary>
        public static string Strings_71() => strings[31] ?? GetString(31, 481, 4);
        /// <summary>
        /// Bytes 485 to 502. 485 is 0x1E5, whose low byte 0xE5 XOR 0xAA gives 0x4F (79), the key
        /// applied to this run's first byte. If bytes were inserted anywhere before 485, this run
        /// would shift. Its stored bytes would then need re-masking with the keys of their new
        /// positions, because the key depends on position and not on content.
        /// </summary>
        public static string Strings_74() => strings[32] ?? GetString(32, 485, 18);
        public static string Strings_76() => strings[33] ?? GetString(33, 503, 27);
        /// <summary>
        /// Bytes 530 to 536. Like every accessor shown here, this method takes no arguments and has
        /// no side effects beyond filling its own slot.
        /// </summary>
        public static string Strings_77() => strings[34] ?? GetString(34, 530, 7);
        public static string Strings_78() => strings[35] ?? GetString(35, 537, 16);
        public static string Strings_79() => strings[36] ?? GetString(36, 553, 9);
        public static string Strings_80() => strings[37] ?? GetString(37, 562, 16);
        public static string Strings_81() => strings[38] ?? GetString(38, 578, 18);
        public static string Strings_82() => strings[39] ?? GetString(39, 596, 17);
        public static string Strings_84() => strings[40] ?? GetString(40, 613, 12);
        public static string Strings_85() => strings[41] ?? GetString(41, 625, 23);
        public static string Strings_88() => strings[42] ?? GetString(42, 648, 9);
        public static string Strings_89() => strings[43] ?? GetString(43, 657, 10);
        public static string Strings_90() => strings[44] ?? GetString(44, 667, 13);
        public static string Strings_91() => strings[45] ?? GetString(45, 680, 13);
        public static string Strings_92() => strings[46] ?? GetString(46, 693, 13);
        public static string Strings_94() => strings[47] ?? GetString(47, 706, 11);
        public static string Strings_95() => strings[48] ?? GetString(48, 717, 19);
        /// <summary>
        /// Bytes 736 and 737, one of the shortest runs in the table. Two bytes decode to one or two
        /// chars, or to a single U+FFFD if the pair is not valid UTF-8.
        /// </summary>
        public static string Strings_97() => strings[49] ?? GetString(49, 736, 2);
        public static string Strings_98() => strings[50] ?? GetString(50, 738, 14);
        public static string Strings_101() => strings[51] ?? GetString(51, 752, 14);
        public static string Strings_102() => strings[52] ?? GetString(52, 766, 26);
        public static string Strings_103() => strings[53] ?? GetString(53, 792, 18);
        public static string Strings_104() => strings[54] ?? GetString(54, 810, 8);
        public static string Strings_106() => strings[55] ?? GetString(55, 818, 15);
        public static string Strings_107() => strings[56] ?? GetString(56, 833, 17);
        public static string Strings_109() => strings[57] ?? GetString(57, 850, 12);
        public static string Strings_110() => strings[58] ?? GetString(58, 862, 22);
        public static string Strings_111() => strings[59] ?? GetString(59, 884, 17);
        public static string Strings_112() => strings[60] ?? GetString(60, 901, 20);
        /// <summary>
        /// Bytes 921 to 940. If the static constructor's loop had not run, GetString would read the
        /// raw literal bytes here and return unrelated text. The runtime's guarantee that a type's
        /// static constructor runs before its static methods execute is what prevents that.
        /// </summary>
        public static string Strings_113() => strings[61] ?? GetString(61, 921, 20);
        public static string Strings_114() => strings[62] ?? GetString(62, 941, 19);
        public static string Strings_115() => strings[63] ?? GetString(63, 960, 9);
        public static string Strings_117() => strings[64] ?? GetString(64, 969, 16);
        /// <summary>
        /// A 33-byte run covering 985 to 1017. Longer runs cost more only on the first call; after
        /// caching, every accessor costs the same array read and null check.
        /// </summary>
        public static string Strings_118() => strings[65] ?? GetString(65, 985, 33);
        public static string Strings_119() => strings[66] ?? GetString(66, 1018, 10);
        /// <summary>
        /// Bytes 1028 to 1041. Index 1028 has low byte 4, so its key, 4 XOR 0xAA = 0xAE (174), is
        /// identical to the key of index 4. The key sequence repeats every 256 bytes across the
        /// whole table.
        /// </summary>
        public static string Strings_120() => strings[67] ?? GetString(67, 1028, 14);
        public static string Strings_121() => strings[68] ?? GetString(68, 1042, 17);
        public static string Strings_123() => strings[69] ?? GetString(69, 1059, 15);
        public static string Strings_124() => strings[70] ?? GetString(70, 1074, 15);
        public static string Strings_125() => strings[71] ?? GetString(71, 1089, 14);
        public static string Strings_126() => strings[72] ?? GetString(72, 1103, 22);
        public static string Strings_127() => strings[73] ?? GetString(73, 1125, 17);
        public static string Strings_128() => strings[74] ?? GetString(74, 1142, 11);
        public static string Strings_129() => strings[75] ?? GetString(75, 1153, 9);
        public static string Strings_130() => strings[76] ?? GetString(76, 1162, 9);
        public static string Strings_132() => strings[77] ?? GetString(77, 1171, 17);
        public static string Strings_133() => strings[78] ?? GetString(78, 1188, 16);
        public static string Strings_136() => strings[79] ?? GetString(79, 1204, 10);
        public static string Strings_137() => strings[80] ?? GetString(80, 1214, 11);
        public static string Strings_139() => strings[81] ?? GetString(81, 1225, 13);
        public static string Strings_140() => strings[82] ?? GetString(82, 1238, 9);
        public static string Strings_141() => strings[83] ?? GetString(83, 1247, 10);
        public static string Strings_143() => strings[84] ?? GetString(84, 1257, 8);
        public static string Strings_144() => strings[85] ?? GetString(85, 1265, 10);
        public static string Strings_145() => strings[86] ?? GetString(86, 1275, 8);
        /// <summary>
        /// This run and the next are both 27 bytes long, at 1283 to 1309 and 1310 to 1336. Equal
        /// lengths do not mean equal text, because each byte has its own key and content.
        /// </summary>
        public static string Strings_146() => strings[87] ?? GetString(87, 1283, 27);
        public static string Strings_147() => strings[88] ?? GetString(88, 1310, 27);
        public static string Strings_148() => strings[89] ?? GetString(89, 1337, 12);
        public static string Strings_149() => strings[90] ?? GetString(90, 1349, 14);
        public static string Strings_150() => strings[91] ?? GetString(91, 1363, 23);
        public static string Strings_151() => strings[92] ?? GetString(92, 1386, 24);
        public static string Strings_152() => strings[93] ?? GetString(93, 1410, 21);
        public static string Strings_153() => strings[94] ?? GetString(94, 1431, 16);
        public static string Strings_154() => strings[95] ?? GetString(95, 1447, 7);
        public static string Strings_155() => strings[96] ?? GetString(96, 1454, 10);
        public static string Strings_156() => strings[97] ?? GetString(97, 1464, 14);
        public static string Strings_157() => strings[98] ?? GetString(98, 1478, 15);
        public static string Strings_158() => strings[99] ?? GetString(99, 1493, 16);
        public static string Strings_159() => strings[100] ?? GetString(100, 1509, 17);
        public static string Strings_160() => strings[101] ?? GetString(101, 1526, 19);
        public static string Strings_161() => strings[102] ?? GetString(102, 1545, 20);
        public static string Strings_162() => strings[103] ?? GetString(103, 1565, 9);
        public static string Strings_163() => strings[104] ?? GetString(104, 1574, 13);
        public static string Strings_165() => strings[105] ?? GetString(105, 1587, 11);
        public static string Strings_166() => strings[106] ?? GetString(106, 1598, 14);
        public static string Strings_168() => strings[107] ?? GetString(107, 1612, 26);
        public static string Strings_169() => strings[108] ?? GetString(108, 1638, 11);
        public static string Strings_170() => strings[109] ?? GetString(109, 1649, 9);
        public static string Strings_171() => strings[110] ?? GetString(110, 1658, 8);
        public static string Strings_172() => strings[111] ?? GetString(111, 1666, 13);
        public static string Strings_173() => strings[112] ?? GetString(112, 1679, 15);
        public static string Strings_174() => strings[113] ?? GetString(113, 1694, 20);
        /// <summary>
        /// Bytes 1714 to 1731 feed slot 114. The slot index is the accessor's position in the list,
        /// not a value derived from the offset, so the two must be kept in step by hand when
        /// entries are added.
        /// </summary>
        public static string Strings_175() => strings[114] ?? GetString(114, 1714, 18);
        public static string Strings_176() => strings[115] ?? GetString(115, 1732, 10);
        public static string Strings_177() => strings[116] ?? GetString(116, 1742, 14);
        public static string Strings_178() => strings[117] ?? GetString(117, 1756, 15);
        public static string Strings_179() => strings[118] ?? GetString(118, 1771, 14);
        public static string Strings_180() => strings[119] ?? GetString(119, 1785, 10);
        public static string Strings_181() => strings[120] ?? GetString(120, 1795, 19);
        public static string Strings_183() => strings[121] ?? GetString(121, 1814, 17);
        public static string Strings_185() => strings[122] ?? GetString(122, 1831, 18);
        public static string Strings_186() => strings[123] ?? GetString(123, 1849, 12);
        public static string Strings_187() => strings[124] ?? GetString(124, 1861, 12);
        public static string Strings_190() => strings[125] ?? GetString(125, 1873, 16);
        public static string Strings_191() => strings[126] ?? GetString(126, 1889, 14);
        public static string Strings_194() => strings[127] ?? GetString(127, 1903, 9);
        public static string Strings_196() => strings[128] ?? GetString(128, 1912, 25);
        public static string Strings_197() => strings[129] ?? GetString(129, 1937, 9);
        public static string Strings_198() => strings[130] ?? GetString(130, 1946, 11);
        public static string Strings_200() => strings[131] ?? GetString(131, 1957, 11);
        public static string Strings_201() => strings[132] ?? GetString(132, 1968, 15);
        public static string Strings_202() => strings[133] ?? GetString(133, 1983, 18);
        /// <summary>
        /// Bytes 2001 to 2022. A failure in GetString, such as an out-of-range offset, throws out
        /// of this accessor and leaves slot 134 null. The next call then tries the decode again
        /// instead of returning a cached value.
        /// </summary>
        public static string Strings_203() => strings[134] ?? GetString(134, 2001, 22);
        public static string Strings_204() => strings[135] ?? GetString(135, 2023, 22);
        public static string Strings_206() => strings[136] ?? GetString(136, 2045, 21);
        public static string Strings_207() => strings[137] ?? GetString(137, 2066, 27);
        public static string Strings_208() => strings[138] ?? GetString(138, 2093, 23);
        public static string Strings_212() => strings[139] ?? GetString(139, 2116, 21);
        public static string Strings_213() => strings[140] ?? GetString(140, 2137, 10);
        public static string Strings_214() => strings[141] ?? GetString(141, 2147, 24);
        public static string Strings_215() => strings[142] ?? GetString(142, 2171, 20);
        public static string Strings_217() => strings[143] ?? GetString(143, 2191, 24);
        public static string Strings_218() => strings[144] ?? GetString(144, 2215, 16);
        public static string Strings_221() => strings[145] ?? GetString(145, 2231, 21);
        public static string Strings_222() => strings[146] ?? GetString(146, 2252, 15);
        public static string Strings_223() => strings[147] ?? GetString(147, 2267, 18);
        public static string Strings_224() => strings[148] ?? GetString(148, 2285, 16);
        public static string Strings_226() => strings[149] ?? GetString(149, 2301, 16);
        public static string Strings_228() => strings[150] ?? GetString(150, 2317, 23);
        public static string Strings_229() => strings[151] ?? GetString(151, 2340, 21);
        public static string Strings_230() => strings[152] ?? GetString(152, 2361, 21);
        public static string Strings_233() => strings[153] ?? GetString(153, 2382, 22);
        /// <summary>
        /// Bytes 2404 to 2419. Until this accessor is first called, its run stays only in data and
        /// no string object exists for it.
        /// </summary>
        public static string Strings_234() => strings[154] ?? GetString(154, 2404, 16);
        public static string Strings_235() => strings[155] ?? GetString(155, 2420, 14);
        public static string Strings_237() => strings[156] ?? GetString(156, 2434, 17);
        public static string Strings_238() => strings[157] ?? GetString(157, 2451, 16);
        public static string Strings_239() => strings[158] ?? GetString(158, 2467, 24);
        public static string Strings_240() => strings[159] ?? GetString(159, 2491, 24);
        public static string Strings_242() => strings[160] ?? GetString(160, 2515, 27);
        public static string Strings_243() => strings[161] ?? GetString(161, 2542, 25);
        public static string Strings_245() => strings[162] ?? GetString(162, 2567, 21);
        public static string Strings_246() => strings[163] ?? GetString(163, 2588, 18);
        public static string Strings_247() => strings[164] ?? GetString(164, 2606, 14);
        public static string Strings_250() => strings[165] ?? GetString(165, 2620, 17);
        public static string Strings_251() => strings[166] ?? GetString(166, 2637, 22);
        public static string Strings_252() => strings[167] ?? GetString(167, 2659, 23);
        public static string Strings_253() => strings[168] ?? GetString(168, 2682, 25);
        public static string Strings_255() => strings[169] ?? GetString(169, 2707, 29);
        public static string Strings_256() => strings[170] ?? GetString(170, 2736, 16);
        public static string Strings_258() => strings[171] ?? GetString(171, 2752, 16);
        public static string Strings_259() => strings[172] ?? GetString(172, 2768, 18);
        public static string Strings_260() => strings[173] ?? GetString(173, 2786, 18);
        /// <summary>
        /// Bytes 2804 to 2837, a 34-byte run. 2804 has low byte 0xF4 (2804 minus 2560), and 0xF4
        /// XOR 0xAA is 0x5E (94), the key for its first byte.
        /// </summary>
        public static string Strings_261() => strings[174] ?? GetString(174, 2804, 34);
        public static string Strings_262() => strings[175] ?? GetString(175, 2838, 13);
        public static string Strings_263() => strings[176] ?? GetString(176, 2851, 15);
        public static string Strings_264() => strings[177] ?? GetString(177, 2866, 20);
        public static string Strings_265() => strings[178] ?? GetString(178, 2886, 22);
        public static string Strings_266() => strings[179] ?? GetString(179, 2908, 14);
        public static string Strings_267() => strings[180] ?? GetString(180, 2922, 14);
        public static string Strings_268() => strings[181] ?? GetString(181, 2936, 14);
        public static string Strings_269() => strings[182] ?? GetString(182, 2950, 19);
        public static string Strings_271() => strings[183] ?? GetString(183, 2969, 19);
        public static string Strings_272() => strings[184] ?? GetString(184, 2988, 10);
        public static string Strings_273() => strings[185] ?? GetString(185, 2998, 15);
        public static string Strings_274() => strings[186] ?? GetString(186, 3013, 11);
        public static string Strings_275() => strings[187] ?? GetString(187, 3024, 22);
        public static string Strings_276() => strings[188] ?? GetString(188, 3046, 15);
        public static string Strings_277() => strings[189] ?? GetString(189, 3061, 20);
        public static string Strings_278() => strings[190] ?? GetString(190, 3081, 20);
        public static string Strings_279() => strings[191] ?? GetString(191, 3101, 17);
        public static string Strings_280() => strings[192] ?? GetString(192, 3118, 21);
        public static string Strings_281() => strings[193] ?? GetString(193, 3139, 28);
        /// <summary>
        /// Bytes 3167 to 3197. The cache lives in static fields, so once filled the text is kept
        /// for the life of the process and shared by every caller in the assembly.
        /// </summary>
        public static string Strings_282() => strings[194] ?? GetString(194, 3167, 31);
        public static string Strings_283() => strings[195] ?? GetString(195, 3198, 23);
        public static string Strings_284() => strings[196] ?? GetString(196, 3221, 22);
        public static string Strings_285() => strings[197] ?? GetString(197, 3243, 16);
        public static string Strings_286() => strings[198] ?? GetString(198, 3259, 19);
        public static string Strings_287() => strings[199] ?? GetString(199, 3278, 16);
        public static string Strings_288() => strings[200] ?? GetString(200, 3294, 16);
        public static string Strings_289() => strings[201] ?? GetString(201, 3310, 13);
        public static string Strings_290() => strings[202] ?? GetString(202, 3323, 9);
        public static string Strings_291() => strings[203] ?? GetString(203, 3332, 14);
        public static string Strings_292() => strings[204] ?? GetString(204, 3346, 27);
        public static string Strings_293() => strings[205] ?? GetString(205, 3373, 23);
        public static string Strings_294() => strings[206] ?? GetString(206, 3396, 23);
        public static string Strings_295() => strings[207] ?? GetString(207, 3419, 19);
        public static string Strings_296() => strings[208] ?? GetString(208, 3438, 11);
        public static string Strings_297() => strings[209] ?? GetString(209, 3449, 21);
        public static string Strings_298() => strings[210] ?? GetString(210, 3470, 17);
        public static string Strings_299() => strings[211] ?? GetString(211, 3487, 22);
        public static string Strings_300() => strings[212] ?? GetString(212, 3509, 22);
        public static string Strings_302() => strings[213] ?? GetString(213, 3531, 16);
        /// <summary>
        /// Bytes 3547 to 3567. Reading the cache slot first and only then falling back to GetString
        /// is what lets an externally assigned strings entry override the decoded text for this
        /// accessor.
        /// </summary>
        public static string Strings_303() => strings[214] ?? GetString(214, 3547, 21);
        public static string Strings_304() => strings[215] ?? GetString(215, 3568, 21);
        public static string Strings_305() => strings[216] ?? GetString(216, 3589, 27);
        public static string Strings_306() => strings[217] ?? GetString(217, 3616, 30);
        public static string Strings_307() => strings[218] ?? GetString(218, 3646, 31);
        public static string Strings_308() => strings[219] ?? GetString(219, 3677, 11);
        public static string Strings_309() => strings[220] ?? GetString(220, 3688, 19);
        public static string Strings_310() => strings[221] ?? GetString(221, 3707, 22);
        public static string Strings_311() => strings[222] ?? GetString(222, 3729, 31);
        public static string Strings_312() => strings[223] ?? GetString(223, 3760, 19);
        public static string Strings_313() => strings[224] ?? GetString(224, 3779, 15);
        /// <summary>
        /// Bytes 3794 to 3828. At 35 bytes, this run shares the largest length seen with slot 2.
        /// </summary>
        public static string Strings_314() => strings[225] ?? GetString(225, 3794, 35);
        public static string Strings_315() => strings[226] ?? GetString(226, 3829, 29);
        public static string Strings_316() => strings[227] ?? GetString(227, 3858, 32);
        public static string Strings_317() => strings[228] ?? GetString(228, 3890, 30);
        public static string Strings_318() => strings[229] ?? GetString(229, 3920, 29);
        public static string Strings_319() => strings[230] ?? GetString(230, 3949, 9);
        public static string Strings_320() => strings[231] ?? GetString(231, 3958, 28);
        public static string Strings_321() => strings[232] ?? GetString(232, 3986, 13);
        public static string Strings_322() => strings[233] ?? GetString(233, 3999, 20);
        public static string Strings_323() => strings[234] ?? GetString(234, 4019, 21);
        public static string Strings_324() => strings[235] ?? GetString(235, 4040, 18);
        public static string Strings_325() => strings[236] ?? GetString(236, 4058, 8);
        public static string Strings_326() => strings[237] ?? GetString(237, 4066, 11);
        public static string Strings_327() => strings[238] ?? GetString(238, 4077, 15);
        public static string Strings_328() => strings[239] ?? GetString(239, 4092, 12);
        public static string Strings_329() => strings[240] ?? GetString(240, 4104, 32);
        public static string Strings_330() => strings[241] ?? GetString(241, 4136, 16);
        public static string Strings_331() => strings[242] ?? GetString(242, 4152, 11);
        public static string Strings_332() => strings[243] ?? GetString(243, 4163, 15);
        /// <summary>
        /// Bytes 4198 to 4217, slot 245. Nothing besides GetString and outside writers changes a
        /// slot, so once set the value is stable for all later calls.
        /// </summary>
        public static string Strings_333() => strings[244] ?? GetString(244, 4178, 20);
        public static string Strings_334() => strings[245] ?? GetString(245, 4198, 20);
        public static string Strings_335() => strings[246] ?? GetString(246, 4218, 13);
        public static string Strings_336() => strings[247] ?? GetString(247, 4231, 10);
        public static string Strings_337() => strings[248] ?? GetString(248, 4241, 11);
        public static string Strings_338() => strings[249] ?? GetString(249, 4252, 10);
        public static string Strings_339() => strings[250] ?? GetString(250, 4262, 30);
        public static string Strings_340() => strings[251] ?? GetString(251, 4292, 15);
        public static string Strings_341() => strings[252] ?? GetString(252, 4307, 22);
        public static string Strings_342() => strings[253] ?? GetString(253, 4329, 18);
        public static string Strings_343() => strings[254] ?? GetString(254, 4347, 8);
        public static string Strings_344() => strings[255] ?? GetString(255, 4355, 14);
        public static string Strings_345() => strings[256] ?? GetString(256, 4369, 12);
        public static string Strings_346() => strings[257] ?? GetString(257, 4381, 15);
        public static string Strings_347() => strings[258] ?? GetString(258, 4396, 13);
        public static string Strings_348() => strings[259] ?? GetString(259, 4409, 14);
        public static string Strings_349() => strings[260] ?? GetString(260, 4423, 9);
        public static string Strings_350() => strings[261] ?? GetString(261, 4432, 16);
        public static string Strings_351() => strings[262] ?? GetString(262, 4448, 19);
        public static string Strings_352() => strings[263] ?? GetString(263, 4467, 20);
        /// <summary>
        /// Bytes 4487 to 4508. To add text in the same form, encode it as UTF-8 and append it after
        /// the last run. Then XOR each new byte with its index XOR 0xAA; the constructor's loop
        /// applies the same XOR again, which restores the original bytes.
        /// </summary>
        public static string Strings_353() => strings[264] ?? GetString(264, 4487, 22);
        public static string Strings_354() => strings[265] ?? GetString(265, 4509, 11);
        public static string Strings_355() => strings[266] ?? GetString(266, 4520, 21);
        public static string Strings_356() => strings[267] ?? GetString(267, 4541, 23);
        public static string Strings_357() => strings[268] ?? GetString(268, 4564, 19);
        public static string Strings_358() => strings[269] ?? GetString(269, 4583, 12);
        public static string Strings_359() => strings[270] ?? GetString(270, 4595, 10);
        public static string Strings_361() => strings[271] ?? GetString(271, 4605, 13);
        public static string Strings_362() => strings[272] ?? GetString(272, 4618, 11);
        public static string Strings_363() => strings[273] ?? GetString(273, 4629, 15);
        public static string Strings_364() => strings[274] ?? GetString(274, 4644, 20);
        public static string Strings_365() => strings[275] ?? GetString(275, 4664, 19);
        public static string Strings_366() => strings[276] ?? GetString(276, 4683, 24);
        public static string Strings_367() => strings[277] ?? GetString(277, 4707, 17);
        public static string Strings_368() => strings[278] ?? GetString(278, 4724, 22);
        public static string Strings_369() => strings[279] ?? GetString(279, 4746, 14);
        public static string Strings_370() => strings[280] ?? GetString(280, 4760, 19);
        public static string Strings_371() => strings[281] ?? GetString(281, 4779, 10);
        public static string Strings_372() => strings[282] ?? GetString(282, 4789, 16);
        public static string Strings_373() => strings[283] ?? GetString(283, 4805, 22);
        /// <summary>
        /// Bytes 4827 to 4844 for slot 284. Concurrent first calls here can each run GetString,
        /// which only costs a repeated decode, since both decodes read the same already-decoded
        /// bytes.
        /// </summary>
        public static string Strings_374() => strings[284] ?? GetString(284, 4827, 18);
        public static string Strings_375() => strings[285] ?? GetString(285, 4845, 21);
        public static string Strings_376() => strings[286] ?? GetString(286, 4866, 24);
        public static string Strings_377() => strings[287] ?? GetString(287, 4890, 23);
        public static string Strings_378() => strings[288] ?? GetString(288, 4913, 8);
        public static string Strings_379() => strings[289] ?? GetString(289, 4921, 9);
        public static string Strings_380() => strings[290] ?? GetString(290, 4930, 12);
        public static string Strings_381() => strings[291] ?? GetString(291, 4942, 9);
        public static string Strings_382() => strings[292] ?? GetString(292, 4951, 14);
        public static string Strings_383() => strings[293] ?? GetString(293, 4965, 16);
        public static string Strings_384() => strings[294] ?? GetString(294, 4981, 22);
        public static string Strings_385() => strings[295] ?? GetString(295, 5003, 16);
        public static string Strings_386() => strings[296] ?? GetString(296, 5019, 15);
        public static string Strings_387() => strings[297] ?? GetString(297, 5034, 20);
        public static string Strings_388() => strings[298] ?? GetString(298, 5054, 12);
        public static string Strings_389() => strings[299] ?? GetString(299, 5066, 21);
        public static string Strings_390() => strings[300] ?? GetString(300, 5087, 22);
        public static string Strings_391() => strings[301] ?? GetString(301, 5109, 31);
        /// <summary>
        /// Bytes 5140 to 5171, a 32-byte run ending four bytes before the next offset, 5172, is
        /// reached by the following accessor.
        /// </summary>
        public static string Strings_392() => strings[302] ?? GetString(302, 5140, 32);
        public static string Strings_393() => strings[303] ?? GetString(303, 5172, 10);
        public static string Strings_394() => strings[304] ?? GetString(304, 5182, 12);
        public static string Strings_395() => strings[305] ?? GetString(305, 5194, 15);
        public static string Strings_396() => strings[306] ?? GetString(306, 5209, 18);
        public static string Strings_397() => strings[307] ?? GetString(307, 5227, 16);
        public static string Strings_398() => strings[308] ?? GetString(308, 5243, 21);
        public static string Strings_399() => strings[309] ?? GetString(309, 5264, 17);
        public static string Strings_400() => strings[310] ?? GetString(310, 5281, 17);
        public static string Strings_401() => strings[311] ?? GetString(311, 5298, 15);
        public static string Strings_402() => strings[312] ?? GetString(312, 5313, 17);
        public static string Strings_403() => strings[313] ?? GetString(313, 5330, 20);
        public static string Strings_404() => strings[314] ?? GetString(314, 5350, 15);
        public static string Strings_405() => strings[315] ?? GetString(315, 5365, 10);
        public static string Strings_406() => strings[316] ?? GetString(316, 5375, 15);
        public static string Strings_407() => strings[317] ?? GetString(317, 5390, 11);
        public static string Strings_408() => strings[318] ?? GetString(318, 5401, 7);
        public static string Strings_409() => strings[319] ?? GetString(319, 5408, 13);
        public static string Strings_410() => strings[320] ?? GetString(320, 5421, 14);
        public static string Strings_411() => strings[321] ?? GetString(321, 5435, 13);
        public static string Strings_412() => strings[322] ?? GetString(322, 5448, 14);
        public static string Strings_413() => strings[323] ?? GetString(323, 5462, 13);
        /// <summary>
        /// Bytes 5475 to 5492. The returned string is produced by the UTF-8 decoder, so it can
        /// contain any Unicode text the bytes encode, including non-ASCII characters.
        /// </summary>
        public static string Strings_414() => strings[324] ?? GetString(324, 5475, 18);
        public static string Strings_415() => strings[325] ?? GetString(325, 5493, 12);
        public static string Strings_416() => strings[326] ?? GetString(326, 5505, 14);
        public static string Strings_417() => strings[327] ?? GetString(327, 5519, 17);
        public static string Strings_418() => strings[328] ?? GetString(328, 5536, 19);
        public static string Strings_419() => strings[329] ?? GetString(329, 5555, 10);
        public static string Strings_420() => strings[330] ?? GetString(330, 5565, 27);
        public static string Strings_421() => strings[331] ?? GetString(331, 5592, 17);
        public static string Strings_422() => strings[332] ?? GetString(332, 5609, 11);
        public static string Strings_423() => strings[333] ?? GetString(333, 5620, 9);
        public static string Strings_424() => strings[334] ?? GetString(334, 5629, 8);
        public static string Strings_425() => strings[335] ?? GetString(335, 5637, 10);
        public static string Strings_426() => strings[336] ?? GetString(336, 5647, 9);
        public static string Strings_427() => strings[337] ?? GetString(337, 5656, 17);
        public static string Strings_428() => strings[338] ?? GetString(338, 5673, 20);
        /// <summary>
        /// Bytes 5693 to 5704 for slot 339. The offset here equals the previous accessor's offset
        /// plus its length (5673 + 20), the same back-to-back layout seen at the start of the list.
        /// </summary>
        public static string Strings_429() => strings[339] ?? GetString(339, 5693, 12);
        public static string Strings_430() => strings[340] ?? GetString(340, 5705, 7);
        public static string Strings_431() => strings[341] ?? GetString(341, 5712, 25);
        public static string Strings_432() => strings[342] ?? GetString(342, 5737, 14);
        public static string Strings_433() => strings[343] ?? GetString(343, 5751, 15);
        public static string Strings_434() => strings[344] ?? GetString(344, 5766, 11);
        public static string Strings_435() => strings[345] ?? GetString(345, 5777, 17);
        public static string Strings_436() => strings[346] ?? GetString(346, 5794, 11);
        public static string Strings_437() => strings[347] ?? GetString(347, 5805, 29);
        public static string Strings_438() => strings[348] ?? GetString(348, 5834, 13);
        /// <summary>
        /// A 5-byte run at 5847 to 5851, mapped to slot 349.
        /// </summary>
        public static string Strings_439() => strings[349] ?? GetString(349, 5847, 5);
        public static string Strings_440() => strings[350] ?? GetString(350, 5852, 12);
        public static string Strings_441() => strings[351] ?? GetString(351, 5864, 8);
        public static string Strings_442() => strings[352] ?? GetString(352, 5872, 16);
        public static string Strings_443() => strings[353] ?? GetString(353, 5888, 19);
        public static string Strings_444() => strings[354] ?? GetString(354, 5907, 8);
        /// <summary>
        /// Bytes 5915 to 5934 for slot 355. Only seven slots follow this one before the array's
        /// last index.
        /// </summary>
        public static string Strings_445() => strings[355] ?? GetString(355, 5915, 20);
        public static string Strings_446() => strings[356] ?? GetString(356, 5935, 9);
        public static string Strings_447() => strings[357] ?? GetString(357, 5944, 11);
        public static string Strings_448() => strings[358] ?? GetString(358, 5955, 9);
        public static string Strings_449() => strings[359] ?? GetString(359, 5964, 19);
        /// <summary>
        /// Bytes 5983 to 5989, slot 360. Its end meets the start of slot 361 at 5990.
        /// </summary>
        public static string Strings_450() => strings[360] ?? GetString(360, 5983, 7);
        public static string Strings_451() => strings[361] ?? GetString(361, 5990, 8);
        /// <summary>
        /// The final accessor uses slot 362, the last index of the 363-entry cache, and reads bytes
        /// 5998 to 6004. data must hold at least 6005 bytes or this call throws. Its first byte's
        /// key is 5998's low byte 0x6E XOR 0xAA = 0xC4 (196).
        /// </summary>
        public static string Strings_452() => strings[362] ?? GetString(362, 5998, 7);
        /// <summary>
        /// Runs once per process, before any accessor or GetString executes. The runtime triggers
        /// it on first access to a static member, and the field initializer for strings has already
        /// run by then. It first assigns the masked literal to data and then unmasks it in place,
        /// so accessors must never see data between these two steps.
        /// </summary>
        static ObfuscatedStrings() {
            // The values written here are stored masked. No accessor reads them until the loop
            // below has XORed them, so editing a number here changes the decoded byte at that
            // position by the same bits.
            data = new byte[] { 
155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 
128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 
147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 
133, 155, 184, 187, 166, 184, 184, 190, 188, 162, 
237, 241, 231, 224, 232, 238, 254, 228, 238, 242, 
247, 247, 177, 251, 229, 243, 243, 254, 249, 242, 
201, 231, 230, 250, 140, 130, 132, 140, 193, 153, 
133, 136, 149, 204, 207, 130, 137, 137, 144, 132, 
153, 143, 215, 157, 135, 145, 157, 144, 155, 144, 
175, 129, 132, 152, 146, 156, 166, 174, 231, 191, 
167, 170, 187, 226, 237, 182, 179, 164, 180, 232, 
160, 188, 180, 186, 181, 176, 189, 128, 172, 175, 
189, 181, 185, 189, 179, 248, 162, 188, 79, 92, 7, 
104, 94, 70, 111, 65, 75, 70, 78, 85, 114, 72, 79, 
64, 84, 27, 67, 25, 17, 94, 76, 84, 29, 69, 2, 30, 
89, 69, 83, 84, 100, 98, 114, 104, 122, 102, 99, 99, 
113, 44, 97, 113, 111, 40, 114, 55, 53, 120, 109, 
106, 106, 112, 113, 66, 126, 124, 127, 122, 99, 103, 
103, 58, 11, 27, 1, 70, 24, 93, 67, 14, 23, 16, 20, 
14, 11, 56, 8, 10, 21, 16, 13, 9, 13, 80, 83, 17, 
29, 28, 27, 4, 6, 4, 91, 20, 58, 34, 103, 63, 124, 
96, 40, 34, 33, 54, 45, 36, 40, 51, 55, 106, 59, 43, 
49, 118, 40, 109, 115, 56, 36, 54, 62, 37, 37, 120, 
53, 37, 195, 132, 222, 155, 129, 200, 222, 204, 204, 
215, 211, 142, 199, 215, 205, 138, 204, 137, 151, 
212, 223, 203, 200, 216, 192, 192, 159, 208, 198, 
222, 155, 195, 184, 164, 230, 230, 250, 234, 255, 
162, 227, 243, 233, 174, 240, 181, 171, 230, 245, 
245, 236, 248, 253, 235, 239, 178, 243, 227, 249, 
190, 224, 165, 187, 229, 152, 132, 139, 140, 157, 
156, 137, 158, 205, 130, 144, 136, 201, 145, 214, 
202, 150, 148, 151, 146, 139, 143, 143, 210, 154, 
156, 135, 174, 132, 146, 146, 144, 184, 185, 173, 
173, 172, 186, 191, 164, 172, 166, 179, 178, 153, 
179, 189, 181, 191, 184, 185, 170, 187, 128, 184, 
180, 161, 163, 191, 162, 191, 163, 189, 186, 68, 72, 
65, 93, 71, 85, 73, 67, 81, 75, 73, 81, 121, 84, 80, 
68, 78, 78, 75, 92, 77, 92, 93, 78, 87, 108, 68, 72, 
70, 82, 87, 84, 121, 110, 87, 122, 122, 110, 120, 
120, 113, 96, 111, 116, 104, 115, 118, 124, 105, 120, 
112, 118, 113, 115, 67, 110, 102, 114, 100, 100, 101, 
101, 113, 127, 15, 8, 28, 54, 28, 10, 13, 30, 13, 13, 
19, 12, 7, 21, 13, 17, 27, 23, 39, 10, 10, 30, 8, 8, 
1, 31, 17, 31, 17, 2, 21, 18, 47, 57, 41, 42, 43, 35, 
37, 59, 43, 45, 39, 30, 39, 53, 54, 36, 52, 60, 61, 
52, 59, 49, 40, 49, 55, 52, 49, 61, 9, 39, 38, 58, 
200, 199, 205, 196, 241, 204, 195, 201, 199, 252, 
199, 211, 201, 210, 212, 204, 212, 220, 223, 220, 
208, 219, 217, 207, 193, 214, 212, 196, 213, 214, 
192, 220, 229, 229, 215, 229, 235, 249, 233, 225, 
241, 230, 244, 233, 232, 238, 231, 236, 238, 226, 
245, 240, 242, 246, 232, 252, 224, 234, 207, 226, 
243, 229, 226, 252, 137, 142, 129, 132, 131, 134, 
139, 159, 131, 151, 137, 142, 136, 184, 151, 145, 
155, 143, 141, 138, 155, 146, 140, 145, 157, 138, 
157, 148, 152, 131, 171, 134, 190, 170, 188, 188, 
189, 191, 190, 162, 160, 175, 165, 172, 153, 164, 
171, 161, 191, 171, 170, 182, 188, 176, 178, 178, 
141, 182, 190, 182, 183, 176, 177, 184, 79, 69, 92, 
118, 90, 86, 92, 72, 86, 66, 83, 74, 121, 83, 93, 85, 
95, 94, 78, 92, 80, 75, 99, 73, 75, 67, 85, 85, 89, 
84, 65, 88, 111, 101, 124, 86, 122, 118, 124, 104, 
45, 98, 112, 104, 41, 113, 54, 42, 110, 122, 107, 
114, 109, 48, 125, 109, 123, 60, 102, 35, 57, 98, 
103, 112, 24, 24, 56, 8, 9, 10, 51, 35, 23, 14, 2, 
4, 20, 32, 1, 17, 42, 26, 31, 28, 44, 26, 15, 13, 29, 
29, 3, 20, 60, 4, 27, 27, 102, 107, 24, 40, 41, 42, 
19, 3, 55, 46, 34, 36, 52, 103, 121, 101, 118, 123, 
8, 56, 57, 58, 3, 14, 59, 41, 53, 113, 107, 119, 120, 
117, 254, 196, 220, 200, 194, 240, 226, 216, 207, 
193, 197, 211, 249, 232, 194, 250, 234, 218, 223, 
220, 205, 159, 129, 157, 158, 147, 228, 222, 194, 
214, 216, 234, 216, 238, 235, 230, 252, 235, 255, 
173, 191, 163, 202, 242, 233, 233, 198, 228, 233, 
254, 209, 253, 204, 250, 250, 248, 224, 246, 254, 
242, 243, 221, 231, 250, 132, 190, 155, 140, 156, 
189, 137, 139, 135, 145, 133, 143, 133, 130, 174, 
150, 149, 149, 173, 138, 155, 141, 163, 179, 147, 
158, 149, 209, 203, 215, 183, 154, 191, 185, 188, 
187, 161, 160, 161, 159, 167, 165, 165, 179, 163, 
169, 167, 160, 144, 168, 183, 183, 157, 176, 169, 
175, 166, 161, 191, 190, 187, 136, 154, 180, 71, 78, 
8, 20, 14, 108, 67, 64, 82, 66, 78, 88, 116, 66, 66, 
64, 72, 94, 86, 90, 91, 117, 79, 82, 92, 124, 66, 86, 
87, 89, 93, 79, 107, 127, 97, 102, 96, 80, 66, 108, 
111, 102, 32, 60, 38, 74, 101, 113, 110, 126, 106, 
75, 123, 121, 121, 111, 119, 125, 115, 116, 92, 100, 
123, 123, 39, 10, 28, 29, 11, 29, 76, 80, 66, 79, 64, 
44, 7, 19, 16, 0, 8, 36, 54, 24, 19, 26, 92, 64, 82, 
95, 80, 60, 23, 3, 0, 16, 56, 20, 1, 45, 43, 33, 56, 
36, 36, 42, 35, 32, 50, 46, 43, 43, 5, 21, 45, 52, 
60, 58, 46, 125, 111, 115, 29, 62, 50, 34, 56, 48, 
224, 216, 199, 199, 227, 206, 216, 217, 199, 209, 
255, 244, 211, 206, 192, 133, 135, 155, 148, 153, 
237, 218, 206, 203, 219, 208, 213, 238, 227, 194, 
221, 209, 170, 182, 168, 165, 174, 200, 254, 236, 
236, 247, 223, 212, 243, 238, 224, 165, 167, 187, 
180, 185, 219, 233, 249, 243, 230, 204, 197, 228, 
255, 243, 180, 168, 202, 199, 200, 189, 129, 171, 
131, 178, 183, 150, 137, 133, 198, 218, 196, 201, 
218, 180, 138, 158, 159, 145, 149, 135, 147, 135, 
153, 158, 152, 168, 161, 128, 163, 175, 232, 244, 
238, 227, 236, 142, 173, 173, 180, 160, 165, 179, 
155, 144, 175, 178, 188, 249, 227, 255, 159, 178, 
191, 163, 177, 191, 175, 157, 167, 186, 68, 106, 75, 
93, 71, 89, 73, 13, 31, 3, 12, 1, 104, 70, 73, 64, 26, 
6, 24, 21, 30, 126, 94, 95, 64, 86, 70, 88, 87, 67, 
93, 90, 100, 43, 53, 41, 34, 47, 72, 104, 113, 96, 
114, 104, 118, 115, 109, 106, 116, 59, 37, 57, 50, 
63, 72, 100, 98, 118, 99, 49, 43, 55, 56, 53, 57, 31, 
26, 12, 11, 27, 76, 80, 66, 79, 64, 50, 18, 21, 1, 0, 
14, 36, 74, 89, 67, 95, 80, 93, 49, 26, 4, 8, 86, 74, 
84, 89, 106, 24, 60, 40, 58, 42, 108, 112, 98, 111, 
96, 27, 47, 55, 100, 120, 122, 119, 120, 9, 54, 48, 
50, 56, 114, 110, 112, 125, 118, 17, 53, 45, 138, 
150, 136, 133, 142, 253, 201, 203, 199, 209, 210, 
192, 202, 248, 231, 202, 212, 207, 217, 218, 202, 
224, 236, 213, 221, 221, 213, 145, 139, 151, 152, 
149, 216, 238, 238, 236, 252, 253, 237, 225, 221, 
192, 239, 239, 242, 230, 231, 241, 197, 222, 245, 
248, 247, 243, 188, 160, 178, 191, 176, 198, 243, 
245, 231, 252, 158, 142, 200, 212, 206, 195, 204, 
164, 145, 188, 173, 128, 149, 147, 129, 151, 218, 
198, 216, 213, 222, 186, 132, 137, 151, 129, 158, 
144, 154, 168, 161, 155, 163, 186, 189, 172, 145, 
134, 168, 237, 255, 227, 236, 225, 150, 166, 182, 
160, 180, 175, 135, 150, 172, 184, 189, 179, 187, 
169, 177, 165, 191, 184, 186, 245, 23, 11, 4, 9, 
106, 78, 88, 72, 125, 108, 82, 70, 121, 98, 74, 81, 
95, 73, 93, 93, 30, 2, 28, 121, 93, 80, 69, 92, 83, 
89, 64, 115, 99, 103, 109, 67, 125, 96, 98, 67, 99, 
110, 101, 33, 59, 39, 40, 37, 78, 114, 108, 117, 123, 
63, 33, 61, 62, 51, 93, 120, 123, 114, 75, 65, 19, 
27, 13, 73, 83, 79, 64, 77, 52, 10, 18, 20, 21, 56, 
34, 23, 31, 30, 88, 68, 94, 83, 92, 57, 19, 7, 21, 
46, 53, 5, 17, 20, 62, 46, 104, 116, 110, 99, 108, 9, 
45, 52, 46, 45, 41, 38, 32, 26, 15, 41, 52, 121, 99, 
127, 112, 125, 22, 58, 35, 58, 9, 17, 61, 57, 207, 
244, 251, 192, 212, 202, 140, 144, 130, 143, 128, 
242, 210, 200, 214, 196, 221, 222, 231, 251, 223, 
220, 215, 216, 220, 215, 144, 140, 150, 155, 148, 
225, 243, 251, 237, 169, 179, 175, 160, 173, 210, 
241, 239, 230, 244, 230, 233, 246, 186, 166, 184, 
181, 190, 217, 243, 241, 246, 246, 226, 177, 171, 
183, 184, 181, 162, 146, 152, 140, 156, 131, 133, 
131, 137, 195, 221, 193, 202, 199, 183, 141, 155, 
137, 157, 157, 161, 168, 149, 137, 154, 172, 163, 
155, 169, 180, 152, 156, 175, 165, 188, 233, 243, 
239, 224, 237, 143, 172, 164, 180, 170, 162, 228, 
248, 250, 158, 174, 188, 176, 171, 150, 174, 189, 
189, 132, 184, 162, 187, 177, 245, 23, 11, 4, 9, 98, 
64, 79, 76, 86, 74, 79, 79, 6, 26, 4, 9, 26, 125, 74, 
86, 80, 75, 99, 121, 87, 64, 91, 17, 11, 23, 24, 21, 
72, 121, 103, 104, 106, 108, 109, 126, 118, 92, 69, 
119, 99, 105, 112, 37, 39, 59, 52, 57, 78, 109, 117, 
107, 115, 103, 117, 78, 83, 97, 113, 123, 30, 75, 
85, 73, 66, 79, 47, 2, 23, 17, 20, 65, 91, 71, 72, 
69, 57, 20, 13, 11, 10, 13, 19, 18, 31, 83, 77, 81, 
90, 87, 49, 3, 47, 37, 60, 22, 26, 54, 60, 40, 98, 
126, 96, 109, 102, 6, 48, 49, 63, 53, 60, 60, 59, 
44, 124, 96, 114, 127, 112, 27, 35, 51, 51, 48, 138, 
150, 136, 133, 142, 252, 216, 204, 208, 215, 255, 
229, 199, 211, 193, 241, 211, 214, 221, 153, 131, 
159, 144, 157, 247, 221, 212, 238, 242, 214, 192, 
208, 222, 226, 229, 236, 174, 178, 172, 161, 162, 
194, 236, 237, 217, 195, 229, 252, 197, 222, 238, 
252, 240, 235, 188, 160, 178, 191, 176, 193, 228, 
248, 243, 231, 139, 134, 200, 212, 206, 195, 204, 
160, 131, 151, 148, 132, 148, 148, 196, 216, 218, 
215, 216, 188, 134, 139, 153, 143, 156, 146, 156, 
174, 191, 147, 212, 200, 234, 231, 232, 141, 161, 
172, 185, 160, 167, 173, 180, 178, 230, 250, 228, 
130, 168, 186, 182, 173, 148, 172, 179, 179, 130, 
161, 185, 188, 183, 165, 173, 138, 108, 94, 70, 77, 
71, 65, 75, 114, 113, 76, 85, 83, 69, 66, 4, 24, 26, 
23, 24, 122, 81, 91, 89, 29, 15, 19, 28, 17, 119, 84, 
64, 92, 124, 110, 40, 52, 46, 35, 44, 94, 109, 118, 
114, 98, 99, 39, 57, 37, 86, 116, 119, 114, 107, 111, 
74, 124, 126, 102, 117, 91, 101, 120, 122, 89, 5, 4, 
3, 28, 30, 48, 58, 12, 14, 22, 5, 62, 47, 3, 68, 88, 
90, 87, 88, 53, 17, 16, 23, 8, 2, 44, 38, 16, 26, 2, 
17, 42, 4, 42, 37, 44, 110, 114, 108, 97, 98, 15, 47, 
46, 45, 50, 52, 26, 12, 58, 52, 44, 59, 0, 9, 40, 59, 
55, 112, 108, 118, 123, 116, 25, 197, 196, 195, 220, 
222, 240, 248, 212, 210, 198, 255, 239, 199, 202, 
193, 133, 135, 155, 148, 153, 242, 208, 211, 214, 
199, 195, 239, 229, 207, 199, 209, 234, 222, 234, 
234, 229, 235, 208, 194, 236, 239, 230, 160, 188, 
166, 171, 164, 201, 245, 244, 243, 236, 238, 192, 
200, 228, 226, 246, 207, 210, 227, 228, 224, 250, 
135, 203, 213, 201, 194, 207, 160, 130, 141, 136, 
149, 145, 185, 179, 157, 149, 159, 164, 173, 140, 
151, 155, 220, 192, 210, 190, 145, 133, 130, 146, 
134, 191, 185, 164, 166, 136, 170, 171, 165, 185, 
171, 172, 174, 160, 170, 152, 133, 182, 169, 178, 
171, 173, 191, 177, 191, 184, 242, 238, 240, 253, 
246, 150, 176, 163, 79, 89, 91, 76, 113, 127, 77, 
95, 86, 74, 69, 82, 6, 26, 4, 9, 26, 117, 87, 87, 97, 
126, 88, 75, 87, 65, 67, 84, 105, 103, 85, 71, 126, 
98, 109, 122, 46, 50, 44, 33, 34, 66, 115, 114, 111, 
96, 106, 104, 127, 117, 108, 106, 62, 34, 60, 49, 
50, 82, 99, 98, 121, 116, 125, 116, 30, 14, 12, 54, 
45, 14, 31, 8, 17, 67, 93, 65, 74, 71, 38, 12, 8, 15, 
16, 38, 61, 22, 8, 4, 82, 78, 80, 93, 86, 53, 29, 7, 
62, 35, 23, 10, 33, 58, 34, 57, 48, 58, 96, 124, 102, 
107, 100, 7, 51, 41, 44, 49, 1, 12, 40, 60, 38, 54, 
112, 108, 118, 123, 116, 22, 203, 216, 205, 246, 
224, 218, 193, 207, 199, 209, 128, 156, 134, 139, 
132, 230, 219, 200, 221, 230, 251, 210, 221, 212, 
222, 236, 241, 213, 210, 197, 209, 198, 249, 171, 
181, 169, 162, 175, 207, 236, 241, 230, 223, 209, 
244, 232, 226, 236, 246, 254, 199, 204, 236, 243, 
188, 160, 178, 191, 176, 210, 247, 228, 241, 202, 
174, 130, 155, 153, 129, 156, 133, 153, 139, 140, 
142, 193, 219, 199, 200, 197, 185, 154, 139, 156, 
161, 173, 153, 142, 134, 129, 153, 146, 130, 158, 
155, 155, 185, 235, 245, 233, 226, 239, 143, 172, 
177, 166, 159, 146, 178, 166, 176, 176, 169, 251, 
229, 249, 242, 255, 159, 188, 161, 182, 143, 133, 
175, 167, 177, 245, 23, 11, 4, 9, 109, 78, 89, 94, 
71, 124, 110, 84, 75, 69, 65, 87, 26, 6, 24, 21, 30, 
124, 85, 73, 91, 73, 85, 95, 69, 95, 93, 69, 42, 54, 
40, 37, 46, 76, 101, 121, 107, 121, 101, 111, 117, 
111, 109, 117, 69, 88, 119, 108, 112, 107, 110, 100, 
50, 46, 48, 61, 54, 84, 120, 124, 15, 5, 28, 54, 47, 
11, 8, 31, 7, 16, 19, 62, 46, 8, 9, 0, 90, 70, 88, 85, 
94, 60, 16, 20, 23, 29, 4, 46, 55, 19, 16, 7, 47, 56, 
59, 22, 3, 46, 37, 33, 43, 45, 39, 97, 123, 103, 104, 
101, 25, 55, 49, 60, 48, 43, 3, 24, 63, 50, 57, 61, 
9, 22, 48, 49, 216, 206, 219, 218, 142, 146, 140, 
129, 130, 224, 204, 200, 195, 201, 208, 250, 252, 
206, 212, 213, 225, 241, 221, 208, 215, 147, 141, 
145, 154, 151, 247, 217, 227, 238, 230, 253, 209, 
200, 233, 227, 230, 230, 242, 161, 187, 167, 168, 
165, 217, 247, 241, 252, 240, 235, 195, 212, 246, 
179, 173, 177, 186, 183, 215, 249, 133, 152, 141, 
182, 188, 138, 141, 158, 141, 141, 192, 220, 198, 
203, 196, 166, 149, 142, 150, 141, 140, 134, 163, 
178, 148, 172, 191, 131, 159, 144, 157, 155, 234, 
246, 232, 229, 238, 140, 163, 184, 172, 183, 178, 
184, 153, 136, 162, 154, 158, 178, 171, 169, 171, 
171, 185, 253, 239, 243, 252, 241, 149, 184, 161, 
187, 94, 89, 81, 118, 97, 73, 115, 127, 71, 80, 73, 
69, 67, 73, 71, 64, 26, 6, 24, 21, 30, 124, 73, 79, 
64, 86, 94, 69, 105, 123, 93, 67, 99, 101, 111, 86, 
93, 102, 120, 120, 99, 119, 105, 110, 104, 39, 57, 
37, 54, 59, 92, 120, 106, 122, 67, 94, 126, 124, 99, 
116, 114, 55, 41, 53, 70, 75, 44, 8, 26, 10, 51, 34, 
18, 6, 14, 4, 2, 71, 89, 69, 86, 91, 60, 24, 10, 26, 
35, 47, 23, 25, 21, 18, 2, 18, 16, 85, 119, 107, 100, 
105, 10, 46, 56, 40, 29, 12, 38, 30, 4, 46, 54, 49, 
50, 123, 101, 121, 114, 127, 24, 60, 38, 54, 15, 30, 
48, 8, 21, 37, 218, 196, 193, 199, 218, 194, 201, 
195, 214, 252, 242, 196, 210, 194, 202, 209, 211, 
212, 214, 153, 131, 159, 144, 157, 246, 218, 195, 
208, 212, 219, 209, 209, 170, 182, 168, 165, 174, 
203, 227, 239, 221, 208, 244, 224, 242, 242, 247, 
165, 167, 187, 180, 185, 218, 237, 245, 235, 247, 
225, 227, 206, 218, 254, 247, 240, 132, 152, 141, 
201, 211, 207, 192, 205, 167, 142, 144, 141, 137, 
158, 137, 128, 148, 143, 167, 170, 138, 158, 136, 
136, 129, 211, 205, 209, 218, 215, 177, 129, 162, 
165, 161, 170, 167, 187, 181, 237, 255, 227, 236, 
225, 131, 190, 161, 154, 153, 180, 180, 182, 172, 
255, 225, 253, 254, 243, 150, 176, 174, 136, 132, 
189, 69, 69, 77, 9, 19, 15, 0, 13, 100, 66, 88, 126, 
118, 79, 75, 75, 95, 100, 118, 86, 74, 90, 28, 0, 18, 
31, 16, 119, 87, 79, 107, 101, 98, 100, 102, 108, 81, 
92, 109, 107, 103, 35, 61, 33, 42, 39, 66, 108, 104, 
104, 108, 57, 35, 63, 48, 61, 90, 114, 121, 99, 73, 
84, 123, 121, 5, 25, 72, 84, 78, 67, 76, 37, 7, 10, 
7, 9, 18, 71, 89, 69, 86, 91, 48, 16, 25, 23, 25, 14, 
6, 44, 53, 21, 3, 20, 21, 1, 35, 36, 38, 105, 115, 
111, 96, 109, 10, 44, 45, 36, 25, 23, 44, 42, 52, 62, 
120, 100, 126, 115, 124, 21, 61, 62, 53, 14, 6, 63, 
59, 59, 207, 244, 230, 198, 218, 202, 140, 144, 130, 
143, 128, 233, 201, 202, 193, 250, 234, 211, 215, 
215, 219, 224, 239, 220, 212, 214, 144, 140, 150, 
155, 148, 253, 229, 252, 215, 219, 235, 233, 233, 
255, 240, 230, 228, 161, 187, 167, 168, 165, 210, 
238, 252, 198, 223, 242, 245, 194, 209, 242, 228, 
244, 241, 248, 230, 236, 202, 214, 200, 197, 206, 
167, 153, 137, 189, 166, 142, 149, 143, 147, 157, 
186, 170, 148, 142, 156, 140, 139, 133, 162, 176, 
146, 158, 149, 214, 202, 212, 217, 234, 131, 189, 
173, 145, 156, 184, 172, 182, 166, 183, 168, 162, 
162, 155, 149, 181, 173, 189, 171, 170, 166, 131, 
159, 179, 189, 180, 241, 235, 247, 248, 245, 99, 70, 
69, 64, 73, 93, 77, 89, 75, 76, 78, 126, 117, 83, 69, 
81, 79, 72, 24, 4, 30, 19, 28, 116, 92, 80, 95, 92, 
83, 104, 119, 93, 107, 101, 111, 108, 90, 118, 124, 
104, 34, 62, 32, 45, 38, 78, 106, 113, 123, 112, 125, 
70, 90, 126, 104, 120, 50, 46, 48, 61, 54, 94, 122, 
97, 11, 0, 13, 54, 62, 29, 3, 10, 16, 2, 13, 65, 91, 
71, 72, 69, 51, 21, 12, 24, 21, 26, 35, 41, 11, 3, 
21, 81, 75, 87, 88, 85, 3, 37, 60, 40, 37, 42, 19, 24, 
49, 38, 50, 97, 123, 103, 104, 101, 22, 58, 54, 62, 
43, 62, 59, 56, 114, 110, 112, 125, 118, 27, 53, 38, 
222, 139, 149, 137, 130, 143, 224, 200, 195, 199, 
255, 226, 199, 212, 193, 133, 135, 155, 148, 153, 
242, 218, 219, 220, 222, 236, 224, 195, 217, 213, 
216, 208, 231, 212, 203, 232, 250, 234, 235, 226, 
240, 250, 160, 188, 166, 171, 164, 201, 255, 252, 
249, 245, 193, 207, 238, 242, 240, 255, 245, 252, 
201, 212, 251, 241, 143, 203, 213, 201, 194, 207, 
160, 136, 148, 134, 140, 190, 169, 129, 187, 160, 
130, 139, 157, 139, 138, 150, 143, 152, 210, 206, 
208, 221, 214, 186, 149, 135, 163, 191, 169, 165, 
145, 156, 184, 172, 182, 182, 179, 225, 251, 231, 
232, 229, 151, 178, 188, 189, 178, 186, 252, 224, 
242, 255, 240, 156, 191, 187, 189, 161, 75, 89, 81, 
118, 125, 74, 94, 91, 75, 64, 69, 1, 27, 7, 8, 5, 
119, 84, 90, 80, 82, 90, 99, 109, 90, 92, 94, 84, 22, 
10, 20, 25, 42, 70, 103, 107, 103, 99, 105, 82, 82, 
107, 111, 111, 99, 88, 74, 106, 110, 126, 56, 36, 62, 
51, 60, 80, 125, 113, 121, 125, 115, 72, 68, 125, 5, 
5, 13, 54, 61, 14, 10, 8, 66, 94, 64, 77, 70, 40, 16, 
13, 31, 9, 39, 41, 22, 16, 18, 24, 82, 78, 80, 93, 86, 
56, 0, 29, 47, 57, 23, 25, 38, 32, 34, 40, 29, 13, 47, 
53, 35, 103, 121, 101, 118, 123, 23, 45, 54, 58, 46, 
2, 2, 59, 63, 63, 51, 8, 7, 52, 204, 206, 136, 148, 
142, 131, 140, 253, 208, 198, 198, 196, 212, 213, 
193, 193, 229, 235, 208, 214, 208, 218, 227, 243, 
199, 222, 210, 212, 196, 151, 137, 149, 166, 171, 
216, 251, 235, 233, 233, 255, 240, 230, 228, 222, 
213, 247, 235, 238, 255, 245, 199, 213, 255, 241, 
251, 232, 243, 244, 245, 177, 171, 183, 184, 181, 
186, 153, 141, 143, 139, 157, 158, 136, 134, 188, 
183, 147, 143, 147, 144, 128, 148, 164, 180, 152, 
144, 152, 137, 156, 149, 150, 208, 204, 214, 219, 
212, 165, 184, 174, 174, 160, 182, 239, 241, 237, 
238, 227, 144, 179, 163, 180, 167, 183, 191, 190, 
182, 134, 154, 190, 168, 184, 242, 238, 240, 253, 
246, 135, 166, 176, 89, 72, 90, 76, 75, 65, 115, 125, 
80, 76, 71, 83, 71, 74, 4, 24, 26, 23, 24, 105, 76, 
90, 79, 94, 64, 86, 85, 95, 105, 100, 87, 71, 111, 
110, 102, 96, 96, 104, 83, 94, 118, 98, 116, 116, 
117, 39, 57, 37, 54, 59, 72, 107, 123, 108, 127, 111, 
119, 118, 126, 78, 67, 100, 113, 103, 74, 86, 72, 
69, 78, 63, 30, 4, 13, 17, 9, 21, 15, 2, 23, 69, 71, 
91, 84, 89, 46, 13, 19, 34, 48, 28, 30, 30, 41, 54, 
4, 5, 56, 36, 56, 59, 39, 46, 56, 40, 29, 21, 47, 45, 
51, 41, 48, 32, 63, 41, 120, 100, 126, 115, 124, 13, 
32, 60, 15, 19, 57, 57, 59, 10, 239, 197, 207, 200, 
201, 202, 193, 200, 204, 215, 255, 245, 223, 215, 
193, 133, 135, 155, 148, 153, 238, 205, 211, 226, 
240, 220, 222, 222, 233, 248, 196, 197, 229, 249, 
252, 252, 224, 230, 248, 244, 221, 208, 244, 224, 
242, 242, 247, 165, 167, 187, 180, 185, 206, 237, 
243, 194, 208, 252, 254, 254, 201, 196, 255, 252, 
134, 135, 155, 182, 170, 138, 154, 136, 142, 140, 
144, 132, 130, 199, 217, 197, 214, 219, 168, 139, 
145, 160, 190, 146, 156, 156, 175, 165, 159, 154, 
145, 170, 137, 164, 165, 164, 167, 187, 161, 168, 
172, 183, 224, 252, 230, 235, 228, 151, 187, 184, 
189, 249, 227, 255, 240, 253, 128, 182, 182, 180, 
164, 165, 189, 187, 77, 116, 103, 91, 73, 78, 66, 
68, 88, 66, 84, 72, 73, 73, 87, 5, 7, 27, 20, 25, 108, 
90, 86, 88, 81, 71, 85, 85, 22, 10, 20, 25, 42, 89, 
109, 99, 107, 108, 120, 104, 102, 92, 82, 100, 103, 
116, 107, 107, 58, 38, 56, 53, 62, 77, 121, 119, 119, 
112, 100, 120, 121, 121, 75, 71, 15, 10, 27, 6, 0, 
79, 81, 77, 78, 67, 51, 2, 14, 8, 11, 9, 37, 40, 12, 
24, 10, 10, 15, 93, 79, 83, 92, 81, 37, 4, 26, 85, 
119, 107, 100, 105, 29, 58, 42, 43, 43, 59, 96, 124, 
102, 107, 100, 17, 40, 50, 57, 53, 1, 27, 61, 41, 55, 
115, 109, 113, 122, 119, 2, 48, 222, 206, 218, 200, 
192, 143, 145, 141, 142, 131, 246, 200, 197, 211, 
205, 200, 229, 244, 222, 230, 250, 208, 209, 216, 
193, 199, 217, 210, 233, 225, 221, 218, 230, 238, 
230, 234, 235, 175, 177, 173, 174, 163, 214, 232, 
245, 230, 219, 203, 239, 246, 250, 252, 236, 191, 
161, 189, 190, 179, 199, 244, 255, 240, 252, 225, 
202, 214, 200, 197, 206, 184, 131, 159, 137, 188, 
176, 137, 137, 137, 129, 197, 199, 219, 212, 217, 
169, 144, 142, 150, 173, 163, 152, 158, 152, 146, 
171, 187, 165, 191, 173, 233, 243, 239, 224, 237, 
149, 172, 178, 170, 153, 151, 172, 170, 180, 190, 
135, 138, 191, 185, 185, 253, 239, 243, 252, 241, 
149, 184, 186, 161, 75, 72, 92, 90, 14, 18, 12, 1, 2, 
109, 79, 85, 67, 84, 4, 24, 26, 23, 24, 124, 72, 90, 
82, 73, 65, 19, 13, 17, 26, 23, 96, 84, 121, 96, 123, 
41, 51, 47, 65, 108, 118, 119, 101, 115, 86, 102, 
118, 113, 115, 120, 113, 105, 127, 107, 117, 115, 
117, 80, 127, 127, 98, 118, 119, 97, 32, 24, 7, 7, 
45, 0, 2, 25, 3, 0, 20, 62, 51, 18, 13, 1, 90, 70, 
88, 85, 94, 60, 29, 14, 23, 44, 51, 30, 24, 3, 21, 
22, 62, 20, 28, 48, 62, 42, 108, 112, 98, 2, 36, 37, 
47, 51, 45, 42, 52, 58, 52, 23, 63, 50, 57, 23, 33, 
60, 62, 23, 63, 37, 39, 33, 138, 150, 136, 232, 221, 
220, 197, 202, 204, 206, 197, 207, 210, 237, 215, 
202, 212, 246, 217, 205, 202, 218, 206, 226, 251, 
215, 144, 140, 150, 155, 148, 230, 254, 234, 250, 
253, 209, 203, 237, 249, 231, 163, 189, 161, 170, 
167, 192, 228, 238, 254, 215, 247, 242, 230, 188, 
160, 178, 191, 176, 210, 249, 249, 242, 252, 152, 
134, 141, 141, 206, 210, 204, 193, 194, 182, 147, 
132, 148, 199, 217, 197, 214, 219, 185, 138, 141, 
150, 155, 147, 151, 151, 175, 179, 143, 215, 201, 
213, 132, 164, 166, 136, 170, 185, 169, 191, 177, 
166, 144, 160, 180, 179, 189, 143, 169, 180, 182, 
245, 254, 158, 172, 173, 160, 188, 168, 184, 187, 
182, 160, 176, 117, 111, 71, 107, 14, 18, 12, 1, 2, 
113, 69, 77, 71, 83, 77, 74, 84, 72, 80, 80, 78, 96, 
104, 68, 66, 86, 16, 12, 22, 27, 20, 114, 111, 101, 
108, 108, 124, 47, 49, 45, 46, 35, 67, 110, 115, 105, 
112, 119, 99, 68, 87, 127, 65, 93, 117, 111, 102, 
123, 48, 44, 54, 59, 52, 86, 3, 31, 1, 19, 11, 1, 31, 
5, 11, 19, 63, 50, 18, 6, 16, 16, 9, 91, 69, 89, 82, 
95, 47, 9, 0, 22, 21, 5, 41, 54, 16, 17, 56, 46, 59, 
58, 110, 114, 108, 97, 98, 2, 48, 53, 25, 9, 49, 40, 
122, 102, 120, 117, 126, 30, 56, 57, 32, 97, 112, 
108, 118, 123, 116, 15, 195, 219, 247, 234, 193, 
203, 201, 141, 159, 131, 140, 129, 229, 200, 209, 
203, 206, 194, 152, 132, 158, 147, 156, 237, 218, 
220, 222, 212, 233, 255, 219, 216, 239, 171, 181, 
169, 162, 175, 220, 229, 237, 237, 229, 222, 206, 
232, 233, 224, 197, 213, 247, 237, 251, 191, 161, 
189, 190, 179, 192, 249, 249, 249, 241, 202, 168, 
158, 155, 128, 128, 138, 159, 158, 194, 222, 192, 
205, 198, 183, 140, 138, 148, 158, 167, 187, 139, 
140, 149, 147, 151, 128, 131, 174, 184, 152, 128, 
144, 234, 246, 232, 229, 238, 159, 164, 162, 172, 
166, 159, 140, 169, 165, 173, 169, 191, 251, 229, 
249, 242, 255, 140, 181, 189, 189, 181, 142, 155, 
184, 182, 188, 70, 78, 119, 103, 65, 91, 73, 13, 31, 
3, 12, 1, 118, 79, 75, 75, 95, 100, 126, 88, 70, 31, 
1, 29, 30, 19, 96, 89, 89, 89, 81, 106, 76, 106, 112, 
86, 64, 96, 120, 104, 34, 62, 32, 45, 38, 66, 105, 
100, 115, 119, 56, 36, 62, 94, 120, 107, 119, 97, 
99, 116, 70, 118, 102, 97, 19, 33, 27, 6, 0, 67, 76, 
34, 16, 4, 1, 15, 15, 29, 5, 17, 19, 20, 22, 38, 48, 
30, 17, 24, 82, 78, 80, 93, 86, 53, 1, 6, 35, 37, 45, 
58, 61, 16, 24, 52, 50, 38, 96, 124, 102, 107, 100, 
22, 46, 41, 61, 60, 42, 0, 29, 57, 54, 33, 53, 34, 
37, 8, 102, 117, 151, 139, 132, 137, 239, 203, 218, 
200, 208, 208, 197, 254, 246, 198, 214, 209, 195, 
228, 249, 213, 219, 205, 200, 157, 143, 147, 156, 
145, 247, 211, 194, 208, 248, 248, 237, 214, 222, 
238, 254, 249, 251, 220, 206, 238, 242, 226, 164, 
184, 186, 213, 247, 237, 251, 213, 239, 242, 252, 
222, 255, 245, 227, 251, 241, 181, 215, 203, 196, 
201, 189, 154, 142, 135, 135, 128, 148, 193, 219, 
199, 200, 197, 184, 148, 156, 128, 222, 194, 220, 
209, 210, 189, 159, 133, 147, 168, 160, 140, 186, 
174, 232, 244, 238, 227, 236, 137, 163, 183, 165, 
158, 150, 168, 183, 177, 191, 191, 248, 228, 254, 
243, 252, 153, 179, 167, 181, 142, 130, 190, 185, 
176, 117, 104, 90, 76, 79, 91, 73, 73, 2, 30, 0, 13, 
6, 107, 69, 86, 78, 100, 109, 73, 90, 94, 72, 88, 18, 
14, 16, 29, 22, 116, 70, 80, 107, 127, 109, 109, 81, 
77, 117, 45, 63, 35, 44, 33, 74, 102, 119, 113, 69, 
78, 104, 125, 127, 107, 121, 121, 77, 81, 105, 49, 
43, 55, 56, 53, 35, 24, 55, 33, 26, 2, 0, 77, 95, 67, 
76, 65, 40, 8, 16, 0, 37, 44, 25, 10, 33, 58, 17, 28, 
27, 31, 21, 21, 86, 74, 84, 89, 106, 5, 39, 61, 43, 
16, 27, 44, 49, 28, 13, 36, 53, 52, 37, 34, 63, 63, 
120, 100, 126, 115, 124, 19, 61, 39, 53, 14, 30, 54, 
39, 10, 238, 196, 203, 220, 195, 202, 194, 217, 253, 
226, 212, 213, 199, 196, 204, 192, 222, 155, 133, 
153, 146, 159, 239, 212, 223, 195, 220, 212, 252, 
194, 199, 193, 227, 232, 237, 214, 205, 227, 229, 
232, 236, 247, 223, 213, 233, 193, 246, 234, 247, 
187, 165, 185, 206, 250, 238, 238, 253, 253, 218, 
226, 249, 249, 193, 230, 143, 153, 183, 188, 155, 
134, 136, 205, 223, 195, 204, 193, 181, 134, 136, 
144, 142, 154, 140, 144, 145, 145, 220, 192, 210, 
223, 208, 181, 153, 153, 149, 129, 163, 164, 166, 
150, 128, 174, 161, 168, 226, 254, 224, 237, 230, 
151, 172, 170, 180, 190, 135, 150, 170, 183, 185, 
175, 242, 238, 240, 253, 246, 135, 188, 186, 68, 
78, 119, 102, 90, 71, 73, 95, 125, 109, 79, 85, 67, 
7, 25, 5, 22, 27, 111, 86, 76, 84, 99, 124, 86, 87, 66, 
84, 69, 68, 20, 8, 42, 39, 40, 72, 106, 107, 126, 104, 
113, 112, 95, 86, 105, 117, 111, 37, 39, 59, 52, 57, 
92, 126, 110, 66, 92, 102, 125, 115, 115, 101, 52, 
40, 74, 71, 72, 45, 15, 27, 9, 50, 33, 17, 5, 0, 18, 
2, 0, 69, 71, 91, 40, 11, 27, 12, 25, 9, 54, 22, 22, 
24, 24, 30, 0, 28, 37, 37, 2, 58, 33, 33, 96, 109, 
22, 34, 34, 45, 35, 24, 10, 36, 55, 62, 120, 100, 
126, 15, 46, 56, 33, 54, 36, 27, 37, 56, 58, 121, 
138, 231, 193, 218, 218, 240, 227, 223, 198, 198, 
210, 129, 155, 135, 244, 215, 213, 216, 221, 202, 
205, 245, 207, 210, 220, 231, 201, 193, 211, 151, 
137, 149, 222, 234, 251, 226, 203, 225, 248, 255, 
251, 201, 243, 238, 232, 171, 164, 201, 243, 232, 
236, 198, 218, 254, 232, 248, 178, 174, 176, 189, 
182, 211, 225, 240, 181, 175, 137, 157, 139, 207, 
209, 205, 206, 195, 180, 128, 149, 140, 187, 177, 
131, 139, 157, 217, 195, 223, 208, 221, 182, 150, 
145, 149, 154, 158, 154, 144, 234, 246, 232, 229, 
238, 139, 169, 172, 166, 175, 169, 175, 163, 152, 
144, 188, 170, 190, 248, 228, 254, 243, 252, 141, 
160, 186, 166, 176, 162, 178, 244, 232, 10, 7, 8, 
106, 65, 66, 92, 65, 71, 87, 69, 69, 6, 26, 4, 9, 26, 
120, 87, 84, 78, 83, 89, 73, 87, 87, 111, 115, 79, 
23, 9, 21, 38, 43, 75, 102, 99, 127, 96, 104, 118, 
102, 100, 94, 66, 102, 112, 96, 58, 38, 56, 53, 62, 
74, 111, 120, 96, 96, 48, 44, 54, 59, 52, 70, 30, 10, 
28, 28, 26, 10, 51, 34, 4, 60, 44, 8, 11, 14, 16, 4, 
14, 18, 23, 23, 13, 95, 65, 93, 94, 83, 51, 3, 19, 
22, 0, 16, 46, 20, 12, 40, 58, 42, 108, 112, 98, 2, 
36, 37, 52, 34, 55, 54, 16, 40, 55, 55, 13, 43, 46, 
56, 55, 39, 112, 108, 118, 2, 39, 48, 216, 225, 219, 
198, 192, 131, 140, 225, 205, 196, 201, 207, 134, 
154, 132, 137, 154, 233, 215, 213, 219, 159, 129, 
157, 158, 147, 241, 213, 210, 197, 209, 198, 249, 
212, 192, 230, 227, 234, 172, 176, 162, 175, 160, 
192, 226, 227, 246, 224, 233, 232, 199, 212, 255, 
246, 240, 244, 252, 244, 176, 172, 182, 194, 231, 
240, 152, 167, 135, 136, 138, 165, 159, 130, 140, 
183, 133, 128, 139, 199, 217, 197, 185, 142, 139, 
141, 145, 146, 186, 148, 151, 159, 148, 181, 147, 
145, 157, 155, 163, 191, 161, 166, 160, 133, 191, 
162, 172, 239, 224, 136, 181, 131, 161, 163, 187, 
174, 180, 173, 254, 226, 252, 241, 242, 154, 163, 
131, 179, 166, 161, 188, 88, 78, 76, 9, 19, 15, 0, 
13, 101, 81, 79, 84, 86, 84, 4, 24, 26, 23, 24, 105, 
76, 94, 95, 73, 91, 80, 85, 110, 127, 83, 71, 21, 55, 
43, 36, 41, 65, 127, 120, 100, 109, 109, 32, 60, 38, 
68, 113, 118, 110, 116, 117, 95, 119, 122, 112, 121, 
86, 118, 118, 120, 120, 126, 96, 124, 5, 5, 36, 6, 
15, 11, 38, 30, 13, 13, 76, 65, 50, 2, 9, 21, 22, 26, 
12, 28, 94, 66, 92, 46, 26, 18, 2, 21, 90, 87, 53, 5, 
35, 3, 39, 58, 58, 111, 113, 109, 42, 55, 52, 49, 53, 
125, 107, 106, 116, 55, 61, 62, 63, 51, 47, 56, 32, 
37, 53, 35, 120, 56, 38, 50, 232, 202, 219, 192, 205, 
238, 220, 196, 225, 207, 201, 196, 200, 211, 240, 
202, 209, 222, 214, 239, 223, 211, 201, 216, 146, 
142, 144, 243, 211, 214, 198, 208, 248, 202, 248, 
224, 205, 227, 229, 232, 236, 247, 212, 238, 237, 
226, 234, 213, 251, 252, 253, 198, 205, 246, 230, 
248, 226, 242, 247, 244, 201, 249, 225, 248, 136, 
142, 154, 153, 143, 136, 137, 178, 145, 138, 154, 
132, 182, 134, 131, 128, 171, 142, 157, 139, 135, 
175, 157, 143, 147, 158, 149, 133, 147, 133, 135, 
177, 171, 191, 169, 233, 243, 239, 153, 184, 171, 
167, 130, 160, 181, 162, 145, 176, 179, 191, 248, 
228, 254 };
            // Visits each byte of data once, in place. No copy is made, so after this loop the
            // literal's masked values are no longer held anywhere in the class.
            for (int i = 0; i < data.Length; ++i) {
                // The int expression data[i] ^ i ^ 0xAA is cast to byte, which keeps its low eight
                // bits. The effective key is therefore (i & 0xFF) ^ 0xAA; at i = 3 that is 0xA9
                // (169), and at i = 300 it is 44 ^ 0xAA = 0x86 (134). XOR undoes itself, so
                // applying this line a second time would bring back the masked values.
                data[i] = (byte)(data[i] ^ i ^ 0xaa);
            }

        }
    }
}
