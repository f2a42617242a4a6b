/*
 * Serves 374 text entries from one shared UTF-8 byte buffer. Each entry is decoded only the first
 * time it is asked for, and the result is kept in a parallel array of strings. Each
 * GetStringEntryN getter reads its slot in Cache. If the slot is still null, the getter calls
 * DecodeString with the slot index and the entry's byte offset and byte length. DecodeString turns
 * those bytes into a string, stores it in the slot and returns it. The entries lie back to back in
 * EncodedData from offset 0 up to offset 8084, so the buffer must hold at least 8084 bytes and
 * Cache at least 374 slots, and both fields must be assigned before the first getter runs.
 */
using System.Text;
using System.Runtime.InteropServices;
namespace StringTables {
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class
	StringTable {
		/// <summary>
		/// Holds the UTF-8 bytes of every entry packed end to end, with no separators or
		/// terminators. An entry's boundaries exist only as the offset and length pairs written
		/// into the getters. The last getter reads bytes 8074 through 8083, so a shorter array
		/// makes that call throw ArgumentOutOfRangeException from Encoding.GetString, and a null
		/// array makes any first-time decode throw ArgumentNullException. Changing the byte length
		/// of one entry shifts the offsets of every entry after it, so all later getters would need
		/// new offsets.
		/// </summary>
		static internal byte[] EncodedData;
		/// <summary>
		/// Per-entry memo of decoded strings, indexed by the number in each getter's name; a null
		/// slot means the entry has not been decoded yet. The highest index used is 373, so the
		/// array needs a length of at least 374. If the field itself is null, every getter fails
		/// with NullReferenceException on its first read. Slots are filled only by DecodeString and
		/// are never cleared here, so once a slot is set its getter keeps returning that same
		/// instance.
		/// </summary>
		static internal string[] Cache;
		/// <summary>
		/// Decodes length bytes of EncodedData starting at offset, stores the string in
		/// Cache[index] and returns it. The assignment expression yields the stored value, so the
		/// caller gets exactly the cached instance. Length counts bytes, not characters: a range
		/// holding multi-byte UTF-8 sequences yields fewer chars than length. Encoding.UTF8
		/// substitutes replacement characters for invalid bytes instead of throwing. There is no
		/// locking: two threads that both find a slot null both decode, both store equal strings,
		/// and the later write wins.
		/// </summary>
		static string DecodeString (int index, int offset, int length) { string value =
				Encoding.UTF8.GetString (EncodedData, offset, length); return Cache[index] = value; }
		/// <summary>
		/// On the first call Cache[0] is null, so ?? falls through to DecodeString(0, 0, 26), which
		/// reads bytes 0 to 25 and fills slot 0. Later calls return that string without touching
		/// EncodedData. Entry 0 opens the packed run at offset 0.
		/// </summary>
		public static string GetStringEntry0 () { return Cache[0] ?? DecodeString (0, 0, 26); }
		/// <summary>
		/// Offset 26 is exactly where entry 0's 26 bytes end (0 + 26 = 26). Every later getter's
		/// offset is likewise the previous offset plus the previous length, with no gaps or
		/// overlaps.
		/// </summary>
		public static string GetStringEntry1 () { return Cache[1] ?? DecodeString (1, 26, 13); }
		public static string GetStringEntry2 () { return Cache[2] ?? DecodeString (2, 39, 9); }
		public static string GetStringEntry3 () { return Cache[3] ?? DecodeString (3, 48, 22); }
		public static string GetStringEntry4 () { return Cache[4] ?? DecodeString (4, 70, 3); }
		/// <summary>
		/// Shortest entry in the table: two bytes at offsets 73 and 74, so entry 6 starts at 75.
		/// Those two bytes may decode to one character or two, depending on whether they form a
		/// single UTF-8 sequence.
		/// </summary>
		public static string GetStringEntry5 () { return Cache[5] ?? DecodeString (5, 73, 2); }
		public static string GetStringEntry6 () { return Cache[6] ?? DecodeString (6, 75, 15); }
		public static string GetStringEntry7 () { return Cache[7] ?? DecodeString (7, 90, 25); }
		/// <summary>
		/// Entry 8 spans 42 bytes, offsets 115 to 156. The next getter's offset of 157 shows there
		/// is no gap between entries.
		/// </summary>
		public static string GetStringEntry8 () { return Cache[8] ?? DecodeString (8, 115, 42); }
		public static string GetStringEntry9 () { return Cache[9] ?? DecodeString (9, 157, 38); }
		/// <summary>
		/// The first argument must match the Cache index read on the left of ??. If they differed,
		/// the decoded string would land in another slot, this slot would stay null, and this
		/// getter would decode again on every call.
		/// </summary>
		public static string GetStringEntry10 () { return Cache[10] ?? DecodeString (10, 195, 33); }
		public static string GetStringEntry11 () { return Cache[11] ?? DecodeString (11, 228, 19); }
		public static string GetStringEntry12 () { return Cache[12] ?? DecodeString (12, 247, 38); }
		public static string GetStringEntry13 () { return Cache[13] ?? DecodeString (13, 285, 28); }
		/// <summary>
		/// Entry 14 covers 48 bytes, 313 through 360. As with every entry, the returned string is
		/// immutable, so handing the cached instance to many callers cannot alter what later
		/// callers see.
		/// </summary>
		public static string GetStringEntry14 () { return Cache[14] ?? DecodeString (14, 313, 48); }
		public static string GetStringEntry15 () { return Cache[15] ?? DecodeString (15, 361, 20); }
		public static string GetStringEntry16 () { return Cache[16] ?? DecodeString (16, 381, 32); }
		public static string GetStringEntry17 () { return Cache[17] ?? DecodeString (17, 413, 31); }
		public static string GetStringEntry18 () { return Cache[18] ?? DecodeString (18, 444, 33); }
		public static string GetStringEntry19 () { return Cache[19] ?? DecodeString (19, 477, 34); }
		/// <summary>
		/// Entry 20 starts at 511 and takes 31 bytes, ending before 542, where entry 21 begins.
		/// </summary>
		public static string GetStringEntry20 () { return Cache[20] ?? DecodeString (20, 511, 31); }
		public static string GetStringEntry21 () { return Cache[21] ?? DecodeString (21, 542, 24); }
		public static string GetStringEntry22 () { return Cache[22] ?? DecodeString (22, 566, 41); }
		public static string GetStringEntry23 () { return Cache[23] ?? DecodeString (23, 607, 37); }
		public static string GetStringEntry24 () { return Cache[24] ?? DecodeString (24, 644, 36); }
		public static string GetStringEntry25 () { return Cache[25] ?? DecodeString (25, 680, 24); }
		public static string GetStringEntry26 () { return Cache[26] ?? DecodeString (26, 704, 19); }
		public static string GetStringEntry27 () { return Cache[27] ?? DecodeString (27, 723, 36); }
		/// <summary>
		/// Entry 28 reads 39 bytes from 759, so the following entry opens at 759 + 39 = 798.
		/// </summary>
		public static string GetStringEntry28 () { return Cache[28] ?? DecodeString (28, 759, 39); }
		public static string GetStringEntry29 () { return Cache[29] ?? DecodeString (29, 798, 23); }
		public static string GetStringEntry30 () { return Cache[30] ?? DecodeString (30, 821, 40); }
		public static string GetStringEntry31 () { return Cache[31] ?? DecodeString (31, 861, 36); }
		public static string GetStringEntry32 () { return Cache[32] ?? DecodeString (32, 897, 35); }
		public static string GetStringEntry33 () { return Cache[33] ?? DecodeString (33, 932, 29); }
		/// <summary>
		/// Entry 34 is 25 bytes at 961. Its decoded length in chars equals 25 only if every byte in
		/// the range is a single-byte UTF-8 character.
		/// </summary>
		public static string GetStringEntry34 () { return Cache[34] ?? DecodeString (34, 961, 25); }
		public static string GetStringEntry35 () { return Cache[35] ?? DecodeString (35, 986, 39); }
		public static string GetStringEntry36 () { return Cache[36] ?? DecodeString (36, 1025, 37); }
		public static string GetStringEntry37 () { return Cache[37] ?? DecodeString (37, 1062, 26); }
		public static string GetStringEntry38 () { return Cache[38] ?? DecodeString (38, 1088, 39); }
		public static string GetStringEntry39 () { return Cache[39] ?? DecodeString (39, 1127, 46); }
		/// <summary>
		/// At 51 bytes, entry 40 is among the longer entries: it runs from 1173 to 1223, and entry
		/// 41 starts at 1224.
		/// </summary>
		public static string GetStringEntry40 () { return Cache[40] ?? DecodeString (40, 1173, 51); }
		public static string GetStringEntry41 () { return Cache[41] ?? DecodeString (41, 1224, 43); }
		public static string GetStringEntry42 () { return Cache[42] ?? DecodeString (42, 1267, 22); }
		public static string GetStringEntry43 () { return Cache[43] ?? DecodeString (43, 1289, 36); }
		public static string GetStringEntry44 () { return Cache[44] ?? DecodeString (44, 1325, 35); }
		public static string GetStringEntry45 () { return Cache[45] ?? DecodeString (45, 1360, 36); }
		/// <summary>
		/// Entry 46 takes the ten bytes 1396 to 1405. From here through entry 64 the entries are
		/// mostly short, between 6 and 13 bytes.
		/// </summary>
		public static string GetStringEntry46 () { return Cache[46] ?? DecodeString (46, 1396, 10); }
		/// <summary>
		/// A six-byte entry at 1406; entries 48 and 50 below are also six bytes long.
		/// </summary>
		public static string GetStringEntry47 () { return Cache[47] ?? DecodeString (47, 1406, 6); }
		public static string GetStringEntry48 () { return Cache[48] ?? DecodeString (48, 1412, 6); }
		public static string GetStringEntry49 () { return Cache[49] ?? DecodeString (49, 1418, 13); }
		public static string GetStringEntry50 () { return Cache[50] ?? DecodeString (50, 1431, 6); }
		public static string GetStringEntry51 () { return Cache[51] ?? DecodeString (51, 1437, 7); }
		public static string GetStringEntry52 () { return Cache[52] ?? DecodeString (52, 1444, 6); }
		/// <summary>
		/// Entry 53 occupies 1450 through 1460, and entry 54 therefore begins at 1461.
		/// </summary>
		public static string GetStringEntry53 () { return Cache[53] ?? DecodeString (53, 1450, 11); }
		public static string GetStringEntry54 () { return Cache[54] ?? DecodeString (54, 1461, 13); }
		public static string GetStringEntry55 () { return Cache[55] ?? DecodeString (55, 1474, 9); }
		public static string GetStringEntry56 () { return Cache[56] ?? DecodeString (56, 1483, 7); }
		public static string GetStringEntry57 () { return Cache[57] ?? DecodeString (57, 1490, 8); }
		public static string GetStringEntry58 () { return Cache[58] ?? DecodeString (58, 1498, 7); }
		public static string GetStringEntry59 () { return Cache[59] ?? DecodeString (59, 1505, 13); }
		public static string GetStringEntry60 () { return Cache[60] ?? DecodeString (60, 1518, 11); }
		public static string GetStringEntry61 () { return Cache[61] ?? DecodeString (61, 1529, 10); }
		public static string GetStringEntry62 () { return Cache[62] ?? DecodeString (62, 1539, 10); }
		public static string GetStringEntry63 () { return Cache[63] ?? DecodeString (63, 1549, 9); }
		public static string GetStringEntry64 () { return Cache[64] ?? DecodeString (64, 1558, 10); }
		/// <summary>
		/// Entry 65 is one of the three longest ranges: 93 bytes from 1568, ending where entry 66
		/// starts at 1661 (1568 + 93).
		/// </summary>
		public static string GetStringEntry65 () { return Cache[65] ?? DecodeString (65, 1568, 93); }
		public static string GetStringEntry66 () { return Cache[66] ?? DecodeString (66, 1661, 13); }
		public static string GetStringEntry67 () { return Cache[67] ?? DecodeString (67, 1674, 12); }
		public static string GetStringEntry68 () { return Cache[68] ?? DecodeString (68, 1686, 17); }
		public static string GetStringEntry69 () { return Cache[69] ?? DecodeString (69, 1703, 15); }
		public static string GetStringEntry70 () { return Cache[70] ?? DecodeString (70, 1718, 7); }
		/// <summary>
		/// Entry 71 reads 16 bytes starting at 1725, so entry 72 starts at 1741.
		/// </summary>
		public static string GetStringEntry71 () { return Cache[71] ?? DecodeString (71, 1725, 16); }
		public static string GetStringEntry72 () { return Cache[72] ?? DecodeString (72, 1741, 17); }
		public static string GetStringEntry73 () { return Cache[73] ?? DecodeString (73, 1758, 15); }
		public static string GetStringEntry74 () { return Cache[74] ?? DecodeString (74, 1773, 14); }
		public static string GetStringEntry75 () { return Cache[75] ?? DecodeString (75, 1787, 12); }
		public static string GetStringEntry76 () { return Cache[76] ?? DecodeString (76, 1799, 16); }
		public static string GetStringEntry77 () { return Cache[77] ?? DecodeString (77, 1815, 21); }
		public static string GetStringEntry78 () { return Cache[78] ?? DecodeString (78, 1836, 26); }
		public static string GetStringEntry79 () { return Cache[79] ?? DecodeString (79, 1862, 17); }
		public static string GetStringEntry80 () { return Cache[80] ?? DecodeString (80, 1879, 19); }
		public static string GetStringEntry81 () { return Cache[81] ?? DecodeString (81, 1898, 14); }
		/// <summary>
		/// Longest entry in the table, tied with entry 189: 94 bytes from 1912 to 2005. Entry 83
		/// follows at 2006.
		/// </summary>
		public static string GetStringEntry82 () { return Cache[82] ?? DecodeString (82, 1912, 94); }
		public static string GetStringEntry83 () { return Cache[83] ?? DecodeString (83, 2006, 23); }
		public static string GetStringEntry84 () { return Cache[84] ?? DecodeString (84, 2029, 13); }
		public static string GetStringEntry85 () { return Cache[85] ?? DecodeString (85, 2042, 16); }
		public static string GetStringEntry86 () { return Cache[86] ?? DecodeString (86, 2058, 13); }
		public static string GetStringEntry87 () { return Cache[87] ?? DecodeString (87, 2071, 21); }
		/// <summary>
		/// Entry 88 is 19 bytes at 2092; if Cache already holds a non-null string at slot 88, those
		/// bytes are never read again.
		/// </summary>
		public static string GetStringEntry88 () { return Cache[88] ?? DecodeString (88, 2092, 19); }
		public static string GetStringEntry89 () { return Cache[89] ?? DecodeString (89, 2111, 14); }
		public static string GetStringEntry90 () { return Cache[90] ?? DecodeString (90, 2125, 7); }
		public static string GetStringEntry91 () { return Cache[91] ?? DecodeString (91, 2132, 14); }
		public static string GetStringEntry92 () { return Cache[92] ?? DecodeString (92, 2146, 10); }
		public static string GetStringEntry93 () { return Cache[93] ?? DecodeString (93, 2156, 14); }
		/// <summary>
		/// Entry 94 covers 2170 to 2187, and the next entry starts at 2188.
		/// </summary>
		public static string GetStringEntry94 () { return Cache[94] ?? DecodeString (94, 2170, 18); }
		public static string GetStringEntry95 () { return Cache[95] ?? DecodeString (95, 2188, 19); }
		public static string GetStringEntry96 () { return Cache[96] ?? DecodeString (96, 2207, 18); }
		public static string GetStringEntry97 () { return Cache[97] ?? DecodeString (97, 2225, 10); }
		public static string GetStringEntry98 () { return Cache[98] ?? DecodeString (98, 2235, 18); }
		public static string GetStringEntry99 () { return Cache[99] ?? DecodeString (99, 2253, 17); }
		/// <summary>
		/// Entry 100 reads 16 bytes from 2270, ending just before 2286.
		/// </summary>
		public static string GetStringEntry100 () { return Cache[100] ?? DecodeString (100, 2270, 16); }
		public static string GetStringEntry101 () { return Cache[101] ?? DecodeString (101, 2286, 21); }
		public static string GetStringEntry102 () { return Cache[102] ?? DecodeString (102, 2307, 16); }
		public static string GetStringEntry103 () { return Cache[103] ?? DecodeString (103, 2323, 17); }
		public static string GetStringEntry104 () { return Cache[104] ?? DecodeString (104, 2340, 16); }
		public static string GetStringEntry105 () { return Cache[105] ?? DecodeString (105, 2356, 16); }
		public static string GetStringEntry106 () { return Cache[106] ?? DecodeString (106, 2372, 16); }
		public static string GetStringEntry107 () { return Cache[107] ?? DecodeString (107, 2388, 20); }
		public static string GetStringEntry108 () { return Cache[108] ?? DecodeString (108, 2408, 11); }
		public static string GetStringEntry109 () { return Cache[109] ?? DecodeString (109, 2419, 22); }
		/// <summary>
		/// Entry 110 is 88 bytes long, 2441 to 2528, the longest entry outside entries 65, 82 and
		/// 189.
		/// </summary>
		public static string GetStringEntry110 () { return Cache[110] ?? DecodeString (110, 2441, 88); }
		public static string GetStringEntry111 () { return Cache[111] ?? DecodeString (111, 2529, 7); }
		public static string GetStringEntry112 () { return Cache[112] ?? DecodeString (112, 2536, 11); }
		public static string GetStringEntry113 () { return Cache[113] ?? DecodeString (113, 2547, 10); }
		public static string GetStringEntry114 () { return Cache[114] ?? DecodeString (114, 2557, 13); }
		public static string GetStringEntry115 () { return Cache[115] ?? DecodeString (115, 2570, 14); }
		public static string GetStringEntry116 () { return Cache[116] ?? DecodeString (116, 2584, 15); }
		public static string GetStringEntry117 () { return Cache[117] ?? DecodeString (117, 2599, 13); }
		/// <summary>
		/// Entry 118 is ten bytes at 2612, so entry 119 starts at 2622.
		/// </summary>
		public static string GetStringEntry118 () { return Cache[118] ?? DecodeString (118, 2612, 10); }
		public static string GetStringEntry119 () { return Cache[119] ?? DecodeString (119, 2622, 18); }
		public static string GetStringEntry120 () { return Cache[120] ?? DecodeString (120, 2640, 17); }
		public static string GetStringEntry121 () { return Cache[121] ?? DecodeString (121, 2657, 26); }
		public static string GetStringEntry122 () { return Cache[122] ?? DecodeString (122, 2683, 28); }
		public static string GetStringEntry123 () { return Cache[123] ?? DecodeString (123, 2711, 21); }
		public static string GetStringEntry124 () { return Cache[124] ?? DecodeString (124, 2732, 20); }
		public static string GetStringEntry125 () { return Cache[125] ?? DecodeString (125, 2752, 21); }
		public static string GetStringEntry126 () { return Cache[126] ?? DecodeString (126, 2773, 19); }
		public static string GetStringEntry127 () { return Cache[127] ?? DecodeString (127, 2792, 16); }
		/// <summary>
		/// Entry 128 takes 16 bytes from 2808, and entry 129 follows at 2824.
		/// </summary>
		public static string GetStringEntry128 () { return Cache[128] ?? DecodeString (128, 2808, 16); }
		public static string GetStringEntry129 () { return Cache[129] ?? DecodeString (129, 2824, 19); }
		public static string GetStringEntry130 () { return Cache[130] ?? DecodeString (130, 2843, 11); }
		public static string GetStringEntry131 () { return Cache[131] ?? DecodeString (131, 2854, 10); }
		public static string GetStringEntry132 () { return Cache[132] ?? DecodeString (132, 2864, 15); }
		public static string GetStringEntry133 () { return Cache[133] ?? DecodeString (133, 2879, 23); }
		public static string GetStringEntry134 () { return Cache[134] ?? DecodeString (134, 2902, 19); }
		public static string GetStringEntry135 () { return Cache[135] ?? DecodeString (135, 2921, 21); }
		public static string GetStringEntry136 () { return Cache[136] ?? DecodeString (136, 2942, 24); }
		public static string GetStringEntry137 () { return Cache[137] ?? DecodeString (137, 2966, 17); }
		/// <summary>
		/// Entry 138 spans 2983 to 2998; the next offset is 2999.
		/// </summary>
		public static string GetStringEntry138 () { return Cache[138] ?? DecodeString (138, 2983, 16); }
		public static string GetStringEntry139 () { return Cache[139] ?? DecodeString (139, 2999, 15); }
		public static string GetStringEntry140 () { return Cache[140] ?? DecodeString (140, 3014, 19); }
		public static string GetStringEntry141 () { return Cache[141] ?? DecodeString (141, 3033, 14); }
		public static string GetStringEntry142 () { return Cache[142] ?? DecodeString (142, 3047, 16); }
		public static string GetStringEntry143 () { return Cache[143] ?? DecodeString (143, 3063, 10); }
		public static string GetStringEntry144 () { return Cache[144] ?? DecodeString (144, 3073, 11); }
		public static string GetStringEntry145 () { return Cache[145] ?? DecodeString (145, 3084, 13); }
		public static string GetStringEntry146 () { return Cache[146] ?? DecodeString (146, 3097, 13); }
		public static string GetStringEntry147 () { return Cache[147] ?? DecodeString (147, 3110, 10); }
		/// <summary>
		/// Entry 148 is 11 bytes at 3120, and entry 149 starts at 3131.
		/// </summary>
		public static string GetStringEntry148 () { return Cache[148] ?? DecodeString (148, 3120, 11); }
		public static string GetStringEntry149 () { return Cache[149] ?? DecodeString (149, 3131, 18); }
		public static string GetStringEntry150 () { return Cache[150] ?? DecodeString (150, 3149, 16); }
		/// <summary>
		/// From entry 151 through entry 187 the ranges are mostly 26 to 50 bytes long, longer than
		/// most of the entries just before them.
		/// </summary>
		public static string GetStringEntry151 () { return Cache[151] ?? DecodeString (151, 3165, 35); }
		public static string GetStringEntry152 () { return Cache[152] ?? DecodeString (152, 3200, 30); }
		public static string GetStringEntry153 () { return Cache[153] ?? DecodeString (153, 3230, 34); }
		public static string GetStringEntry154 () { return Cache[154] ?? DecodeString (154, 3264, 37); }
		public static string GetStringEntry155 () { return Cache[155] ?? DecodeString (155, 3301, 39); }
		public static string GetStringEntry156 () { return Cache[156] ?? DecodeString (156, 3340, 36); }
		public static string GetStringEntry157 () { return Cache[157] ?? DecodeString (157, 3376, 38); }
		public static string GetStringEntry158 () { return Cache[158] ?? DecodeString (158, 3414, 38); }
		/// <summary>
		/// Entry 159 is 50 bytes, 3452 to 3501; entry 160 starts at 3502.
		/// </summary>
		public static string GetStringEntry159 () { return Cache[159] ?? DecodeString (159, 3452, 50); }
		public static string GetStringEntry160 () { return Cache[160] ?? DecodeString (160, 3502, 38); }
		public static string GetStringEntry161 () { return Cache[161] ?? DecodeString (161, 3540, 35); }
		public static string GetStringEntry162 () { return Cache[162] ?? DecodeString (162, 3575, 38); }
		public static string GetStringEntry163 () { return Cache[163] ?? DecodeString (163, 3613, 31); }
		public static string GetStringEntry164 () { return Cache[164] ?? DecodeString (164, 3644, 40); }
		public static string GetStringEntry165 () { return Cache[165] ?? DecodeString (165, 3684, 41); }
		public static string GetStringEntry166 () { return Cache[166] ?? DecodeString (166, 3725, 35); }
		public static string GetStringEntry167 () { return Cache[167] ?? DecodeString (167, 3760, 31); }
		/// <summary>
		/// Entry 168 takes 26 bytes from 3791, so entry 169 starts at 3817.
		/// </summary>
		public static string GetStringEntry168 () { return Cache[168] ?? DecodeString (168, 3791, 26); }
		public static string GetStringEntry169 () { return Cache[169] ?? DecodeString (169, 3817, 35); }
		public static string GetStringEntry170 () { return Cache[170] ?? DecodeString (170, 3852, 30); }
		public static string GetStringEntry171 () { return Cache[171] ?? DecodeString (171, 3882, 36); }
		public static string GetStringEntry172 () { return Cache[172] ?? DecodeString (172, 3918, 30); }
		public static string GetStringEntry173 () { return Cache[173] ?? DecodeString (173, 3948, 31); }
		public static string GetStringEntry174 () { return Cache[174] ?? DecodeString (174, 3979, 30); }
		public static string GetStringEntry175 () { return Cache[175] ?? DecodeString (175, 4009, 29); }
		public static string GetStringEntry176 () { return Cache[176] ?? DecodeString (176, 4038, 35); }
		public static string GetStringEntry177 () { return Cache[177] ?? DecodeString (177, 4073, 33); }
		public static string GetStringEntry178 () { return Cache[178] ?? DecodeString (178, 4106, 36); }
		public static string GetStringEntry179 () { return Cache[179] ?? DecodeString (179, 4142, 35); }
		/// <summary>
		/// Entry 180 reads 45 bytes from 4177, ending before 4222.
		/// </summary>
		public static string GetStringEntry180 () { return Cache[180] ?? DecodeString (180, 4177, 45); }
		public static string GetStringEntry181 () { return Cache[181] ?? DecodeString (181, 4222, 44); }
		/// <summary>
		/// Entry 182 is 46 bytes, 4266 through 4311, so entry 183 starts at 4312.
		/// </summary>
		public static string GetStringEntry182 () { return Cache[182] ?? DecodeString (182, 4266, 46); }
		public static string GetStringEntry183 () { return Cache[183] ?? DecodeString (183, 4312, 34); }
		public static string GetStringEntry184 () { return Cache[184] ?? DecodeString (184, 4346, 40); }
		public static string GetStringEntry185 () { return Cache[185] ?? DecodeString (185, 4386, 27); }
		public static string GetStringEntry186 () { return Cache[186] ?? DecodeString (186, 4413, 32); }
		public static string GetStringEntry187 () { return Cache[187] ?? DecodeString (187, 4445, 30); }
		/// <summary>
		/// Entry 188 is a short eight-byte range, 4475 to 4482, between two much longer entries.
		/// </summary>
		public static string GetStringEntry188 () { return Cache[188] ?? DecodeString (188, 4475, 8); }
		/// <summary>
		/// Ties entry 82 as the longest range: 94 bytes from 4483 to 4576. Entry 190 begins at
		/// 4577.
		/// </summary>
		public static string GetStringEntry189 () { return Cache[189] ?? DecodeString (189, 4483, 94); }
		public static string GetStringEntry190 () { return Cache[190] ?? DecodeString (190, 4577, 15); }
		public static string GetStringEntry191 () { return Cache[191] ?? DecodeString (191, 4592, 16); }
		public static string GetStringEntry192 () { return Cache[192] ?? DecodeString (192, 4608, 21); }
		public static string GetStringEntry193 () { return Cache[193] ?? DecodeString (193, 4629, 28); }
		public static string GetStringEntry194 () { return Cache[194] ?? DecodeString (194, 4657, 17); }
		public static string GetStringEntry195 () { return Cache[195] ?? DecodeString (195, 4674, 31); }
		public static string GetStringEntry196 () { return Cache[196] ?? DecodeString (196, 4705, 22); }
		public static string GetStringEntry197 () { return Cache[197] ?? DecodeString (197, 4727, 20); }
		/// <summary>
		/// Entry 198 reads 18 bytes from 4747, so entry 199 starts at 4765.
		/// </summary>
		public static string GetStringEntry198 () { return Cache[198] ?? DecodeString (198, 4747, 18); }
		public static string GetStringEntry199 () { return Cache[199] ?? DecodeString (199, 4765, 28); }
		public static string GetStringEntry200 () { return Cache[200] ?? DecodeString (200, 4793, 13); }
		public static string GetStringEntry201 () { return Cache[201] ?? DecodeString (201, 4806, 20); }
		public static string GetStringEntry202 () { return Cache[202] ?? DecodeString (202, 4826, 26); }
		public static string GetStringEntry203 () { return Cache[203] ?? DecodeString (203, 4852, 24); }
		public static string GetStringEntry204 () { return Cache[204] ?? DecodeString (204, 4876, 24); }
		public static string GetStringEntry205 () { return Cache[205] ?? DecodeString (205, 4900, 23); }
		public static string GetStringEntry206 () { return Cache[206] ?? DecodeString (206, 4923, 22); }
		public static string GetStringEntry207 () { return Cache[207] ?? DecodeString (207, 4945, 25); }
		/// <summary>
		/// Entry 208 spans 24 bytes from 4970, and entry 209 starts at 4994.
		/// </summary>
		public static string GetStringEntry208 () { return Cache[208] ?? DecodeString (208, 4970, 24); }
		public static string GetStringEntry209 () { return Cache[209] ?? DecodeString (209, 4994, 25); }
		public static string GetStringEntry210 () { return Cache[210] ?? DecodeString (210, 5019, 12); }
		public static string GetStringEntry211 () { return Cache[211] ?? DecodeString (211, 5031, 13); }
		public static string GetStringEntry212 () { return Cache[212] ?? DecodeString (212, 5044, 22); }
		public static string GetStringEntry213 () { return Cache[213] ?? DecodeString (213, 5066, 20); }
		public static string GetStringEntry214 () { return Cache[214] ?? DecodeString (214, 5086, 12); }
		public static string GetStringEntry215 () { return Cache[215] ?? DecodeString (215, 5098, 15); }
		public static string GetStringEntry216 () { return Cache[216] ?? DecodeString (216, 5113, 13); }
		public static string GetStringEntry217 () { return Cache[217] ?? DecodeString (217, 5126, 22); }
		/// <summary>
		/// Entry 218 is 20 bytes at 5148; entry 219 follows at 5168.
		/// </summary>
		public static string GetStringEntry218 () { return Cache[218] ?? DecodeString (218, 5148, 20); }
		public static string GetStringEntry219 () { return Cache[219] ?? DecodeString (219, 5168, 21); }
		public static string GetStringEntry220 () { return Cache[220] ?? DecodeString (220, 5189, 20); }
		public static string GetStringEntry221 () { return Cache[221] ?? DecodeString (221, 5209, 22); }
		public static string GetStringEntry222 () { return Cache[222] ?? DecodeString (222, 5231, 21); }
		public static string GetStringEntry223 () { return Cache[223] ?? DecodeString (223, 5252, 20); }
		public static string GetStringEntry224 () { return Cache[224] ?? DecodeString (224, 5272, 20); }
		public static string GetStringEntry225 () { return Cache[225] ?? DecodeString (225, 5292, 16); }
		public static string GetStringEntry226 () { return Cache[226] ?? DecodeString (226, 5308, 17); }
		public static string GetStringEntry227 () { return Cache[227] ?? DecodeString (227, 5325, 16); }
		/// <summary>
		/// Entry 228 covers 5341 to 5355, and entry 229 starts at 5356.
		/// </summary>
		public static string GetStringEntry228 () { return Cache[228] ?? DecodeString (228, 5341, 15); }
		public static string GetStringEntry229 () { return Cache[229] ?? DecodeString (229, 5356, 15); }
		public static string GetStringEntry230 () { return Cache[230] ?? DecodeString (230, 5371, 17); }
		public static string GetStringEntry231 () { return Cache[231] ?? DecodeString (231, 5388, 10); }
		public static string GetStringEntry232 () { return Cache[232] ?? DecodeString (232, 5398, 10); }
		public static string GetStringEntry233 () { return Cache[233] ?? DecodeString (233, 5408, 12); }
		public static string GetStringEntry234 () { return Cache[234] ?? DecodeString (234, 5420, 17); }
		public static string GetStringEntry235 () { return Cache[235] ?? DecodeString (235, 5437, 17); }
		public static string GetStringEntry236 () { return Cache[236] ?? DecodeString (236, 5454, 19); }
		public static string GetStringEntry237 () { return Cache[237] ?? DecodeString (237, 5473, 12); }
		/// <summary>
		/// Entry 238 reads 14 bytes from 5485, ending before 5499.
		/// </summary>
		public static string GetStringEntry238 () { return Cache[238] ?? DecodeString (238, 5485, 14); }
		public static string GetStringEntry239 () { return Cache[239] ?? DecodeString (239, 5499, 14); }
		public static string GetStringEntry240 () { return Cache[240] ?? DecodeString (240, 5513, 16); }
		public static string GetStringEntry241 () { return Cache[241] ?? DecodeString (241, 5529, 17); }
		public static string GetStringEntry242 () { return Cache[242] ?? DecodeString (242, 5546, 17); }
		public static string GetStringEntry243 () { return Cache[243] ?? DecodeString (243, 5563, 19); }
		public static string GetStringEntry244 () { return Cache[244] ?? DecodeString (244, 5582, 16); }
		public static string GetStringEntry245 () { return Cache[245] ?? DecodeString (245, 5598, 19); }
		public static string GetStringEntry246 () { return Cache[246] ?? DecodeString (246, 5617, 19); }
		public static string GetStringEntry247 () { return Cache[247] ?? DecodeString (247, 5636, 21); }
		/// <summary>
		/// Entry 248 is nine bytes, 5657 to 5665.
		/// </summary>
		public static string GetStringEntry248 () { return Cache[248] ?? DecodeString (248, 5657, 9); }
		public static string GetStringEntry249 () { return Cache[249] ?? DecodeString (249, 5666, 14); }
		public static string GetStringEntry250 () { return Cache[250] ?? DecodeString (250, 5680, 12); }
		public static string GetStringEntry251 () { return Cache[251] ?? DecodeString (251, 5692, 19); }
		public static string GetStringEntry252 () { return Cache[252] ?? DecodeString (252, 5711, 13); }
		public static string GetStringEntry253 () { return Cache[253] ?? DecodeString (253, 5724, 21); }
		public static string GetStringEntry254 () { return Cache[254] ?? DecodeString (254, 5745, 16); }
		/// <summary>
		/// Entry 255 is six bytes from 5761, so entry 256 begins at 5767.
		/// </summary>
		public static string GetStringEntry255 () { return Cache[255] ?? DecodeString (255, 5761, 6); }
		public static string GetStringEntry256 () { return Cache[256] ?? DecodeString (256, 5767, 10); }
		public static string GetStringEntry257 () { return Cache[257] ?? DecodeString (257, 5777, 16); }
		public static string GetStringEntry258 () { return Cache[258] ?? DecodeString (258, 5793, 21); }
		public static string GetStringEntry259 () { return Cache[259] ?? DecodeString (259, 5814, 10); }
		/// <summary>
		/// Entry 260 spans 27 bytes from 5824, and entry 261 follows at 5851.
		/// </summary>
		public static string GetStringEntry260 () { return Cache[260] ?? DecodeString (260, 5824, 27); }
		public static string GetStringEntry261 () { return Cache[261] ?? DecodeString (261, 5851, 18); }
		public static string GetStringEntry262 () { return Cache[262] ?? DecodeString (262, 5869, 17); }
		public static string GetStringEntry263 () { return Cache[263] ?? DecodeString (263, 5886, 20); }
		public static string GetStringEntry264 () { return Cache[264] ?? DecodeString (264, 5906, 16); }
		public static string GetStringEntry265 () { return Cache[265] ?? DecodeString (265, 5922, 17); }
		public static string GetStringEntry266 () { return Cache[266] ?? DecodeString (266, 5939, 26); }
		public static string GetStringEntry267 () { return Cache[267] ?? DecodeString (267, 5965, 34); }
		/// <summary>
		/// Entry 268 is 36 bytes, 5999 through 6034, so entry 269 starts at 6035.
		/// </summary>
		public static string GetStringEntry268 () { return Cache[268] ?? DecodeString (268, 5999, 36); }
		public static string GetStringEntry269 () { return Cache[269] ?? DecodeString (269, 6035, 23); }
		public static string GetStringEntry270 () { return Cache[270] ?? DecodeString (270, 6058, 26); }
		public static string GetStringEntry271 () { return Cache[271] ?? DecodeString (271, 6084, 26); }
		public static string GetStringEntry272 () { return Cache[272] ?? DecodeString (272, 6110, 28); }
		public static string GetStringEntry273 () { return Cache[273] ?? DecodeString (273, 6138, 21); }
		public static string GetStringEntry274 () { return Cache[274] ?? DecodeString (274, 6159, 24); }
		public static string GetStringEntry275 () { return Cache[275] ?? DecodeString (275, 6183, 24); }
		public static string GetStringEntry276 () { return Cache[276] ?? DecodeString (276, 6207, 26); }
		public static string GetStringEntry277 () { return Cache[277] ?? DecodeString (277, 6233, 20); }
		/// <summary>
		/// Entry 278 reads 21 bytes from 6253, ending before 6274.
		/// </summary>
		public static string GetStringEntry278 () { return Cache[278] ?? DecodeString (278, 6253, 21); }
		public static string GetStringEntry279 () { return Cache[279] ?? DecodeString (279, 6274, 16); }
		public static string GetStringEntry280 () { return Cache[280] ?? DecodeString (280, 6290, 18); }
		public static string GetStringEntry281 () { return Cache[281] ?? DecodeString (281, 6308, 11); }
		public static string GetStringEntry282 () { return Cache[282] ?? DecodeString (282, 6319, 22); }
		public static string GetStringEntry283 () { return Cache[283] ?? DecodeString (283, 6341, 14); }
		public static string GetStringEntry284 () { return Cache[284] ?? DecodeString (284, 6355, 13); }
		public static string GetStringEntry285 () { return Cache[285] ?? DecodeString (285, 6368, 19); }
		public static string GetStringEntry286 () { return Cache[286] ?? DecodeString (286, 6387, 17); }
		public static string GetStringEntry287 () { return Cache[287] ?? DecodeString (287, 6404, 18); }
		/// <summary>
		/// Entry 288 covers 25 bytes from 6422, and entry 289 starts at 6447.
		/// </summary>
		public static string GetStringEntry288 () { return Cache[288] ?? DecodeString (288, 6422, 25); }
		public static string GetStringEntry289 () { return Cache[289] ?? DecodeString (289, 6447, 20); }
		public static string GetStringEntry290 () { return Cache[290] ?? DecodeString (290, 6467, 30); }
		public static string GetStringEntry291 () { return Cache[291] ?? DecodeString (291, 6497, 17); }
		public static string GetStringEntry292 () { return Cache[292] ?? DecodeString (292, 6514, 14); }
		public static string GetStringEntry293 () { return Cache[293] ?? DecodeString (293, 6528, 15); }
		public static string GetStringEntry294 () { return Cache[294] ?? DecodeString (294, 6543, 18); }
		public static string GetStringEntry295 () { return Cache[295] ?? DecodeString (295, 6561, 18); }
		public static string GetStringEntry296 () { return Cache[296] ?? DecodeString (296, 6579, 20); }
		public static string GetStringEntry297 () { return Cache[297] ?? DecodeString (297, 6599, 19); }
		/// <summary>
		/// Entry 298 is 27 bytes at 6618, so entry 299 starts at 6645.
		/// </summary>
		public static string GetStringEntry298 () { return Cache[298] ?? DecodeString (298, 6618, 27); }
		public static string GetStringEntry299 () { return Cache[299] ?? DecodeString (299, 6645, 24); }
		public static string GetStringEntry300 () { return Cache[300] ?? DecodeString (300, 6669, 21); }
		public static string GetStringEntry301 () { return Cache[301] ?? DecodeString (301, 6690, 25); }
		public static string GetStringEntry302 () { return Cache[302] ?? DecodeString (302, 6715, 20); }
		public static string GetStringEntry303 () { return Cache[303] ?? DecodeString (303, 6735, 15); }
		public static string GetStringEntry304 () { return Cache[304] ?? DecodeString (304, 6750, 24); }
		public static string GetStringEntry305 () { return Cache[305] ?? DecodeString (305, 6774, 24); }
		public static string GetStringEntry306 () { return Cache[306] ?? DecodeString (306, 6798, 15); }
		public static string GetStringEntry307 () { return Cache[307] ?? DecodeString (307, 6813, 21); }
		/// <summary>
		/// Entry 308 spans 6834 to 6855, and entry 309 starts at 6856.
		/// </summary>
		public static string GetStringEntry308 () { return Cache[308] ?? DecodeString (308, 6834, 22); }
		public static string GetStringEntry309 () { return Cache[309] ?? DecodeString (309, 6856, 27); }
		public static string GetStringEntry310 () { return Cache[310] ?? DecodeString (310, 6883, 21); }
		public static string GetStringEntry311 () { return Cache[311] ?? DecodeString (311, 6904, 23); }
		public static string GetStringEntry312 () { return Cache[312] ?? DecodeString (312, 6927, 13); }
		public static string GetStringEntry313 () { return Cache[313] ?? DecodeString (313, 6940, 21); }
		public static string GetStringEntry314 () { return Cache[314] ?? DecodeString (314, 6961, 13); }
		public static string GetStringEntry315 () { return Cache[315] ?? DecodeString (315, 6974, 13); }
		public static string GetStringEntry316 () { return Cache[316] ?? DecodeString (316, 6987, 21); }
		public static string GetStringEntry317 () { return Cache[317] ?? DecodeString (317, 7008, 19); }
		/// <summary>
		/// Entry 318 reads 15 bytes from 7027, ending before 7042.
		/// </summary>
		public static string GetStringEntry318 () { return Cache[318] ?? DecodeString (318, 7027, 15); }
		public static string GetStringEntry319 () { return Cache[319] ?? DecodeString (319, 7042, 18); }
		public static string GetStringEntry320 () { return Cache[320] ?? DecodeString (320, 7060, 28); }
		public static string GetStringEntry321 () { return Cache[321] ?? DecodeString (321, 7088, 21); }
		public static string GetStringEntry322 () { return Cache[322] ?? DecodeString (322, 7109, 25); }
		public static string GetStringEntry323 () { return Cache[323] ?? DecodeString (323, 7134, 28); }
		public static string GetStringEntry324 () { return Cache[324] ?? DecodeString (324, 7162, 28); }
		public static string GetStringEntry325 () { return Cache[325] ?? DecodeString (325, 7190, 30); }
		public static string GetStringEntry326 () { return Cache[326] ?? DecodeString (326, 7220, 23); }
		public static string GetStringEntry327 () { return Cache[327] ?? DecodeString (327, 7243, 26); }
		/// <summary>
		/// Entry 328 is 26 bytes from 7269, and entry 329 follows at 7295.
		/// </summary>
		public static string GetStringEntry328 () { return Cache[328] ?? DecodeString (328, 7269, 26); }
		public static string GetStringEntry329 () { return Cache[329] ?? DecodeString (329, 7295, 28); }
		public static string GetStringEntry330 () { return Cache[330] ?? DecodeString (330, 7323, 29); }
		public static string GetStringEntry331 () { return Cache[331] ?? DecodeString (331, 7352, 15); }
		public static string GetStringEntry332 () { return Cache[332] ?? DecodeString (332, 7367, 20); }
		public static string GetStringEntry333 () { return Cache[333] ?? DecodeString (333, 7387, 17); }
		public static string GetStringEntry334 () { return Cache[334] ?? DecodeString (334, 7404, 11); }
		public static string GetStringEntry335 () { return Cache[335] ?? DecodeString (335, 7415, 19); }
		public static string GetStringEntry336 () { return Cache[336] ?? DecodeString (336, 7434, 18); }
		public static string GetStringEntry337 () { return Cache[337] ?? DecodeString (337, 7452, 18); }
		/// <summary>
		/// Entry 338 covers 7470 to 7488, so entry 339 starts at 7489.
		/// </summary>
		public static string GetStringEntry338 () { return Cache[338] ?? DecodeString (338, 7470, 19); }
		public static string GetStringEntry339 () { return Cache[339] ?? DecodeString (339, 7489, 16); }
		public static string GetStringEntry340 () { return Cache[340] ?? DecodeString (340, 7505, 26); }
		public static string GetStringEntry341 () { return Cache[341] ?? DecodeString (341, 7531, 19); }
		public static string GetStringEntry342 () { return Cache[342] ?? DecodeString (342, 7550, 21); }
		public static string GetStringEntry343 () { return Cache[343] ?? DecodeString (343, 7571, 21); }
		public static string GetStringEntry344 () { return Cache[344] ?? DecodeString (344, 7592, 17); }
		public static string GetStringEntry345 () { return Cache[345] ?? DecodeString (345, 7609, 21); }
		public static string GetStringEntry346 () { return Cache[346] ?? DecodeString (346, 7630, 18); }
		public static string GetStringEntry347 () { return Cache[347] ?? DecodeString (347, 7648, 19); }
		/// <summary>
		/// Entry 348 takes 22 bytes from 7667, and entry 349 starts at 7689.
		/// </summary>
		public static string GetStringEntry348 () { return Cache[348] ?? DecodeString (348, 7667, 22); }
		public static string GetStringEntry349 () { return Cache[349] ?? DecodeString (349, 7689, 22); }
		public static string GetStringEntry350 () { return Cache[350] ?? DecodeString (350, 7711, 24); }
		public static string GetStringEntry351 () { return Cache[351] ?? DecodeString (351, 7735, 12); }
		public static string GetStringEntry352 () { return Cache[352] ?? DecodeString (352, 7747, 13); }
		public static string GetStringEntry353 () { return Cache[353] ?? DecodeString (353, 7760, 13); }
		public static string GetStringEntry354 () { return Cache[354] ?? DecodeString (354, 7773, 21); }
		public static string GetStringEntry355 () { return Cache[355] ?? DecodeString (355, 7794, 21); }
		public static string GetStringEntry356 () { return Cache[356] ?? DecodeString (356, 7815, 14); }
		public static string GetStringEntry357 () { return Cache[357] ?? DecodeString (357, 7829, 22); }
		/// <summary>
		/// Entry 358 is 15 bytes at 7851, so entry 359 starts at 7866.
		/// </summary>
		public static string GetStringEntry358 () { return Cache[358] ?? DecodeString (358, 7851, 15); }
		public static string GetStringEntry359 () { return Cache[359] ?? DecodeString (359, 7866, 14); }
		public static string GetStringEntry360 () { return Cache[360] ?? DecodeString (360, 7880, 15); }
		public static string GetStringEntry361 () { return Cache[361] ?? DecodeString (361, 7895, 12); }
		public static string GetStringEntry362 () { return Cache[362] ?? DecodeString (362, 7907, 19); }
		public static string GetStringEntry363 () { return Cache[363] ?? DecodeString (363, 7926, 22); }
		public static string GetStringEntry364 () { return Cache[364] ?? DecodeString (364, 7948, 22); }
		public static string GetStringEntry365 () { return Cache[365] ?? DecodeString (365, 7970, 16); }
		public static string GetStringEntry366 () { return Cache[366] ?? DecodeString (366, 7986, 15); }
		public static string GetStringEntry367 () { return Cache[367] ?? DecodeString (367, 8001, 14); }
		/// <summary>
		/// Entry 368 reads 19 bytes from 8015, ending before 8034.
		/// </summary>
		public static string GetStringEntry368 () { return Cache[368] ?? DecodeString (368, 8015, 19); }
		public static string GetStringEntry369 () { return Cache[369] ?? DecodeString (369, 8034, 9); }
		public static string GetStringEntry370 () { return Cache[370] ?? DecodeString (370, 8043, 14); }
		/// <summary>
		/// Entry 371 is eight bytes, 8057 to 8064, leaving two entries of nine and ten bytes after
		/// it.
		/// </summary>
		public static string GetStringEntry371 () { return Cache[371] ?? DecodeString (371, 8057, 8); }
		public static string GetStringEntry372 () { return Cache[372] ?? DecodeString (372, 8065, 9); }
		/// <summary>
		/// Last entry: ten bytes from 8074, ending at 8084 (8074 + 10), the minimum length
		/// EncodedData must have. A new entry added after this one would start at 8084 and need
		/// Cache to grow to at least 375 slots.
		/// </summary>
		public static string GetStringEntry373 () { return Cache[373] ?? DecodeString (373, 8074, 10); }
	}
}
