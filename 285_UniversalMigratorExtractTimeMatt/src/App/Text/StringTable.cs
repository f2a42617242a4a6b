/*
 * Serves a fixed set of 634 strings, each read on demand from one shared byte array and kept once
 * it has been read. The static constructor fills the array, then turns every byte back into plain
 * UTF-8 with a XOR keyed on the byte's position. After that the array never changes. Each accessor
 * passes its slot number, a start offset and a byte length to LoadString. LoadString decodes that
 * slice as UTF-8, stores the result in the cache under the slot number and returns it. The slices
 * sit back to back: each offset is the previous offset plus the previous length, so resizing one
 * slice shifts every offset after it.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Text
{
	/// <summary>
	/// LayoutKind.Auto and CharSet.Auto govern how instance fields are arranged and marshalled.
	/// Every member of this class is static, so no instance fields exist for these settings to act
	/// on.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// One entry per slot, indexed by the number each accessor passes as its first argument. A
		/// null entry means the slot has not been decoded yet. LoadString is the only writer shown.
		/// Its length comes from the static constructor, and each accessor's `??` relies on a slot
		/// that has not been read still holding null.
		/// </summary>
		internal static string[] CachedStrings;
		/// <summary>
		/// Once the static constructor has run, this holds the plain UTF-8 bytes of every slot, one
		/// after another, with no separators or length prefixes. Slot boundaries exist only as the
		/// offset and length literals in the accessors. Any edit to these bytes must keep those
		/// literals in step, or later slots will decode from the wrong positions.
		/// </summary>
		internal static byte[] EncodedBytes;
		/// <summary>
		/// First call: CachedStrings[0] is null, so LoadString decodes bytes 0 through 26 and
		/// stores the result. Later calls return the stored reference through `??` and never touch
		/// EncodedBytes again. Every accessor below follows this same pattern and differs only in
		/// its three numbers.
		/// </summary>
		public static string CachedString0() => StringTable.CachedStrings[0] ?? StringTable.LoadString(0, 0, 27);
		/// <summary>
		/// Offset 27 is where slot 0 ends (0 + 27). This slot's 52 bytes cover positions 27 through
		/// 78, so the next slot must start at 79, which it does.
		/// </summary>
		public static string CachedString1() => StringTable.CachedStrings[1] ?? StringTable.LoadString(1, 27, 52);
		/// <summary>
		/// 79 + 48 = 127, the offset of slot 3. The chain of offsets stays consistent only while
		/// every accessor keeps both its own offset and its length in step with its neighbours.
		/// </summary>
		public static string CachedString2() => StringTable.CachedStrings[2] ?? StringTable.LoadString(2, 79, 48);
		/// <summary>
		/// Covers positions 127 through 158, 32 bytes, so slot 4 begins at 159 (127 + 32).
		/// </summary>
		public static string CachedString3() => StringTable.CachedStrings[3] ?? StringTable.LoadString(3, 127, 32);
		/// <summary>
		/// 55 bytes from 159 end at 213 inclusive, and 159 + 55 = 214 is the offset slot 5 uses.
		/// </summary>
		public static string CachedString4() => StringTable.CachedStrings[4] ?? StringTable.LoadString(4, 159, 55);
		/// <summary>
		/// Bytes 214 through 264, 51 bytes, with slot 6 following at 265.
		/// </summary>
		public static string CachedString5() => StringTable.CachedStrings[5] ?? StringTable.LoadString(5, 214, 51);
		public static string CachedString6() => StringTable.CachedStrings[6] ?? StringTable.LoadString(6, 265, 34);
		/// <summary>
		/// 299 comes from slot 6: 265 + 34 = 299. This 52-byte slice then runs to 350 inclusive,
		/// and slot 8 starts at 351.
		/// </summary>
		public static string CachedString7() => StringTable.CachedStrings[7] ?? StringTable.LoadString(7, 299, 52);
		public static string CachedString8() => StringTable.CachedStrings[8] ?? StringTable.LoadString(8, 351, 47);
		/// <summary>
		/// 351 + 47 = 398 for this offset. 398 + 22 = 420 gives slot 10's offset.
		/// </summary>
		public static string CachedString9() => StringTable.CachedStrings[9] ?? StringTable.LoadString(9, 398, 22);
		public static string CachedString10() => StringTable.CachedStrings[10] ?? StringTable.LoadString(10, 420, 27);
		/// <summary>
		/// A 53-byte slice from 447 ends at 499 inclusive, so slot 12 starts at 500. The length is
		/// a count of bytes, not characters. If the slice holds multi-byte UTF-8 sequences, the
		/// resulting string is shorter than 53 characters.
		/// </summary>
		public static string CachedString11() => StringTable.CachedStrings[11] ?? StringTable.LoadString(11, 447, 53);
		public static string CachedString12() => StringTable.CachedStrings[12] ?? StringTable.LoadString(12, 500, 26);
		/// <summary>
		/// 13 bytes at 526 end at 538 inclusive. The next free position is 539, which both slot 14
		/// and slot 15 use.
		/// </summary>
		public static string CachedString13() => StringTable.CachedStrings[13] ?? StringTable.LoadString(13, 526, 13);
		/// <summary>
		/// Length 0 means Encoding.UTF8.GetString reads no bytes and returns a zero-length string.
		/// That string is not null, so it is stored, and the `??` on later calls returns it without
		/// calling LoadString again. Offset 539 still passes the range check because 539 + 0 does
		/// not exceed the array length.
		/// </summary>
		public static string CachedString14() => StringTable.CachedStrings[14] ?? StringTable.LoadString(14, 539, 0);
		/// <summary>
		/// Starts at the same position as slot 14. That slot's length is 0, so the two ranges do
		/// not overlap: slot 14 covers no bytes and slot 15 covers 539 through 542.
		/// </summary>
		public static string CachedString15() => StringTable.CachedStrings[15] ?? StringTable.LoadString(15, 539, 4);
		/// <summary>
		/// 539 + 4 = 543. This is the first of two consecutive 4-byte slots, 543 to 546 here and
		/// 547 onward for slot 17.
		/// </summary>
		public static string CachedString16() => StringTable.CachedStrings[16] ?? StringTable.LoadString(16, 543, 4);
		/// <summary>
		/// Follows slot 16 directly at 547. Its 17 bytes reach 563, so slot 18 begins at 564.
		/// </summary>
		public static string CachedString17() => StringTable.CachedStrings[17] ?? StringTable.LoadString(17, 547, 17);
		public static string CachedString18() => StringTable.CachedStrings[18] ?? StringTable.LoadString(18, 564, 16);
		public static string CachedString19() => StringTable.CachedStrings[19] ?? StringTable.LoadString(19, 580, 27);
		public static string CachedString20() => StringTable.CachedStrings[20] ?? StringTable.LoadString(20, 607, 15);
		public static string CachedString21() => StringTable.CachedStrings[21] ?? StringTable.LoadString(21, 622, 26);
		public static string CachedString22() => StringTable.CachedStrings[22] ?? StringTable.LoadString(22, 648, 13);
		public static string CachedString23() => StringTable.CachedStrings[23] ?? StringTable.LoadString(23, 661, 18);
		public static string CachedString24() => StringTable.CachedStrings[24] ?? StringTable.LoadString(24, 679, 23);
		public static string CachedString25() => StringTable.CachedStrings[25] ?? StringTable.LoadString(25, 702, 31);
		public static string CachedString26() => StringTable.CachedStrings[26] ?? StringTable.LoadString(26, 733, 12);
		/// <summary>
		/// 745 is 733 + 12, the end of slot 26. A 33-byte slice here ends at 777, and slot 28 picks
		/// up at 778.
		/// </summary>
		public static string CachedString27() => StringTable.CachedStrings[27] ?? StringTable.LoadString(27, 745, 33);
		public static string CachedString28() => StringTable.CachedStrings[28] ?? StringTable.LoadString(28, 778, 28);
		public static string CachedString29() => StringTable.CachedStrings[29] ?? StringTable.LoadString(29, 806, 21);
		public static string CachedString30() => StringTable.CachedStrings[30] ?? StringTable.LoadString(30, 827, 17);
		public static string CachedString31() => StringTable.CachedStrings[31] ?? StringTable.LoadString(31, 844, 12);
		public static string CachedString32() => StringTable.CachedStrings[32] ?? StringTable.LoadString(32, 856, 11);
		public static string CachedString33() => StringTable.CachedStrings[33] ?? StringTable.LoadString(33, 867, 32);
		public static string CachedString34() => StringTable.CachedStrings[34] ?? StringTable.LoadString(34, 899, 27);
		public static string CachedString35() => StringTable.CachedStrings[35] ?? StringTable.LoadString(35, 926, 31);
		public static string CachedString36() => StringTable.CachedStrings[36] ?? StringTable.LoadString(36, 957, 9);
		public static string CachedString37() => StringTable.CachedStrings[37] ?? StringTable.LoadString(37, 966, 17);
		public static string CachedString38() => StringTable.CachedStrings[38] ?? StringTable.LoadString(38, 983, 14);
		public static string CachedString39() => StringTable.CachedStrings[39] ?? StringTable.LoadString(39, 997, 9);
		public static string CachedString40() => StringTable.CachedStrings[40] ?? StringTable.LoadString(40, 1006, 22);
		/// <summary>
		/// A 3-byte slice at 1028. Because the length is so short, even one multi-byte UTF-8
		/// sequence would change the character count. Three 1-byte characters give a string of
		/// length 3, while one 3-byte sequence gives a string of length 1.
		/// </summary>
		public static string CachedString41() => StringTable.CachedStrings[41] ?? StringTable.LoadString(41, 1028, 3);
		/// <summary>
		/// Two bytes starting at 1031 (1028 + 3). The slice ends at 1032, and slot 43 starts at
		/// 1033.
		/// </summary>
		public static string CachedString42() => StringTable.CachedStrings[42] ?? StringTable.LoadString(42, 1031, 2);
		public static string CachedString43() => StringTable.CachedStrings[43] ?? StringTable.LoadString(43, 1033, 15);
		public static string CachedString44() => StringTable.CachedStrings[44] ?? StringTable.LoadString(44, 1048, 25);
		public static string CachedString45() => StringTable.CachedStrings[45] ?? StringTable.LoadString(45, 1073, 20);
		public static string CachedString46() => StringTable.CachedStrings[46] ?? StringTable.LoadString(46, 1093, 28);
		public static string CachedString47() => StringTable.CachedStrings[47] ?? StringTable.LoadString(47, 1121, 48);
		public static string CachedString48() => StringTable.CachedStrings[48] ?? StringTable.LoadString(48, 1169, 32);
		public static string CachedString49() => StringTable.CachedStrings[49] ?? StringTable.LoadString(49, 1201, 31);
		/// <summary>
		/// 1201 + 31 = 1232 sets this offset. The 33 bytes run to 1264, with slot 51 at 1265.
		/// </summary>
		public static string CachedString50() => StringTable.CachedStrings[50] ?? StringTable.LoadString(50, 1232, 33);
		public static string CachedString51() => StringTable.CachedStrings[51] ?? StringTable.LoadString(51, 1265, 30);
		public static string CachedString52() => StringTable.CachedStrings[52] ?? StringTable.LoadString(52, 1295, 24);
		public static string CachedString53() => StringTable.CachedStrings[53] ?? StringTable.LoadString(53, 1319, 41);
		public static string CachedString54() => StringTable.CachedStrings[54] ?? StringTable.LoadString(54, 1360, 36);
		public static string CachedString55() => StringTable.CachedStrings[55] ?? StringTable.LoadString(55, 1396, 27);
		public static string CachedString56() => StringTable.CachedStrings[56] ?? StringTable.LoadString(56, 1423, 46);
		public static string CachedString57() => StringTable.CachedStrings[57] ?? StringTable.LoadString(57, 1469, 19);
		public static string CachedString58() => StringTable.CachedStrings[58] ?? StringTable.LoadString(58, 1488, 24);
		public static string CachedString59() => StringTable.CachedStrings[59] ?? StringTable.LoadString(59, 1512, 23);
		public static string CachedString60() => StringTable.CachedStrings[60] ?? StringTable.LoadString(60, 1535, 39);
		public static string CachedString61() => StringTable.CachedStrings[61] ?? StringTable.LoadString(61, 1574, 36);
		public static string CachedString62() => StringTable.CachedStrings[62] ?? StringTable.LoadString(62, 1610, 40);
		public static string CachedString63() => StringTable.CachedStrings[63] ?? StringTable.LoadString(63, 1650, 35);
		public static string CachedString64() => StringTable.CachedStrings[64] ?? StringTable.LoadString(64, 1685, 22);
		public static string CachedString65() => StringTable.CachedStrings[65] ?? StringTable.LoadString(65, 1707, 35);
		public static string CachedString66() => StringTable.CachedStrings[66] ?? StringTable.LoadString(66, 1742, 33);
		public static string CachedString67() => StringTable.CachedStrings[67] ?? StringTable.LoadString(67, 1775, 25);
		public static string CachedString68() => StringTable.CachedStrings[68] ?? StringTable.LoadString(68, 1800, 46);
		public static string CachedString69() => StringTable.CachedStrings[69] ?? StringTable.LoadString(69, 1846, 41);
		public static string CachedString70() => StringTable.CachedStrings[70] ?? StringTable.LoadString(70, 1887, 36);
		public static string CachedString71() => StringTable.CachedStrings[71] ?? StringTable.LoadString(71, 1923, 28);
		public static string CachedString72() => StringTable.CachedStrings[72] ?? StringTable.LoadString(72, 1951, 49);
		/// <summary>
		/// The chain first reaches four digits at 1000 and is 2000 here, reached through 1951 + 49
		/// from slot 72. The offset is a plain int literal, so no arithmetic happens at run time.
		/// The sum is fixed at build time and must be kept by hand.
		/// </summary>
		public static string CachedString73() => StringTable.CachedStrings[73] ?? StringTable.LoadString(73, 2000, 44);
		public static string CachedString74() => StringTable.CachedStrings[74] ?? StringTable.LoadString(74, 2044, 22);
		public static string CachedString75() => StringTable.CachedStrings[75] ?? StringTable.LoadString(75, 2066, 39);
		public static string CachedString76() => StringTable.CachedStrings[76] ?? StringTable.LoadString(76, 2105, 26);
		public static string CachedString77() => StringTable.CachedStrings[77] ?? StringTable.LoadString(77, 2131, 40);
		public static string CachedString78() => StringTable.CachedStrings[78] ?? StringTable.LoadString(78, 2171, 39);
		public static string CachedString79() => StringTable.CachedStrings[79] ?? StringTable.LoadString(79, 2210, 43);
		public static string CachedString80() => StringTable.CachedStrings[80] ?? StringTable.LoadString(80, 2253, 47);
		public static string CachedString81() => StringTable.CachedStrings[81] ?? StringTable.LoadString(81, 2300, 42);
		public static string CachedString82() => StringTable.CachedStrings[82] ?? StringTable.LoadString(82, 2342, 22);
		public static string CachedString83() => StringTable.CachedStrings[83] ?? StringTable.LoadString(83, 2364, 36);
		public static string CachedString84() => StringTable.CachedStrings[84] ?? StringTable.LoadString(84, 2400, 35);
		public static string CachedString85() => StringTable.CachedStrings[85] ?? StringTable.LoadString(85, 2435, 36);
		public static string CachedString86() => StringTable.CachedStrings[86] ?? StringTable.LoadString(86, 2471, 43);
		public static string CachedString87() => StringTable.CachedStrings[87] ?? StringTable.LoadString(87, 2514, 38);
		public static string CachedString88() => StringTable.CachedStrings[88] ?? StringTable.LoadString(88, 2552, 29);
		public static string CachedString89() => StringTable.CachedStrings[89] ?? StringTable.LoadString(89, 2581, 25);
		public static string CachedString90() => StringTable.CachedStrings[90] ?? StringTable.LoadString(90, 2606, 39);
		public static string CachedString91() => StringTable.CachedStrings[91] ?? StringTable.LoadString(91, 2645, 26);
		public static string CachedString92() => StringTable.CachedStrings[92] ?? StringTable.LoadString(92, 2671, 51);
		public static string CachedString93() => StringTable.CachedStrings[93] ?? StringTable.LoadString(93, 2722, 50);
		public static string CachedString94() => StringTable.CachedStrings[94] ?? StringTable.LoadString(94, 2772, 39);
		public static string CachedString95() => StringTable.CachedStrings[95] ?? StringTable.LoadString(95, 2811, 45);
		public static string CachedString96() => StringTable.CachedStrings[96] ?? StringTable.LoadString(96, 2856, 34);
		/// <summary>
		/// A 10-byte slice at 2890, the sum of slot 96's 2856 and its length 34. It ends at 2899,
		/// leaving 2900 for slot 98.
		/// </summary>
		public static string CachedString97() => StringTable.CachedStrings[97] ?? StringTable.LoadString(97, 2890, 10);
		public static string CachedString98() => StringTable.CachedStrings[98] ?? StringTable.LoadString(98, 2900, 24);
		/// <summary>
		/// Five bytes at 2924 run to 2928. The next slot then takes just the single byte at 2929.
		/// </summary>
		public static string CachedString99() => StringTable.CachedStrings[99] ?? StringTable.LoadString(99, 2924, 5);
		/// <summary>
		/// A 1-byte slice at 2929 always decodes to exactly one character. A byte below 0x80 maps
		/// to that character. A lone byte of 0x80 or above is not a complete UTF-8 sequence, so
		/// Encoding.UTF8 yields the replacement character U+FFFD in its place.
		/// </summary>
		public static string CachedString100() => StringTable.CachedStrings[100] ?? StringTable.LoadString(100, 2929, 1);
		public static string CachedString101() => StringTable.CachedStrings[101] ?? StringTable.LoadString(101, 2930, 20);
		public static string CachedString102() => StringTable.CachedStrings[102] ?? StringTable.LoadString(102, 2950, 17);
		public static string CachedString103() => StringTable.CachedStrings[103] ?? StringTable.LoadString(103, 2967, 29);
		/// <summary>
		/// 29 bytes from 2996 end at 3024 inclusive. That leaves 3025 as the first of six 1-byte
		/// slots.
		/// </summary>
		public static string CachedString104() => StringTable.CachedStrings[104] ?? StringTable.LoadString(104, 2996, 29);
		/// <summary>
		/// First of six consecutive 1-byte slots at 3025 through 3030, one position each. Each of
		/// the six still has its own cache entry, 105 through 110, so each is decoded on its own
		/// first call.
		/// </summary>
		public static string CachedString105() => StringTable.CachedStrings[105] ?? StringTable.LoadString(105, 3025, 1);
		public static string CachedString106() => StringTable.CachedStrings[106] ?? StringTable.LoadString(106, 3026, 1);
		public static string CachedString107() => StringTable.CachedStrings[107] ?? StringTable.LoadString(107, 3027, 1);
		public static string CachedString108() => StringTable.CachedStrings[108] ?? StringTable.LoadString(108, 3028, 1);
		public static string CachedString109() => StringTable.CachedStrings[109] ?? StringTable.LoadString(109, 3029, 1);
		/// <summary>
		/// Last 1-byte slot of the run, at 3030. Slot 111 therefore opens at 3031, with the 5 bytes
		/// running to 3035.
		/// </summary>
		public static string CachedString110() => StringTable.CachedStrings[110] ?? StringTable.LoadString(110, 3030, 1);
		/// <summary>
		/// 3031 + 5 = 3036, the offset of slot 112, which also has length 5.
		/// </summary>
		public static string CachedString111() => StringTable.CachedStrings[111] ?? StringTable.LoadString(111, 3031, 5);
		public static string CachedString112() => StringTable.CachedStrings[112] ?? StringTable.LoadString(112, 3036, 5);
		public static string CachedString113() => StringTable.CachedStrings[113] ?? StringTable.LoadString(113, 3041, 4);
		public static string CachedString114() => StringTable.CachedStrings[114] ?? StringTable.LoadString(114, 3045, 4);
		public static string CachedString115() => StringTable.CachedStrings[115] ?? StringTable.LoadString(115, 3049, 4);
		public static string CachedString116() => StringTable.CachedStrings[116] ?? StringTable.LoadString(116, 3053, 5);
		public static string CachedString117() => StringTable.CachedStrings[117] ?? StringTable.LoadString(117, 3058, 11);
		/// <summary>
		/// 3069 is 3058 + 11 from slot 117. This slot and slot 119 are both 8 bytes, at 3069 and
		/// 3077, and slot 120 starts at 3085.
		/// </summary>
		public static string CachedString118() => StringTable.CachedStrings[118] ?? StringTable.LoadString(118, 3069, 8);
		public static string CachedString119() => StringTable.CachedStrings[119] ?? StringTable.LoadString(119, 3077, 8);
		public static string CachedString120() => StringTable.CachedStrings[120] ?? StringTable.LoadString(120, 3085, 10);
		/// <summary>
		/// Four 6-byte slots sit back to back here: 3095, 3101, 3107 and 3113. Slot 125 then begins
		/// at 3119 (3113 + 6).
		/// </summary>
		public static string CachedString121() => StringTable.CachedStrings[121] ?? StringTable.LoadString(121, 3095, 6);
		public static string CachedString122() => StringTable.CachedStrings[122] ?? StringTable.LoadString(122, 3101, 6);
		public static string CachedString123() => StringTable.CachedStrings[123] ?? StringTable.LoadString(123, 3107, 6);
		public static string CachedString124() => StringTable.CachedStrings[124] ?? StringTable.LoadString(124, 3113, 6);
		/// <summary>
		/// A 27-byte slice from 3119 through 3145. This is the largest slot between slot 104 and
		/// slot 136.
		/// </summary>
		public static string CachedString125() => StringTable.CachedStrings[125] ?? StringTable.LoadString(125, 3119, 27);
		public static string CachedString126() => StringTable.CachedStrings[126] ?? StringTable.LoadString(126, 3146, 12);
		public static string CachedString127() => StringTable.CachedStrings[127] ?? StringTable.LoadString(127, 3158, 16);
		public static string CachedString128() => StringTable.CachedStrings[128] ?? StringTable.LoadString(128, 3174, 16);
		public static string CachedString129() => StringTable.CachedStrings[129] ?? StringTable.LoadString(129, 3190, 12);
		public static string CachedString130() => StringTable.CachedStrings[130] ?? StringTable.LoadString(130, 3202, 16);
		public static string CachedString131() => StringTable.CachedStrings[131] ?? StringTable.LoadString(131, 3218, 16);
		public static string CachedString132() => StringTable.CachedStrings[132] ?? StringTable.LoadString(132, 3234, 9);
		public static string CachedString133() => StringTable.CachedStrings[133] ?? StringTable.LoadString(133, 3243, 9);
		public static string CachedString134() => StringTable.CachedStrings[134] ?? StringTable.LoadString(134, 3252, 10);
		public static string CachedString135() => StringTable.CachedStrings[135] ?? StringTable.LoadString(135, 3262, 13);
		public static string CachedString136() => StringTable.CachedStrings[136] ?? StringTable.LoadString(136, 3275, 29);
		public static string CachedString137() => StringTable.CachedStrings[137] ?? StringTable.LoadString(137, 3304, 21);
		public static string CachedString138() => StringTable.CachedStrings[138] ?? StringTable.LoadString(138, 3325, 21);
		/// <summary>
		/// 4 bytes at 3346 end at 3349. The two slots that follow take one byte each, at 3350 and
		/// 3351.
		/// </summary>
		public static string CachedString139() => StringTable.CachedStrings[139] ?? StringTable.LoadString(139, 3346, 4);
		public static string CachedString140() => StringTable.CachedStrings[140] ?? StringTable.LoadString(140, 3350, 1);
		/// <summary>
		/// Single byte at 3351. Slot 142 therefore starts at 3352 and begins a run of three 6-byte
		/// slots: 3352, 3358 and 3364.
		/// </summary>
		public static string CachedString141() => StringTable.CachedStrings[141] ?? StringTable.LoadString(141, 3351, 1);
		public static string CachedString142() => StringTable.CachedStrings[142] ?? StringTable.LoadString(142, 3352, 6);
		public static string CachedString143() => StringTable.CachedStrings[143] ?? StringTable.LoadString(143, 3358, 6);
		public static string CachedString144() => StringTable.CachedStrings[144] ?? StringTable.LoadString(144, 3364, 6);
		public static string CachedString145() => StringTable.CachedStrings[145] ?? StringTable.LoadString(145, 3370, 8);
		public static string CachedString146() => StringTable.CachedStrings[146] ?? StringTable.LoadString(146, 3378, 21);
		public static string CachedString147() => StringTable.CachedStrings[147] ?? StringTable.LoadString(147, 3399, 11);
		public static string CachedString148() => StringTable.CachedStrings[148] ?? StringTable.LoadString(148, 3410, 13);
		public static string CachedString149() => StringTable.CachedStrings[149] ?? StringTable.LoadString(149, 3423, 7);
		public static string CachedString150() => StringTable.CachedStrings[150] ?? StringTable.LoadString(150, 3430, 13);
		public static string CachedString151() => StringTable.CachedStrings[151] ?? StringTable.LoadString(151, 3443, 9);
		public static string CachedString152() => StringTable.CachedStrings[152] ?? StringTable.LoadString(152, 3452, 21);
		public static string CachedString153() => StringTable.CachedStrings[153] ?? StringTable.LoadString(153, 3473, 21);
		public static string CachedString154() => StringTable.CachedStrings[154] ?? StringTable.LoadString(154, 3494, 15);
		public static string CachedString155() => StringTable.CachedStrings[155] ?? StringTable.LoadString(155, 3509, 5);
		public static string CachedString156() => StringTable.CachedStrings[156] ?? StringTable.LoadString(156, 3514, 9);
		public static string CachedString157() => StringTable.CachedStrings[157] ?? StringTable.LoadString(157, 3523, 9);
		public static string CachedString158() => StringTable.CachedStrings[158] ?? StringTable.LoadString(158, 3532, 4);
		public static string CachedString159() => StringTable.CachedStrings[159] ?? StringTable.LoadString(159, 3536, 7);
		public static string CachedString160() => StringTable.CachedStrings[160] ?? StringTable.LoadString(160, 3543, 5);
		public static string CachedString161() => StringTable.CachedStrings[161] ?? StringTable.LoadString(161, 3548, 4);
		public static string CachedString162() => StringTable.CachedStrings[162] ?? StringTable.LoadString(162, 3552, 7);
		public static string CachedString163() => StringTable.CachedStrings[163] ?? StringTable.LoadString(163, 3559, 5);
		public static string CachedString164() => StringTable.CachedStrings[164] ?? StringTable.LoadString(164, 3564, 3);
		public static string CachedString165() => StringTable.CachedStrings[165] ?? StringTable.LoadString(165, 3567, 4);
		public static string CachedString166() => StringTable.CachedStrings[166] ?? StringTable.LoadString(166, 3571, 8);
		/// <summary>
		/// 28 bytes from 3579 run to 3606, and 3579 + 28 = 3607 is taken by the lone 1-byte slot
		/// 168.
		/// </summary>
		public static string CachedString167() => StringTable.CachedStrings[167] ?? StringTable.LoadString(167, 3579, 28);
		/// <summary>
		/// One byte at 3607, the only 1-byte slot between slot 141 and slot 288. Slot 169 resumes
		/// at 3608 with 5 bytes.
		/// </summary>
		public static string CachedString168() => StringTable.CachedStrings[168] ?? StringTable.LoadString(168, 3607, 1);
		public static string CachedString169() => StringTable.CachedStrings[169] ?? StringTable.LoadString(169, 3608, 5);
		public static string CachedString170() => StringTable.CachedStrings[170] ?? StringTable.LoadString(170, 3613, 21);
		public static string CachedString171() => StringTable.CachedStrings[171] ?? StringTable.LoadString(171, 3634, 13);
		public static string CachedString172() => StringTable.CachedStrings[172] ?? StringTable.LoadString(172, 3647, 9);
		public static string CachedString173() => StringTable.CachedStrings[173] ?? StringTable.LoadString(173, 3656, 15);
		public static string CachedString174() => StringTable.CachedStrings[174] ?? StringTable.LoadString(174, 3671, 9);
		public static string CachedString175() => StringTable.CachedStrings[175] ?? StringTable.LoadString(175, 3680, 12);
		public static string CachedString176() => StringTable.CachedStrings[176] ?? StringTable.LoadString(176, 3692, 10);
		public static string CachedString177() => StringTable.CachedStrings[177] ?? StringTable.LoadString(177, 3702, 8);
		public static string CachedString178() => StringTable.CachedStrings[178] ?? StringTable.LoadString(178, 3710, 17);
		public static string CachedString179() => StringTable.CachedStrings[179] ?? StringTable.LoadString(179, 3727, 13);
		public static string CachedString180() => StringTable.CachedStrings[180] ?? StringTable.LoadString(180, 3740, 15);
		/// <summary>
		/// Slots 181 and 182 both take 6 bytes: 3755 to 3760 and 3761 to 3766. Slot 183 opens at
		/// 3767.
		/// </summary>
		public static string CachedString181() => StringTable.CachedStrings[181] ?? StringTable.LoadString(181, 3755, 6);
		public static string CachedString182() => StringTable.CachedStrings[182] ?? StringTable.LoadString(182, 3761, 6);
		public static string CachedString183() => StringTable.CachedStrings[183] ?? StringTable.LoadString(183, 3767, 8);
		public static string CachedString184() => StringTable.CachedStrings[184] ?? StringTable.LoadString(184, 3775, 4);
		public static string CachedString185() => StringTable.CachedStrings[185] ?? StringTable.LoadString(185, 3779, 4);
		public static string CachedString186() => StringTable.CachedStrings[186] ?? StringTable.LoadString(186, 3783, 29);
		/// <summary>
		/// The longest slot of the first two hundred: 56 bytes from 3812 to 3867. 3812 + 56 = 3868
		/// is the offset of slot 188.
		/// </summary>
		public static string CachedString187() => StringTable.CachedStrings[187] ?? StringTable.LoadString(187, 3812, 56);
		public static string CachedString188() => StringTable.CachedStrings[188] ?? StringTable.LoadString(188, 3868, 8);
		public static string CachedString189() => StringTable.CachedStrings[189] ?? StringTable.LoadString(189, 3876, 12);
		public static string CachedString190() => StringTable.CachedStrings[190] ?? StringTable.LoadString(190, 3888, 13);
		public static string CachedString191() => StringTable.CachedStrings[191] ?? StringTable.LoadString(191, 3901, 16);
		public static string CachedString192() => StringTable.CachedStrings[192] ?? StringTable.LoadString(192, 3917, 15);
		public static string CachedString193() => StringTable.CachedStrings[193] ?? StringTable.LoadString(193, 3932, 9);
		/// <summary>
		/// Three 7-byte slots follow in turn, at 3941, 3948 and 3955. They end at 3961, and slot
		/// 197 uses 3962.
		/// </summary>
		public static string CachedString194() => StringTable.CachedStrings[194] ?? StringTable.LoadString(194, 3941, 7);
		public static string CachedString195() => StringTable.CachedStrings[195] ?? StringTable.LoadString(195, 3948, 7);
		public static string CachedString196() => StringTable.CachedStrings[196] ?? StringTable.LoadString(196, 3955, 7);
		public static string CachedString197() => StringTable.CachedStrings[197] ?? StringTable.LoadString(197, 3962, 5);
		public static string CachedString198() => StringTable.CachedStrings[198] ?? StringTable.LoadString(198, 3967, 7);
		public static string CachedString199() => StringTable.CachedStrings[199] ?? StringTable.LoadString(199, 3974, 4);
		/// <summary>
		/// 31 bytes starting at 3978 (3974 + 4 from slot 199) end at 4008. Slot 201 is at 4009.
		/// </summary>
		public static string CachedString200() => StringTable.CachedStrings[200] ?? StringTable.LoadString(200, 3978, 31);
		public static string CachedString201() => StringTable.CachedStrings[201] ?? StringTable.LoadString(201, 4009, 9);
		public static string CachedString202() => StringTable.CachedStrings[202] ?? StringTable.LoadString(202, 4018, 18);
		public static string CachedString203() => StringTable.CachedStrings[203] ?? StringTable.LoadString(203, 4036, 17);
		public static string CachedString204() => StringTable.CachedStrings[204] ?? StringTable.LoadString(204, 4053, 15);
		public static string CachedString205() => StringTable.CachedStrings[205] ?? StringTable.LoadString(205, 4068, 15);
		public static string CachedString206() => StringTable.CachedStrings[206] ?? StringTable.LoadString(206, 4083, 16);
		public static string CachedString207() => StringTable.CachedStrings[207] ?? StringTable.LoadString(207, 4099, 27);
		public static string CachedString208() => StringTable.CachedStrings[208] ?? StringTable.LoadString(208, 4126, 14);
		public static string CachedString209() => StringTable.CachedStrings[209] ?? StringTable.LoadString(209, 4140, 14);
		public static string CachedString210() => StringTable.CachedStrings[210] ?? StringTable.LoadString(210, 4154, 4);
		public static string CachedString211() => StringTable.CachedStrings[211] ?? StringTable.LoadString(211, 4158, 23);
		public static string CachedString212() => StringTable.CachedStrings[212] ?? StringTable.LoadString(212, 4181, 12);
		public static string CachedString213() => StringTable.CachedStrings[213] ?? StringTable.LoadString(213, 4193, 28);
		public static string CachedString214() => StringTable.CachedStrings[214] ?? StringTable.LoadString(214, 4221, 7);
		public static string CachedString215() => StringTable.CachedStrings[215] ?? StringTable.LoadString(215, 4228, 10);
		public static string CachedString216() => StringTable.CachedStrings[216] ?? StringTable.LoadString(216, 4238, 15);
		/// <summary>
		/// 82 bytes from 4253 to 4334. Slot 218 starts at 4335 (4253 + 82). For well-formed UTF-8,
		/// an 82-byte slice decodes to between 28 and 82 UTF-16 characters. The lower bound comes
		/// from 3-byte sequences that each make one character.
		/// </summary>
		public static string CachedString217() => StringTable.CachedStrings[217] ?? StringTable.LoadString(217, 4253, 82);
		public static string CachedString218() => StringTable.CachedStrings[218] ?? StringTable.LoadString(218, 4335, 8);
		public static string CachedString219() => StringTable.CachedStrings[219] ?? StringTable.LoadString(219, 4343, 32);
		public static string CachedString220() => StringTable.CachedStrings[220] ?? StringTable.LoadString(220, 4375, 18);
		public static string CachedString221() => StringTable.CachedStrings[221] ?? StringTable.LoadString(221, 4393, 17);
		public static string CachedString222() => StringTable.CachedStrings[222] ?? StringTable.LoadString(222, 4410, 45);
		public static string CachedString223() => StringTable.CachedStrings[223] ?? StringTable.LoadString(223, 4455, 7);
		public static string CachedString224() => StringTable.CachedStrings[224] ?? StringTable.LoadString(224, 4462, 28);
		public static string CachedString225() => StringTable.CachedStrings[225] ?? StringTable.LoadString(225, 4490, 16);
		public static string CachedString226() => StringTable.CachedStrings[226] ?? StringTable.LoadString(226, 4506, 8);
		public static string CachedString227() => StringTable.CachedStrings[227] ?? StringTable.LoadString(227, 4514, 25);
		public static string CachedString228() => StringTable.CachedStrings[228] ?? StringTable.LoadString(228, 4539, 7);
		public static string CachedString229() => StringTable.CachedStrings[229] ?? StringTable.LoadString(229, 4546, 9);
		public static string CachedString230() => StringTable.CachedStrings[230] ?? StringTable.LoadString(230, 4555, 7);
		public static string CachedString231() => StringTable.CachedStrings[231] ?? StringTable.LoadString(231, 4562, 4);
		public static string CachedString232() => StringTable.CachedStrings[232] ?? StringTable.LoadString(232, 4566, 9);
		public static string CachedString233() => StringTable.CachedStrings[233] ?? StringTable.LoadString(233, 4575, 11);
		/// <summary>
		/// 51 bytes starting at 4586 (4575 + 11). They end at 4636, and slot 235 begins at 4637.
		/// </summary>
		public static string CachedString234() => StringTable.CachedStrings[234] ?? StringTable.LoadString(234, 4586, 51);
		public static string CachedString235() => StringTable.CachedStrings[235] ?? StringTable.LoadString(235, 4637, 7);
		public static string CachedString236() => StringTable.CachedStrings[236] ?? StringTable.LoadString(236, 4644, 20);
		public static string CachedString237() => StringTable.CachedStrings[237] ?? StringTable.LoadString(237, 4664, 22);
		public static string CachedString238() => StringTable.CachedStrings[238] ?? StringTable.LoadString(238, 4686, 12);
		public static string CachedString239() => StringTable.CachedStrings[239] ?? StringTable.LoadString(239, 4698, 9);
		public static string CachedString240() => StringTable.CachedStrings[240] ?? StringTable.LoadString(240, 4707, 19);
		public static string CachedString241() => StringTable.CachedStrings[241] ?? StringTable.LoadString(241, 4726, 21);
		public static string CachedString242() => StringTable.CachedStrings[242] ?? StringTable.LoadString(242, 4747, 10);
		public static string CachedString243() => StringTable.CachedStrings[243] ?? StringTable.LoadString(243, 4757, 6);
		public static string CachedString244() => StringTable.CachedStrings[244] ?? StringTable.LoadString(244, 4763, 32);
		public static string CachedString245() => StringTable.CachedStrings[245] ?? StringTable.LoadString(245, 4795, 37);
		public static string CachedString246() => StringTable.CachedStrings[246] ?? StringTable.LoadString(246, 4832, 11);
		public static string CachedString247() => StringTable.CachedStrings[247] ?? StringTable.LoadString(247, 4843, 10);
		public static string CachedString248() => StringTable.CachedStrings[248] ?? StringTable.LoadString(248, 4853, 9);
		public static string CachedString249() => StringTable.CachedStrings[249] ?? StringTable.LoadString(249, 4862, 4);
		public static string CachedString250() => StringTable.CachedStrings[250] ?? StringTable.LoadString(250, 4866, 7);
		public static string CachedString251() => StringTable.CachedStrings[251] ?? StringTable.LoadString(251, 4873, 14);
		public static string CachedString252() => StringTable.CachedStrings[252] ?? StringTable.LoadString(252, 4887, 10);
		public static string CachedString253() => StringTable.CachedStrings[253] ?? StringTable.LoadString(253, 4897, 15);
		public static string CachedString254() => StringTable.CachedStrings[254] ?? StringTable.LoadString(254, 4912, 9);
		public static string CachedString255() => StringTable.CachedStrings[255] ?? StringTable.LoadString(255, 4921, 7);
		public static string CachedString256() => StringTable.CachedStrings[256] ?? StringTable.LoadString(256, 4928, 9);
		public static string CachedString257() => StringTable.CachedStrings[257] ?? StringTable.LoadString(257, 4937, 9);
		public static string CachedString258() => StringTable.CachedStrings[258] ?? StringTable.LoadString(258, 4946, 7);
		public static string CachedString259() => StringTable.CachedStrings[259] ?? StringTable.LoadString(259, 4953, 7);
		/// <summary>
		/// Slots 260 through 263 are all 6 bytes: 4960, 4966, 4972 and 4978. Slot 264 then starts
		/// at 4984.
		/// </summary>
		public static string CachedString260() => StringTable.CachedStrings[260] ?? StringTable.LoadString(260, 4960, 6);
		public static string CachedString261() => StringTable.CachedStrings[261] ?? StringTable.LoadString(261, 4966, 6);
		public static string CachedString262() => StringTable.CachedStrings[262] ?? StringTable.LoadString(262, 4972, 6);
		public static string CachedString263() => StringTable.CachedStrings[263] ?? StringTable.LoadString(263, 4978, 6);
		public static string CachedString264() => StringTable.CachedStrings[264] ?? StringTable.LoadString(264, 4984, 9);
		public static string CachedString265() => StringTable.CachedStrings[265] ?? StringTable.LoadString(265, 4993, 18);
		public static string CachedString266() => StringTable.CachedStrings[266] ?? StringTable.LoadString(266, 5011, 19);
		public static string CachedString267() => StringTable.CachedStrings[267] ?? StringTable.LoadString(267, 5030, 19);
		public static string CachedString268() => StringTable.CachedStrings[268] ?? StringTable.LoadString(268, 5049, 16);
		public static string CachedString269() => StringTable.CachedStrings[269] ?? StringTable.LoadString(269, 5065, 17);
		public static string CachedString270() => StringTable.CachedStrings[270] ?? StringTable.LoadString(270, 5082, 14);
		public static string CachedString271() => StringTable.CachedStrings[271] ?? StringTable.LoadString(271, 5096, 15);
		/// <summary>
		/// 11 bytes at 5111, the first of three equal slices at 5111, 5122 and 5133. Slot 275
		/// starts at 5144.
		/// </summary>
		public static string CachedString272() => StringTable.CachedStrings[272] ?? StringTable.LoadString(272, 5111, 11);
		public static string CachedString273() => StringTable.CachedStrings[273] ?? StringTable.LoadString(273, 5122, 11);
		public static string CachedString274() => StringTable.CachedStrings[274] ?? StringTable.LoadString(274, 5133, 11);
		public static string CachedString275() => StringTable.CachedStrings[275] ?? StringTable.LoadString(275, 5144, 29);
		public static string CachedString276() => StringTable.CachedStrings[276] ?? StringTable.LoadString(276, 5173, 4);
		public static string CachedString277() => StringTable.CachedStrings[277] ?? StringTable.LoadString(277, 5177, 7);
		public static string CachedString278() => StringTable.CachedStrings[278] ?? StringTable.LoadString(278, 5184, 4);
		public static string CachedString279() => StringTable.CachedStrings[279] ?? StringTable.LoadString(279, 5188, 5);
		/// <summary>
		/// A 30-byte slice, 5193 through 5222, reached from 5188 + 5 at slot 279.
		/// </summary>
		public static string CachedString280() => StringTable.CachedStrings[280] ?? StringTable.LoadString(280, 5193, 30);
		public static string CachedString281() => StringTable.CachedStrings[281] ?? StringTable.LoadString(281, 5223, 9);
		public static string CachedString282() => StringTable.CachedStrings[282] ?? StringTable.LoadString(282, 5232, 10);
		public static string CachedString283() => StringTable.CachedStrings[283] ?? StringTable.LoadString(283, 5242, 7);
		public static string CachedString284() => StringTable.CachedStrings[284] ?? StringTable.LoadString(284, 5249, 9);
		public static string CachedString285() => StringTable.CachedStrings[285] ?? StringTable.LoadString(285, 5258, 10);
		public static string CachedString286() => StringTable.CachedStrings[286] ?? StringTable.LoadString(286, 5268, 10);
		public static string CachedString287() => StringTable.CachedStrings[287] ?? StringTable.LoadString(287, 5278, 7);
		/// <summary>
		/// First of six 1-byte slots, at positions 5285 through 5290. Like the earlier single-byte
		/// slots, each decodes to exactly one character and is cached separately under indices 288
		/// to 293.
		/// </summary>
		public static string CachedString288() => StringTable.CachedStrings[288] ?? StringTable.LoadString(288, 5285, 1);
		public static string CachedString289() => StringTable.CachedStrings[289] ?? StringTable.LoadString(289, 5286, 1);
		public static string CachedString290() => StringTable.CachedStrings[290] ?? StringTable.LoadString(290, 5287, 1);
		public static string CachedString291() => StringTable.CachedStrings[291] ?? StringTable.LoadString(291, 5288, 1);
		public static string CachedString292() => StringTable.CachedStrings[292] ?? StringTable.LoadString(292, 5289, 1);
		public static string CachedString293() => StringTable.CachedStrings[293] ?? StringTable.LoadString(293, 5290, 1);
		/// <summary>
		/// 5291 follows the last single byte at 5290. This slot takes 4 bytes, 5291 to 5294, and
		/// slot 295 starts at 5295.
		/// </summary>
		public static string CachedString294() => StringTable.CachedStrings[294] ?? StringTable.LoadString(294, 5291, 4);
		public static string CachedString295() => StringTable.CachedStrings[295] ?? StringTable.LoadString(295, 5295, 10);
		public static string CachedString296() => StringTable.CachedStrings[296] ?? StringTable.LoadString(296, 5305, 13);
		public static string CachedString297() => StringTable.CachedStrings[297] ?? StringTable.LoadString(297, 5318, 12);
		public static string CachedString298() => StringTable.CachedStrings[298] ?? StringTable.LoadString(298, 5330, 14);
		public static string CachedString299() => StringTable.CachedStrings[299] ?? StringTable.LoadString(299, 5344, 10);
		public static string CachedString300() => StringTable.CachedStrings[300] ?? StringTable.LoadString(300, 5354, 10);
		public static string CachedString301() => StringTable.CachedStrings[301] ?? StringTable.LoadString(301, 5364, 7);
		public static string CachedString302() => StringTable.CachedStrings[302] ?? StringTable.LoadString(302, 5371, 5);
		public static string CachedString303() => StringTable.CachedStrings[303] ?? StringTable.LoadString(303, 5376, 6);
		public static string CachedString304() => StringTable.CachedStrings[304] ?? StringTable.LoadString(304, 5382, 4);
		public static string CachedString305() => StringTable.CachedStrings[305] ?? StringTable.LoadString(305, 5386, 4);
		public static string CachedString306() => StringTable.CachedStrings[306] ?? StringTable.LoadString(306, 5390, 5);
		public static string CachedString307() => StringTable.CachedStrings[307] ?? StringTable.LoadString(307, 5395, 10);
		public static string CachedString308() => StringTable.CachedStrings[308] ?? StringTable.LoadString(308, 5405, 9);
		public static string CachedString309() => StringTable.CachedStrings[309] ?? StringTable.LoadString(309, 5414, 11);
		public static string CachedString310() => StringTable.CachedStrings[310] ?? StringTable.LoadString(310, 5425, 7);
		public static string CachedString311() => StringTable.CachedStrings[311] ?? StringTable.LoadString(311, 5432, 5);
		public static string CachedString312() => StringTable.CachedStrings[312] ?? StringTable.LoadString(312, 5437, 12);
		public static string CachedString313() => StringTable.CachedStrings[313] ?? StringTable.LoadString(313, 5449, 12);
		public static string CachedString314() => StringTable.CachedStrings[314] ?? StringTable.LoadString(314, 5461, 14);
		public static string CachedString315() => StringTable.CachedStrings[315] ?? StringTable.LoadString(315, 5475, 15);
		public static string CachedString316() => StringTable.CachedStrings[316] ?? StringTable.LoadString(316, 5490, 13);
		public static string CachedString317() => StringTable.CachedStrings[317] ?? StringTable.LoadString(317, 5503, 13);
		public static string CachedString318() => StringTable.CachedStrings[318] ?? StringTable.LoadString(318, 5516, 20);
		/// <summary>
		/// 27 bytes from 5536 to 5562. The offset comes from slot 318: 5516 + 20 = 5536.
		/// </summary>
		public static string CachedString319() => StringTable.CachedStrings[319] ?? StringTable.LoadString(319, 5536, 27);
		public static string CachedString320() => StringTable.CachedStrings[320] ?? StringTable.LoadString(320, 5563, 17);
		public static string CachedString321() => StringTable.CachedStrings[321] ?? StringTable.LoadString(321, 5580, 3);
		public static string CachedString322() => StringTable.CachedStrings[322] ?? StringTable.LoadString(322, 5583, 16);
		public static string CachedString323() => StringTable.CachedStrings[323] ?? StringTable.LoadString(323, 5599, 19);
		public static string CachedString324() => StringTable.CachedStrings[324] ?? StringTable.LoadString(324, 5618, 18);
		public static string CachedString325() => StringTable.CachedStrings[325] ?? StringTable.LoadString(325, 5636, 9);
		public static string CachedString326() => StringTable.CachedStrings[326] ?? StringTable.LoadString(326, 5645, 10);
		public static string CachedString327() => StringTable.CachedStrings[327] ?? StringTable.LoadString(327, 5655, 11);
		public static string CachedString328() => StringTable.CachedStrings[328] ?? StringTable.LoadString(328, 5666, 13);
		/// <summary>
		/// Slots 329, 330 and 331 each cover 10 bytes, at 5679, 5689 and 5699. Slot 332 begins at
		/// 5709.
		/// </summary>
		public static string CachedString329() => StringTable.CachedStrings[329] ?? StringTable.LoadString(329, 5679, 10);
		public static string CachedString330() => StringTable.CachedStrings[330] ?? StringTable.LoadString(330, 5689, 10);
		public static string CachedString331() => StringTable.CachedStrings[331] ?? StringTable.LoadString(331, 5699, 10);
		public static string CachedString332() => StringTable.CachedStrings[332] ?? StringTable.LoadString(332, 5709, 11);
		public static string CachedString333() => StringTable.CachedStrings[333] ?? StringTable.LoadString(333, 5720, 9);
		public static string CachedString334() => StringTable.CachedStrings[334] ?? StringTable.LoadString(334, 5729, 9);
		public static string CachedString335() => StringTable.CachedStrings[335] ?? StringTable.LoadString(335, 5738, 15);
		public static string CachedString336() => StringTable.CachedStrings[336] ?? StringTable.LoadString(336, 5753, 8);
		/// <summary>
		/// 34 bytes at 5761, from 5753 + 8, run to 5794. Slot 338 takes the 4 bytes at 5795.
		/// </summary>
		public static string CachedString337() => StringTable.CachedStrings[337] ?? StringTable.LoadString(337, 5761, 34);
		public static string CachedString338() => StringTable.CachedStrings[338] ?? StringTable.LoadString(338, 5795, 4);
		public static string CachedString339() => StringTable.CachedStrings[339] ?? StringTable.LoadString(339, 5799, 12);
		public static string CachedString340() => StringTable.CachedStrings[340] ?? StringTable.LoadString(340, 5811, 13);
		/// <summary>
		/// Three 1-byte slots at 5824, 5825 and 5826, followed by a 2-byte slot at 5827. That slot
		/// ends at 5828, so slot 345 starts at 5829.
		/// </summary>
		public static string CachedString341() => StringTable.CachedStrings[341] ?? StringTable.LoadString(341, 5824, 1);
		public static string CachedString342() => StringTable.CachedStrings[342] ?? StringTable.LoadString(342, 5825, 1);
		public static string CachedString343() => StringTable.CachedStrings[343] ?? StringTable.LoadString(343, 5826, 1);
		/// <summary>
		/// Two bytes at 5827. For UTF-8 this is either two 1-byte characters or one 2-byte
		/// sequence, which makes a string of length 2 or length 1. Callers should not assume the
		/// character count equals the byte length.
		/// </summary>
		public static string CachedString344() => StringTable.CachedStrings[344] ?? StringTable.LoadString(344, 5827, 2);
		public static string CachedString345() => StringTable.CachedStrings[345] ?? StringTable.LoadString(345, 5829, 12);
		public static string CachedString346() => StringTable.CachedStrings[346] ?? StringTable.LoadString(346, 5841, 8);
		public static string CachedString347() => StringTable.CachedStrings[347] ?? StringTable.LoadString(347, 5849, 23);
		public static string CachedString348() => StringTable.CachedStrings[348] ?? StringTable.LoadString(348, 5872, 17);
		public static string CachedString349() => StringTable.CachedStrings[349] ?? StringTable.LoadString(349, 5889, 17);
		public static string CachedString350() => StringTable.CachedStrings[350] ?? StringTable.LoadString(350, 5906, 18);
		public static string CachedString351() => StringTable.CachedStrings[351] ?? StringTable.LoadString(351, 5924, 17);
		public static string CachedString352() => StringTable.CachedStrings[352] ?? StringTable.LoadString(352, 5941, 19);
		public static string CachedString353() => StringTable.CachedStrings[353] ?? StringTable.LoadString(353, 5960, 18);
		public static string CachedString354() => StringTable.CachedStrings[354] ?? StringTable.LoadString(354, 5978, 17);
		public static string CachedString355() => StringTable.CachedStrings[355] ?? StringTable.LoadString(355, 5995, 8);
		public static string CachedString356() => StringTable.CachedStrings[356] ?? StringTable.LoadString(356, 6003, 13);
		public static string CachedString357() => StringTable.CachedStrings[357] ?? StringTable.LoadString(357, 6016, 15);
		public static string CachedString358() => StringTable.CachedStrings[358] ?? StringTable.LoadString(358, 6031, 10);
		/// <summary>
		/// Five consecutive 12-byte slots: 6041, 6053, 6065, 6077 and 6089, each offset 12 above
		/// the previous one. Slot 364 then opens at 6101.
		/// </summary>
		public static string CachedString359() => StringTable.CachedStrings[359] ?? StringTable.LoadString(359, 6041, 12);
		public static string CachedString360() => StringTable.CachedStrings[360] ?? StringTable.LoadString(360, 6053, 12);
		public static string CachedString361() => StringTable.CachedStrings[361] ?? StringTable.LoadString(361, 6065, 12);
		public static string CachedString362() => StringTable.CachedStrings[362] ?? StringTable.LoadString(362, 6077, 12);
		public static string CachedString363() => StringTable.CachedStrings[363] ?? StringTable.LoadString(363, 6089, 12);
		public static string CachedString364() => StringTable.CachedStrings[364] ?? StringTable.LoadString(364, 6101, 15);
		public static string CachedString365() => StringTable.CachedStrings[365] ?? StringTable.LoadString(365, 6116, 12);
		public static string CachedString366() => StringTable.CachedStrings[366] ?? StringTable.LoadString(366, 6128, 12);
		public static string CachedString367() => StringTable.CachedStrings[367] ?? StringTable.LoadString(367, 6140, 16);
		public static string CachedString368() => StringTable.CachedStrings[368] ?? StringTable.LoadString(368, 6156, 9);
		public static string CachedString369() => StringTable.CachedStrings[369] ?? StringTable.LoadString(369, 6165, 15);
		public static string CachedString370() => StringTable.CachedStrings[370] ?? StringTable.LoadString(370, 6180, 15);
		public static string CachedString371() => StringTable.CachedStrings[371] ?? StringTable.LoadString(371, 6195, 7);
		public static string CachedString372() => StringTable.CachedStrings[372] ?? StringTable.LoadString(372, 6202, 15);
		public static string CachedString373() => StringTable.CachedStrings[373] ?? StringTable.LoadString(373, 6217, 11);
		/// <summary>
		/// 6228, 6238 and 6248 are three 10-byte slots in a row, ending at 6257. Slot 377 starts at
		/// 6258.
		/// </summary>
		public static string CachedString374() => StringTable.CachedStrings[374] ?? StringTable.LoadString(374, 6228, 10);
		public static string CachedString375() => StringTable.CachedStrings[375] ?? StringTable.LoadString(375, 6238, 10);
		public static string CachedString376() => StringTable.CachedStrings[376] ?? StringTable.LoadString(376, 6248, 10);
		public static string CachedString377() => StringTable.CachedStrings[377] ?? StringTable.LoadString(377, 6258, 18);
		public static string CachedString378() => StringTable.CachedStrings[378] ?? StringTable.LoadString(378, 6276, 10);
		public static string CachedString379() => StringTable.CachedStrings[379] ?? StringTable.LoadString(379, 6286, 14);
		public static string CachedString380() => StringTable.CachedStrings[380] ?? StringTable.LoadString(380, 6300, 28);
		public static string CachedString381() => StringTable.CachedStrings[381] ?? StringTable.LoadString(381, 6328, 12);
		public static string CachedString382() => StringTable.CachedStrings[382] ?? StringTable.LoadString(382, 6340, 12);
		public static string CachedString383() => StringTable.CachedStrings[383] ?? StringTable.LoadString(383, 6352, 20);
		public static string CachedString384() => StringTable.CachedStrings[384] ?? StringTable.LoadString(384, 6372, 12);
		public static string CachedString385() => StringTable.CachedStrings[385] ?? StringTable.LoadString(385, 6384, 7);
		public static string CachedString386() => StringTable.CachedStrings[386] ?? StringTable.LoadString(386, 6391, 11);
		public static string CachedString387() => StringTable.CachedStrings[387] ?? StringTable.LoadString(387, 6402, 10);
		public static string CachedString388() => StringTable.CachedStrings[388] ?? StringTable.LoadString(388, 6412, 15);
		public static string CachedString389() => StringTable.CachedStrings[389] ?? StringTable.LoadString(389, 6427, 10);
		/// <summary>
		/// A run of short slots with lengths 3, 4, 1, 1, 5 and 2, at offsets 6437, 6440, 6444,
		/// 6445, 6446 and 6451. Each offset equals the one before plus that slot's length.
		/// </summary>
		public static string CachedString390() => StringTable.CachedStrings[390] ?? StringTable.LoadString(390, 6437, 3);
		public static string CachedString391() => StringTable.CachedStrings[391] ?? StringTable.LoadString(391, 6440, 4);
		public static string CachedString392() => StringTable.CachedStrings[392] ?? StringTable.LoadString(392, 6444, 1);
		public static string CachedString393() => StringTable.CachedStrings[393] ?? StringTable.LoadString(393, 6445, 1);
		public static string CachedString394() => StringTable.CachedStrings[394] ?? StringTable.LoadString(394, 6446, 5);
		/// <summary>
		/// Two bytes at 6451 close the short run, and slot 396 opens at 6453 with 28 bytes.
		/// </summary>
		public static string CachedString395() => StringTable.CachedStrings[395] ?? StringTable.LoadString(395, 6451, 2);
		public static string CachedString396() => StringTable.CachedStrings[396] ?? StringTable.LoadString(396, 6453, 28);
		public static string CachedString397() => StringTable.CachedStrings[397] ?? StringTable.LoadString(397, 6481, 16);
		public static string CachedString398() => StringTable.CachedStrings[398] ?? StringTable.LoadString(398, 6497, 13);
		public static string CachedString399() => StringTable.CachedStrings[399] ?? StringTable.LoadString(399, 6510, 15);
		public static string CachedString400() => StringTable.CachedStrings[400] ?? StringTable.LoadString(400, 6525, 24);
		public static string CachedString401() => StringTable.CachedStrings[401] ?? StringTable.LoadString(401, 6549, 19);
		public static string CachedString402() => StringTable.CachedStrings[402] ?? StringTable.LoadString(402, 6568, 6);
		public static string CachedString403() => StringTable.CachedStrings[403] ?? StringTable.LoadString(403, 6574, 8);
		public static string CachedString404() => StringTable.CachedStrings[404] ?? StringTable.LoadString(404, 6582, 8);
		public static string CachedString405() => StringTable.CachedStrings[405] ?? StringTable.LoadString(405, 6590, 7);
		public static string CachedString406() => StringTable.CachedStrings[406] ?? StringTable.LoadString(406, 6597, 9);
		public static string CachedString407() => StringTable.CachedStrings[407] ?? StringTable.LoadString(407, 6606, 11);
		public static string CachedString408() => StringTable.CachedStrings[408] ?? StringTable.LoadString(408, 6617, 7);
		public static string CachedString409() => StringTable.CachedStrings[409] ?? StringTable.LoadString(409, 6624, 5);
		public static string CachedString410() => StringTable.CachedStrings[410] ?? StringTable.LoadString(410, 6629, 5);
		public static string CachedString411() => StringTable.CachedStrings[411] ?? StringTable.LoadString(411, 6634, 10);
		public static string CachedString412() => StringTable.CachedStrings[412] ?? StringTable.LoadString(412, 6644, 8);
		public static string CachedString413() => StringTable.CachedStrings[413] ?? StringTable.LoadString(413, 6652, 7);
		public static string CachedString414() => StringTable.CachedStrings[414] ?? StringTable.LoadString(414, 6659, 6);
		public static string CachedString415() => StringTable.CachedStrings[415] ?? StringTable.LoadString(415, 6665, 10);
		public static string CachedString416() => StringTable.CachedStrings[416] ?? StringTable.LoadString(416, 6675, 7);
		public static string CachedString417() => StringTable.CachedStrings[417] ?? StringTable.LoadString(417, 6682, 10);
		public static string CachedString418() => StringTable.CachedStrings[418] ?? StringTable.LoadString(418, 6692, 7);
		public static string CachedString419() => StringTable.CachedStrings[419] ?? StringTable.LoadString(419, 6699, 11);
		public static string CachedString420() => StringTable.CachedStrings[420] ?? StringTable.LoadString(420, 6710, 8);
		public static string CachedString421() => StringTable.CachedStrings[421] ?? StringTable.LoadString(421, 6718, 14);
		public static string CachedString422() => StringTable.CachedStrings[422] ?? StringTable.LoadString(422, 6732, 34);
		public static string CachedString423() => StringTable.CachedStrings[423] ?? StringTable.LoadString(423, 6766, 20);
		public static string CachedString424() => StringTable.CachedStrings[424] ?? StringTable.LoadString(424, 6786, 21);
		public static string CachedString425() => StringTable.CachedStrings[425] ?? StringTable.LoadString(425, 6807, 22);
		public static string CachedString426() => StringTable.CachedStrings[426] ?? StringTable.LoadString(426, 6829, 25);
		/// <summary>
		/// Slots 427, 428 and 429 are 13 bytes each, at 6854, 6867 and 6880. Slot 430 starts at
		/// 6893.
		/// </summary>
		public static string CachedString427() => StringTable.CachedStrings[427] ?? StringTable.LoadString(427, 6854, 13);
		public static string CachedString428() => StringTable.CachedStrings[428] ?? StringTable.LoadString(428, 6867, 13);
		public static string CachedString429() => StringTable.CachedStrings[429] ?? StringTable.LoadString(429, 6880, 13);
		public static string CachedString430() => StringTable.CachedStrings[430] ?? StringTable.LoadString(430, 6893, 21);
		public static string CachedString431() => StringTable.CachedStrings[431] ?? StringTable.LoadString(431, 6914, 32);
		public static string CachedString432() => StringTable.CachedStrings[432] ?? StringTable.LoadString(432, 6946, 20);
		public static string CachedString433() => StringTable.CachedStrings[433] ?? StringTable.LoadString(433, 6966, 31);
		public static string CachedString434() => StringTable.CachedStrings[434] ?? StringTable.LoadString(434, 6997, 8);
		public static string CachedString435() => StringTable.CachedStrings[435] ?? StringTable.LoadString(435, 7005, 7);
		public static string CachedString436() => StringTable.CachedStrings[436] ?? StringTable.LoadString(436, 7012, 18);
		public static string CachedString437() => StringTable.CachedStrings[437] ?? StringTable.LoadString(437, 7030, 9);
		public static string CachedString438() => StringTable.CachedStrings[438] ?? StringTable.LoadString(438, 7039, 13);
		public static string CachedString439() => StringTable.CachedStrings[439] ?? StringTable.LoadString(439, 7052, 14);
		public static string CachedString440() => StringTable.CachedStrings[440] ?? StringTable.LoadString(440, 7066, 3);
		public static string CachedString441() => StringTable.CachedStrings[441] ?? StringTable.LoadString(441, 7069, 6);
		public static string CachedString442() => StringTable.CachedStrings[442] ?? StringTable.LoadString(442, 7075, 9);
		public static string CachedString443() => StringTable.CachedStrings[443] ?? StringTable.LoadString(443, 7084, 4);
		public static string CachedString444() => StringTable.CachedStrings[444] ?? StringTable.LoadString(444, 7088, 5);
		public static string CachedString445() => StringTable.CachedStrings[445] ?? StringTable.LoadString(445, 7093, 6);
		public static string CachedString446() => StringTable.CachedStrings[446] ?? StringTable.LoadString(446, 7099, 6);
		public static string CachedString447() => StringTable.CachedStrings[447] ?? StringTable.LoadString(447, 7105, 23);
		public static string CachedString448() => StringTable.CachedStrings[448] ?? StringTable.LoadString(448, 7128, 27);
		/// <summary>
		/// 62 bytes from 7155 through 7216 (7128 + 27 from slot 448 gives the offset). This is
		/// followed immediately by a 48-byte slot at 7217.
		/// </summary>
		public static string CachedString449() => StringTable.CachedStrings[449] ?? StringTable.LoadString(449, 7155, 62);
		public static string CachedString450() => StringTable.CachedStrings[450] ?? StringTable.LoadString(450, 7217, 48);
		public static string CachedString451() => StringTable.CachedStrings[451] ?? StringTable.LoadString(451, 7265, 7);
		public static string CachedString452() => StringTable.CachedStrings[452] ?? StringTable.LoadString(452, 7272, 19);
		public static string CachedString453() => StringTable.CachedStrings[453] ?? StringTable.LoadString(453, 7291, 14);
		public static string CachedString454() => StringTable.CachedStrings[454] ?? StringTable.LoadString(454, 7305, 19);
		public static string CachedString455() => StringTable.CachedStrings[455] ?? StringTable.LoadString(455, 7324, 13);
		public static string CachedString456() => StringTable.CachedStrings[456] ?? StringTable.LoadString(456, 7337, 10);
		public static string CachedString457() => StringTable.CachedStrings[457] ?? StringTable.LoadString(457, 7347, 11);
		public static string CachedString458() => StringTable.CachedStrings[458] ?? StringTable.LoadString(458, 7358, 11);
		public static string CachedString459() => StringTable.CachedStrings[459] ?? StringTable.LoadString(459, 7369, 12);
		public static string CachedString460() => StringTable.CachedStrings[460] ?? StringTable.LoadString(460, 7381, 6);
		public static string CachedString461() => StringTable.CachedStrings[461] ?? StringTable.LoadString(461, 7387, 6);
		public static string CachedString462() => StringTable.CachedStrings[462] ?? StringTable.LoadString(462, 7393, 7);
		public static string CachedString463() => StringTable.CachedStrings[463] ?? StringTable.LoadString(463, 7400, 7);
		public static string CachedString464() => StringTable.CachedStrings[464] ?? StringTable.LoadString(464, 7407, 21);
		public static string CachedString465() => StringTable.CachedStrings[465] ?? StringTable.LoadString(465, 7428, 26);
		/// <summary>
		/// 59 bytes at 7454 end at 7512. Then slot 467 covers 76 bytes from 7513 to 7588.
		/// </summary>
		public static string CachedString466() => StringTable.CachedStrings[466] ?? StringTable.LoadString(466, 7454, 59);
		/// <summary>
		/// 7513 + 76 = 7589, the offset slot 468 uses for its 6 bytes.
		/// </summary>
		public static string CachedString467() => StringTable.CachedStrings[467] ?? StringTable.LoadString(467, 7513, 76);
		public static string CachedString468() => StringTable.CachedStrings[468] ?? StringTable.LoadString(468, 7589, 6);
		public static string CachedString469() => StringTable.CachedStrings[469] ?? StringTable.LoadString(469, 7595, 27);
		public static string CachedString470() => StringTable.CachedStrings[470] ?? StringTable.LoadString(470, 7622, 11);
		public static string CachedString471() => StringTable.CachedStrings[471] ?? StringTable.LoadString(471, 7633, 11);
		public static string CachedString472() => StringTable.CachedStrings[472] ?? StringTable.LoadString(472, 7644, 4);
		public static string CachedString473() => StringTable.CachedStrings[473] ?? StringTable.LoadString(473, 7648, 8);
		public static string CachedString474() => StringTable.CachedStrings[474] ?? StringTable.LoadString(474, 7656, 6);
		public static string CachedString475() => StringTable.CachedStrings[475] ?? StringTable.LoadString(475, 7662, 7);
		public static string CachedString476() => StringTable.CachedStrings[476] ?? StringTable.LoadString(476, 7669, 7);
		public static string CachedString477() => StringTable.CachedStrings[477] ?? StringTable.LoadString(477, 7676, 8);
		public static string CachedString478() => StringTable.CachedStrings[478] ?? StringTable.LoadString(478, 7684, 8);
		public static string CachedString479() => StringTable.CachedStrings[479] ?? StringTable.LoadString(479, 7692, 7);
		public static string CachedString480() => StringTable.CachedStrings[480] ?? StringTable.LoadString(480, 7699, 8);
		/// <summary>
		/// Slots 481, 482 and 483 are each 6 bytes, at 7707, 7713 and 7719. Slot 484 takes 7 bytes
		/// from 7725.
		/// </summary>
		public static string CachedString481() => StringTable.CachedStrings[481] ?? StringTable.LoadString(481, 7707, 6);
		public static string CachedString482() => StringTable.CachedStrings[482] ?? StringTable.LoadString(482, 7713, 6);
		public static string CachedString483() => StringTable.CachedStrings[483] ?? StringTable.LoadString(483, 7719, 6);
		public static string CachedString484() => StringTable.CachedStrings[484] ?? StringTable.LoadString(484, 7725, 7);
		public static string CachedString485() => StringTable.CachedStrings[485] ?? StringTable.LoadString(485, 7732, 8);
		public static string CachedString486() => StringTable.CachedStrings[486] ?? StringTable.LoadString(486, 7740, 8);
		public static string CachedString487() => StringTable.CachedStrings[487] ?? StringTable.LoadString(487, 7748, 7);
		public static string CachedString488() => StringTable.CachedStrings[488] ?? StringTable.LoadString(488, 7755, 8);
		/// <summary>
		/// Another three 6-byte slots: 7763, 7769 and 7775. Slot 492 opens at 7781 with 8 bytes.
		/// </summary>
		public static string CachedString489() => StringTable.CachedStrings[489] ?? StringTable.LoadString(489, 7763, 6);
		public static string CachedString490() => StringTable.CachedStrings[490] ?? StringTable.LoadString(490, 7769, 6);
		public static string CachedString491() => StringTable.CachedStrings[491] ?? StringTable.LoadString(491, 7775, 6);
		public static string CachedString492() => StringTable.CachedStrings[492] ?? StringTable.LoadString(492, 7781, 8);
		public static string CachedString493() => StringTable.CachedStrings[493] ?? StringTable.LoadString(493, 7789, 23);
		public static string CachedString494() => StringTable.CachedStrings[494] ?? StringTable.LoadString(494, 7812, 15);
		public static string CachedString495() => StringTable.CachedStrings[495] ?? StringTable.LoadString(495, 7827, 19);
		public static string CachedString496() => StringTable.CachedStrings[496] ?? StringTable.LoadString(496, 7846, 21);
		public static string CachedString497() => StringTable.CachedStrings[497] ?? StringTable.LoadString(497, 7867, 14);
		public static string CachedString498() => StringTable.CachedStrings[498] ?? StringTable.LoadString(498, 7881, 25);
		public static string CachedString499() => StringTable.CachedStrings[499] ?? StringTable.LoadString(499, 7906, 25);
		public static string CachedString500() => StringTable.CachedStrings[500] ?? StringTable.LoadString(500, 7931, 22);
		public static string CachedString501() => StringTable.CachedStrings[501] ?? StringTable.LoadString(501, 7953, 24);
		public static string CachedString502() => StringTable.CachedStrings[502] ?? StringTable.LoadString(502, 7977, 28);
		public static string CachedString503() => StringTable.CachedStrings[503] ?? StringTable.LoadString(503, 8005, 16);
		public static string CachedString504() => StringTable.CachedStrings[504] ?? StringTable.LoadString(504, 8021, 16);
		public static string CachedString505() => StringTable.CachedStrings[505] ?? StringTable.LoadString(505, 8037, 12);
		public static string CachedString506() => StringTable.CachedStrings[506] ?? StringTable.LoadString(506, 8049, 23);
		public static string CachedString507() => StringTable.CachedStrings[507] ?? StringTable.LoadString(507, 8072, 23);
		public static string CachedString508() => StringTable.CachedStrings[508] ?? StringTable.LoadString(508, 8095, 20);
		public static string CachedString509() => StringTable.CachedStrings[509] ?? StringTable.LoadString(509, 8115, 22);
		public static string CachedString510() => StringTable.CachedStrings[510] ?? StringTable.LoadString(510, 8137, 26);
		public static string CachedString511() => StringTable.CachedStrings[511] ?? StringTable.LoadString(511, 8163, 14);
		public static string CachedString512() => StringTable.CachedStrings[512] ?? StringTable.LoadString(512, 8177, 14);
		public static string CachedString513() => StringTable.CachedStrings[513] ?? StringTable.LoadString(513, 8191, 9);
		public static string CachedString514() => StringTable.CachedStrings[514] ?? StringTable.LoadString(514, 8200, 9);
		public static string CachedString515() => StringTable.CachedStrings[515] ?? StringTable.LoadString(515, 8209, 5);
		/// <summary>
		/// 84 bytes from 8214 to 8297. This opens a run of four long slots, with lengths 84, 76,
		/// 170 and 67.
		/// </summary>
		public static string CachedString516() => StringTable.CachedStrings[516] ?? StringTable.LoadString(516, 8214, 84);
		/// <summary>
		/// 8214 + 84 = 8298. The 76 bytes end at 8373.
		/// </summary>
		public static string CachedString517() => StringTable.CachedStrings[517] ?? StringTable.LoadString(517, 8298, 76);
		/// <summary>
		/// The longest slice in the table: 170 bytes, 8374 through 8543. For well-formed UTF-8 the
		/// string is between 57 and 170 UTF-16 characters long. The lower bound is 170 bytes
		/// divided by 3, rounded up.
		/// </summary>
		public static string CachedString518() => StringTable.CachedStrings[518] ?? StringTable.LoadString(518, 8374, 170);
		/// <summary>
		/// 8374 + 170 = 8544 for this 67-byte slot, which ends at 8610. Slot 520 starts at 8611.
		/// </summary>
		public static string CachedString519() => StringTable.CachedStrings[519] ?? StringTable.LoadString(519, 8544, 67);
		public static string CachedString520() => StringTable.CachedStrings[520] ?? StringTable.LoadString(520, 8611, 17);
		public static string CachedString521() => StringTable.CachedStrings[521] ?? StringTable.LoadString(521, 8628, 21);
		public static string CachedString522() => StringTable.CachedStrings[522] ?? StringTable.LoadString(522, 8649, 33);
		public static string CachedString523() => StringTable.CachedStrings[523] ?? StringTable.LoadString(523, 8682, 22);
		/// <summary>
		/// Starts at 8704 (8682 + 22) and spans 86 bytes to 8789. It begins six long slots with
		/// lengths 86, 78, 81, 86, 100 and 67.
		/// </summary>
		public static string CachedString524() => StringTable.CachedStrings[524] ?? StringTable.LoadString(524, 8704, 86);
		/// <summary>
		/// 8704 + 86 = 8790. 78 bytes to 8867.
		/// </summary>
		public static string CachedString525() => StringTable.CachedStrings[525] ?? StringTable.LoadString(525, 8790, 78);
		/// <summary>
		/// 8790 + 78 = 8868. 81 bytes to 8948.
		/// </summary>
		public static string CachedString526() => StringTable.CachedStrings[526] ?? StringTable.LoadString(526, 8868, 81);
		/// <summary>
		/// 8868 + 81 = 8949. 86 bytes to 9034.
		/// </summary>
		public static string CachedString527() => StringTable.CachedStrings[527] ?? StringTable.LoadString(527, 8949, 86);
		/// <summary>
		/// Exactly 100 bytes, 9035 through 9134. This is the second-longest slice in the table
		/// after slot 518's 170.
		/// </summary>
		public static string CachedString528() => StringTable.CachedStrings[528] ?? StringTable.LoadString(528, 9035, 100);
		/// <summary>
		/// 9035 + 100 = 9135. The 67 bytes end at 9201, and slot 530 starts at 9202.
		/// </summary>
		public static string CachedString529() => StringTable.CachedStrings[529] ?? StringTable.LoadString(529, 9135, 67);
		public static string CachedString530() => StringTable.CachedStrings[530] ?? StringTable.LoadString(530, 9202, 21);
		public static string CachedString531() => StringTable.CachedStrings[531] ?? StringTable.LoadString(531, 9223, 4);
		public static string CachedString532() => StringTable.CachedStrings[532] ?? StringTable.LoadString(532, 9227, 31);
		public static string CachedString533() => StringTable.CachedStrings[533] ?? StringTable.LoadString(533, 9258, 8);
		public static string CachedString534() => StringTable.CachedStrings[534] ?? StringTable.LoadString(534, 9266, 9);
		public static string CachedString535() => StringTable.CachedStrings[535] ?? StringTable.LoadString(535, 9275, 17);
		public static string CachedString536() => StringTable.CachedStrings[536] ?? StringTable.LoadString(536, 9292, 38);
		public static string CachedString537() => StringTable.CachedStrings[537] ?? StringTable.LoadString(537, 9330, 15);
		/// <summary>
		/// First of ten 5-byte slots, at 9345, 9350, 9355 and on up to 9390. Each offset is the
		/// previous one plus 5, and slot 548 starts at 9395.
		/// </summary>
		public static string CachedString538() => StringTable.CachedStrings[538] ?? StringTable.LoadString(538, 9345, 5);
		public static string CachedString539() => StringTable.CachedStrings[539] ?? StringTable.LoadString(539, 9350, 5);
		public static string CachedString540() => StringTable.CachedStrings[540] ?? StringTable.LoadString(540, 9355, 5);
		public static string CachedString541() => StringTable.CachedStrings[541] ?? StringTable.LoadString(541, 9360, 5);
		public static string CachedString542() => StringTable.CachedStrings[542] ?? StringTable.LoadString(542, 9365, 5);
		public static string CachedString543() => StringTable.CachedStrings[543] ?? StringTable.LoadString(543, 9370, 5);
		public static string CachedString544() => StringTable.CachedStrings[544] ?? StringTable.LoadString(544, 9375, 5);
		public static string CachedString545() => StringTable.CachedStrings[545] ?? StringTable.LoadString(545, 9380, 5);
		public static string CachedString546() => StringTable.CachedStrings[546] ?? StringTable.LoadString(546, 9385, 5);
		/// <summary>
		/// Last of the 5-byte run, at 9390 to 9394.
		/// </summary>
		public static string CachedString547() => StringTable.CachedStrings[547] ?? StringTable.LoadString(547, 9390, 5);
		public static string CachedString548() => StringTable.CachedStrings[548] ?? StringTable.LoadString(548, 9395, 6);
		public static string CachedString549() => StringTable.CachedStrings[549] ?? StringTable.LoadString(549, 9401, 7);
		public static string CachedString550() => StringTable.CachedStrings[550] ?? StringTable.LoadString(550, 9408, 6);
		public static string CachedString551() => StringTable.CachedStrings[551] ?? StringTable.LoadString(551, 9414, 7);
		public static string CachedString552() => StringTable.CachedStrings[552] ?? StringTable.LoadString(552, 9421, 6);
		public static string CachedString553() => StringTable.CachedStrings[553] ?? StringTable.LoadString(553, 9427, 4);
		public static string CachedString554() => StringTable.CachedStrings[554] ?? StringTable.LoadString(554, 9431, 7);
		public static string CachedString555() => StringTable.CachedStrings[555] ?? StringTable.LoadString(555, 9438, 6);
		public static string CachedString556() => StringTable.CachedStrings[556] ?? StringTable.LoadString(556, 9444, 6);
		/// <summary>
		/// Four slices with shrinking lengths, 20, 19, 18 and 16, at 9450, 9470, 9489 and 9507.
		/// Together they end at 9522, and slot 561 starts at 9523.
		/// </summary>
		public static string CachedString557() => StringTable.CachedStrings[557] ?? StringTable.LoadString(557, 9450, 20);
		public static string CachedString558() => StringTable.CachedStrings[558] ?? StringTable.LoadString(558, 9470, 19);
		public static string CachedString559() => StringTable.CachedStrings[559] ?? StringTable.LoadString(559, 9489, 18);
		public static string CachedString560() => StringTable.CachedStrings[560] ?? StringTable.LoadString(560, 9507, 16);
		public static string CachedString561() => StringTable.CachedStrings[561] ?? StringTable.LoadString(561, 9523, 3);
		public static string CachedString562() => StringTable.CachedStrings[562] ?? StringTable.LoadString(562, 9526, 8);
		public static string CachedString563() => StringTable.CachedStrings[563] ?? StringTable.LoadString(563, 9534, 25);
		public static string CachedString564() => StringTable.CachedStrings[564] ?? StringTable.LoadString(564, 9559, 9);
		public static string CachedString565() => StringTable.CachedStrings[565] ?? StringTable.LoadString(565, 9568, 9);
		public static string CachedString566() => StringTable.CachedStrings[566] ?? StringTable.LoadString(566, 9577, 10);
		public static string CachedString567() => StringTable.CachedStrings[567] ?? StringTable.LoadString(567, 9587, 11);
		public static string CachedString568() => StringTable.CachedStrings[568] ?? StringTable.LoadString(568, 9598, 10);
		/// <summary>
		/// Five 6-byte slots, at 9608, 9614, 9620, 9626 and 9632. Slot 574 starts at 9638 with 4
		/// bytes.
		/// </summary>
		public static string CachedString569() => StringTable.CachedStrings[569] ?? StringTable.LoadString(569, 9608, 6);
		public static string CachedString570() => StringTable.CachedStrings[570] ?? StringTable.LoadString(570, 9614, 6);
		public static string CachedString571() => StringTable.CachedStrings[571] ?? StringTable.LoadString(571, 9620, 6);
		public static string CachedString572() => StringTable.CachedStrings[572] ?? StringTable.LoadString(572, 9626, 6);
		public static string CachedString573() => StringTable.CachedStrings[573] ?? StringTable.LoadString(573, 9632, 6);
		public static string CachedString574() => StringTable.CachedStrings[574] ?? StringTable.LoadString(574, 9638, 4);
		public static string CachedString575() => StringTable.CachedStrings[575] ?? StringTable.LoadString(575, 9642, 5);
		public static string CachedString576() => StringTable.CachedStrings[576] ?? StringTable.LoadString(576, 9647, 6);
		public static string CachedString577() => StringTable.CachedStrings[577] ?? StringTable.LoadString(577, 9653, 3);
		public static string CachedString578() => StringTable.CachedStrings[578] ?? StringTable.LoadString(578, 9656, 19);
		public static string CachedString579() => StringTable.CachedStrings[579] ?? StringTable.LoadString(579, 9675, 15);
		public static string CachedString580() => StringTable.CachedStrings[580] ?? StringTable.LoadString(580, 9690, 9);
		public static string CachedString581() => StringTable.CachedStrings[581] ?? StringTable.LoadString(581, 9699, 18);
		public static string CachedString582() => StringTable.CachedStrings[582] ?? StringTable.LoadString(582, 9717, 16);
		/// <summary>
		/// 3 bytes at 9733 (9717 + 16). Slot 584 then takes 18 bytes from 9736, and slot 585 takes
		/// another 3 from 9754.
		/// </summary>
		public static string CachedString583() => StringTable.CachedStrings[583] ?? StringTable.LoadString(583, 9733, 3);
		public static string CachedString584() => StringTable.CachedStrings[584] ?? StringTable.LoadString(584, 9736, 18);
		/// <summary>
		/// 9736 + 18 = 9754. This 3-byte slot ends at 9756.
		/// </summary>
		public static string CachedString585() => StringTable.CachedStrings[585] ?? StringTable.LoadString(585, 9754, 3);
		public static string CachedString586() => StringTable.CachedStrings[586] ?? StringTable.LoadString(586, 9757, 21);
		public static string CachedString587() => StringTable.CachedStrings[587] ?? StringTable.LoadString(587, 9778, 10);
		public static string CachedString588() => StringTable.CachedStrings[588] ?? StringTable.LoadString(588, 9788, 12);
		public static string CachedString589() => StringTable.CachedStrings[589] ?? StringTable.LoadString(589, 9800, 15);
		public static string CachedString590() => StringTable.CachedStrings[590] ?? StringTable.LoadString(590, 9815, 18);
		public static string CachedString591() => StringTable.CachedStrings[591] ?? StringTable.LoadString(591, 9833, 14);
		public static string CachedString592() => StringTable.CachedStrings[592] ?? StringTable.LoadString(592, 9847, 11);
		public static string CachedString593() => StringTable.CachedStrings[593] ?? StringTable.LoadString(593, 9858, 17);
		public static string CachedString594() => StringTable.CachedStrings[594] ?? StringTable.LoadString(594, 9875, 9);
		public static string CachedString595() => StringTable.CachedStrings[595] ?? StringTable.LoadString(595, 9884, 9);
		public static string CachedString596() => StringTable.CachedStrings[596] ?? StringTable.LoadString(596, 9893, 13);
		public static string CachedString597() => StringTable.CachedStrings[597] ?? StringTable.LoadString(597, 9906, 14);
		public static string CachedString598() => StringTable.CachedStrings[598] ?? StringTable.LoadString(598, 9920, 17);
		public static string CachedString599() => StringTable.CachedStrings[599] ?? StringTable.LoadString(599, 9937, 11);
		public static string CachedString600() => StringTable.CachedStrings[600] ?? StringTable.LoadString(600, 9948, 8);
		public static string CachedString601() => StringTable.CachedStrings[601] ?? StringTable.LoadString(601, 9956, 15);
		public static string CachedString602() => StringTable.CachedStrings[602] ?? StringTable.LoadString(602, 9971, 9);
		public static string CachedString603() => StringTable.CachedStrings[603] ?? StringTable.LoadString(603, 9980, 10);
		public static string CachedString604() => StringTable.CachedStrings[604] ?? StringTable.LoadString(604, 9990, 6);
		public static string CachedString605() => StringTable.CachedStrings[605] ?? StringTable.LoadString(605, 9996, 11);
		/// <summary>
		/// The first offset with five digits, 10007, from 9996 + 11. The literals are int, so
		/// offsets of this size pose no problem. Only the array's actual length bounds them.
		/// </summary>
		public static string CachedString606() => StringTable.CachedStrings[606] ?? StringTable.LoadString(606, 10007, 7);
		public static string CachedString607() => StringTable.CachedStrings[607] ?? StringTable.LoadString(607, 10014, 13);
		public static string CachedString608() => StringTable.CachedStrings[608] ?? StringTable.LoadString(608, 10027, 9);
		public static string CachedString609() => StringTable.CachedStrings[609] ?? StringTable.LoadString(609, 10036, 21);
		public static string CachedString610() => StringTable.CachedStrings[610] ?? StringTable.LoadString(610, 10057, 16);
		public static string CachedString611() => StringTable.CachedStrings[611] ?? StringTable.LoadString(611, 10073, 17);
		public static string CachedString612() => StringTable.CachedStrings[612] ?? StringTable.LoadString(612, 10090, 4);
		/// <summary>
		/// Two 2-byte slots, at 10094 and 10096, then a 3-byte slot at 10098 that ends at 10100.
		/// Slot 616 starts at 10101.
		/// </summary>
		public static string CachedString613() => StringTable.CachedStrings[613] ?? StringTable.LoadString(613, 10094, 2);
		public static string CachedString614() => StringTable.CachedStrings[614] ?? StringTable.LoadString(614, 10096, 2);
		public static string CachedString615() => StringTable.CachedStrings[615] ?? StringTable.LoadString(615, 10098, 3);
		/// <summary>
		/// 32 bytes from 10101 to 10132. Slot 617 follows with 30 bytes from 10133.
		/// </summary>
		public static string CachedString616() => StringTable.CachedStrings[616] ?? StringTable.LoadString(616, 10101, 32);
		public static string CachedString617() => StringTable.CachedStrings[617] ?? StringTable.LoadString(617, 10133, 30);
		public static string CachedString618() => StringTable.CachedStrings[618] ?? StringTable.LoadString(618, 10163, 5);
		public static string CachedString619() => StringTable.CachedStrings[619] ?? StringTable.LoadString(619, 10168, 6);
		public static string CachedString620() => StringTable.CachedStrings[620] ?? StringTable.LoadString(620, 10174, 6);
		/// <summary>
		/// Slots 621, 622 and 623 are 4 bytes each, at 10180, 10184 and 10188. A 2-byte slot at
		/// 10192 comes next, then slot 625 at 10194.
		/// </summary>
		public static string CachedString621() => StringTable.CachedStrings[621] ?? StringTable.LoadString(621, 10180, 4);
		public static string CachedString622() => StringTable.CachedStrings[622] ?? StringTable.LoadString(622, 10184, 4);
		public static string CachedString623() => StringTable.CachedStrings[623] ?? StringTable.LoadString(623, 10188, 4);
		public static string CachedString624() => StringTable.CachedStrings[624] ?? StringTable.LoadString(624, 10192, 2);
		public static string CachedString625() => StringTable.CachedStrings[625] ?? StringTable.LoadString(625, 10194, 17);
		public static string CachedString626() => StringTable.CachedStrings[626] ?? StringTable.LoadString(626, 10211, 17);
		public static string CachedString627() => StringTable.CachedStrings[627] ?? StringTable.LoadString(627, 10228, 20);
		public static string CachedString628() => StringTable.CachedStrings[628] ?? StringTable.LoadString(628, 10248, 16);
		public static string CachedString629() => StringTable.CachedStrings[629] ?? StringTable.LoadString(629, 10264, 30);
		public static string CachedString630() => StringTable.CachedStrings[630] ?? StringTable.LoadString(630, 10294, 14);
		public static string CachedString631() => StringTable.CachedStrings[631] ?? StringTable.LoadString(631, 10308, 22);
		public static string CachedString632() => StringTable.CachedStrings[632] ?? StringTable.LoadString(632, 10330, 14);
		/// <summary>
		/// The last slot: 17 bytes from 10344 to 10360. For every accessor to read inside the
		/// array, EncodedBytes must therefore be at least 10361 bytes long.
		/// </summary>
		public static string CachedString633() => StringTable.CachedStrings[633] ?? StringTable.LoadString(633, 10344, 17);

		/// <summary>
		/// Decodes one slot and records it so the calling accessor's `??` short-circuits next time.
		/// offset and length must describe a range inside EncodedBytes. Encoding.GetString throws
		/// ArgumentOutOfRangeException when offset or length is negative or their sum passes the
		/// end. In that case nothing is stored, so the next call for the same slot throws again.
		/// index must match the accessor's own slot number, or the result lands in another slot's
		/// cache entry.
		/// </summary>
		private static string LoadString(int index, int offset, int length)
		{
			// Reads length bytes starting at offset and returns the UTF-16 string they encode. A
			// zero length gives an empty string. Malformed sequences inside the slice become
			// U+FFFD rather than raising an error, because Encoding.UTF8 uses replacement fallback
			// by default.
			string value = Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, length);
			// Stored before returning so later calls skip decoding. Two threads calling the same
			// accessor at once may both see null and both decode. Each then writes an equal string
			// to the same entry, and a reference write is atomic, so either result is correct to
			// keep.
			StringTable.CachedStrings[index] = value;
			// Returns the same instance it just cached. A single caller therefore gets one
			// reference on the first and all later calls, unless the concurrent case above
			// replaced the entry.
			return value;
		}

		/// <summary>
		/// The runtime runs this once, before any static member of the class is first accessed. The
		/// accessors therefore never see EncodedBytes before the XOR pass below has finished, or
		/// CachedStrings before it exists.
		/// </summary>
		static StringTable()
		{
			// 634 entries, matching slot numbers 0 through 633. A new accessor with a higher
			// number would need this size raised, or indexing CachedStrings would throw
			// IndexOutOfRangeException.
			StringTable.CachedStrings = new string[634];
			// The array initialiser holds every slot's bytes in scrambled form, in slot order. The
			// loop below rewrites them in place. Nothing reads the array before that loop has run,
			// because the accessors are reached only after this constructor finishes.
			StringTable.EncodedBytes = new byte[]
				{
					(byte)209,
					(byte)208,
					(byte)136,
					(byte)238,
					(byte)142,
					(byte)146,
					(byte)140,
					(byte)214,
					(byte)146,
					(byte)222,
					(byte)140,
					(byte)129,
					(byte)244,
					(byte)228,
					(byte)203,
					(byte)193,
					(byte)223,
					(byte)138,
					(byte)152,
					(byte)132,
					(byte)158,
					(byte)196,
					(byte)141,
					(byte)192,
					(byte)146,
					(byte)206,
					(byte)205,
					(byte)202,
					(byte)205,
					(byte)151,
					(byte)136,
					(byte)139,
					(byte)226,
					(byte)212,
					(byte)215,
					(byte)221,
					(byte)252,
					(byte)238,
					(byte)226,
					(byte)254,
					(byte)242,
					(byte)226,
					(byte)242,
					(byte)228,
					(byte)232,
					(byte)243,
					(byte)205,
					(byte)225,
					(byte)255,
					(byte)245,
					(byte)236,
					(byte)240,
					(byte)248,
					(byte)246,
					(byte)249,
					(byte)239,
					(byte)162,
					(byte)179,
					(byte)173,
					(byte)177,
					(byte)237,
					(byte)167,
					(byte)233,
					(byte)185,
					(byte)202,
					(byte)185,
					(byte)171,
					(byte)134,
					(byte)138,
					(byte)138,
					(byte)204,
					(byte)208,
					(byte)194,
					(byte)152,
					(byte)209,
					(byte)156,
					(byte)198,
					(byte)154,
					(byte)153,
					(byte)158,
					(byte)129,
					(byte)219,
					(byte)196,
					(byte)199,
					(byte)150,
					(byte)160,
					(byte)163,
					(byte)169,
					(byte)128,
					(byte)146,
					(byte)158,
					(byte)130,
					(byte)134,
					(byte)150,
					(byte)134,
					(byte)144,
					(byte)164,
					(byte)191,
					(byte)129,
					(byte)173,
					(byte)171,
					(byte)161,
					(byte)184,
					(byte)164,
					(byte)164,
					(byte)170,
					(byte)165,
					(byte)179,
					(byte)247,
					(byte)231,
					(byte)249,
					(byte)229,
					(byte)161,
					(byte)235,
					(byte)165,
					(byte)245,
					(byte)254,
					(byte)137,
					(byte)252,
					(byte)224,
					(byte)242,
					(byte)168,
					(byte)225,
					(byte)172,
					(byte)246,
					(byte)170,
					(byte)169,
					(byte)174,
					(byte)81,
					(byte)11,
					(byte)111,
					(byte)9,
					(byte)19,
					(byte)15,
					(byte)87,
					(byte)29,
					(byte)95,
					(byte)15,
					(byte)0,
					(byte)111,
					(byte)73,
					(byte)83,
					(byte)105,
					(byte)74,
					(byte)94,
					(byte)82,
					(byte)94,
					(byte)80,
					(byte)91,
					(byte)91,
					(byte)28,
					(byte)0,
					(byte)18,
					(byte)72,
					(byte)1,
					(byte)76,
					(byte)22,
					(byte)74,
					(byte)73,
					(byte)78,
					(byte)113,
					(byte)43,
					(byte)52,
					(byte)55,
					(byte)102,
					(byte)80,
					(byte)83,
					(byte)89,
					(byte)112,
					(byte)98,
					(byte)110,
					(byte)114,
					(byte)118,
					(byte)102,
					(byte)118,
					(byte)96,
					(byte)116,
					(byte)111,
					(byte)81,
					(byte)125,
					(byte)123,
					(byte)113,
					(byte)104,
					(byte)116,
					(byte)116,
					(byte)122,
					(byte)117,
					(byte)99,
					(byte)38,
					(byte)55,
					(byte)41,
					(byte)53,
					(byte)17,
					(byte)91,
					(byte)21,
					(byte)69,
					(byte)78,
					(byte)34,
					(byte)3,
					(byte)9,
					(byte)11,
					(byte)5,
					(byte)9,
					(byte)4,
					(byte)2,
					(byte)71,
					(byte)89,
					(byte)69,
					(byte)1,
					(byte)74,
					(byte)5,
					(byte)89,
					(byte)3,
					(byte)2,
					(byte)7,
					(byte)6,
					(byte)82,
					(byte)79,
					(byte)78,
					(byte)25,
					(byte)41,
					(byte)40,
					(byte)32,
					(byte)7,
					(byte)43,
					(byte)37,
					(byte)59,
					(byte)57,
					(byte)47,
					(byte)61,
					(byte)41,
					(byte)35,
					(byte)54,
					(byte)10,
					(byte)36,
					(byte)36,
					(byte)40,
					(byte)51,
					(byte)45,
					(byte)35,
					(byte)51,
					(byte)62,
					(byte)42,
					(byte)104,
					(byte)126,
					(byte)98,
					(byte)124,
					(byte)38,
					(byte)98,
					(byte)46,
					(byte)124,
					(byte)113,
					(byte)20,
					(byte)50,
					(byte)39,
					(byte)33,
					(byte)138,
					(byte)150,
					(byte)136,
					(byte)210,
					(byte)159,
					(byte)210,
					(byte)140,
					(byte)208,
					(byte)223,
					(byte)216,
					(byte)219,
					(byte)129,
					(byte)229,
					(byte)200,
					(byte)192,
					(byte)192,
					(byte)154,
					(byte)134,
					(byte)152,
					(byte)194,
					(byte)142,
					(byte)194,
					(byte)144,
					(byte)157,
					(byte)226,
					(byte)193,
					(byte)223,
					(byte)193,
					(byte)211,
					(byte)197,
					(byte)192,
					(byte)204,
					(byte)195,
					(byte)239,
					(byte)168,
					(byte)180,
					(byte)174,
					(byte)244,
					(byte)189,
					(byte)240,
					(byte)162,
					(byte)254,
					(byte)253,
					(byte)250,
					(byte)253,
					(byte)167,
					(byte)184,
					(byte)187,
					(byte)242,
					(byte)196,
					(byte)199,
					(byte)205,
					(byte)236,
					(byte)254,
					(byte)242,
					(byte)238,
					(byte)226,
					(byte)242,
					(byte)226,
					(byte)244,
					(byte)248,
					(byte)227,
					(byte)221,
					(byte)241,
					(byte)143,
					(byte)133,
					(byte)156,
					(byte)128,
					(byte)136,
					(byte)134,
					(byte)137,
					(byte)159,
					(byte)210,
					(byte)195,
					(byte)221,
					(byte)193,
					(byte)157,
					(byte)215,
					(byte)153,
					(byte)201,
					(byte)218,
					(byte)173,
					(byte)153,
					(byte)149,
					(byte)139,
					(byte)154,
					(byte)220,
					(byte)192,
					(byte)210,
					(byte)136,
					(byte)193,
					(byte)140,
					(byte)214,
					(byte)138,
					(byte)137,
					(byte)142,
					(byte)177,
					(byte)235,
					(byte)139,
					(byte)166,
					(byte)170,
					(byte)170,
					(byte)236,
					(byte)240,
					(byte)226,
					(byte)184,
					(byte)240,
					(byte)188,
					(byte)234,
					(byte)231,
					(byte)148,
					(byte)183,
					(byte)181,
					(byte)171,
					(byte)189,
					(byte)171,
					(byte)170,
					(byte)166,
					(byte)149,
					(byte)185,
					(byte)242,
					(byte)238,
					(byte)240,
					(byte)170,
					(byte)231,
					(byte)170,
					(byte)248,
					(byte)245,
					(byte)124,
					(byte)74,
					(byte)68,
					(byte)92,
					(byte)75,
					(byte)15,
					(byte)17,
					(byte)13,
					(byte)89,
					(byte)17,
					(byte)93,
					(byte)1,
					(byte)91,
					(byte)90,
					(byte)95,
					(byte)94,
					(byte)26,
					(byte)67,
					(byte)24,
					(byte)4,
					(byte)30,
					(byte)68,
					(byte)12,
					(byte)64,
					(byte)30,
					(byte)19,
					(byte)73,
					(byte)17,
					(byte)11,
					(byte)23,
					(byte)79,
					(byte)4,
					(byte)119,
					(byte)43,
					(byte)117,
					(byte)116,
					(byte)117,
					(byte)116,
					(byte)44,
					(byte)117,
					(byte)34,
					(byte)62,
					(byte)32,
					(byte)122,
					(byte)54,
					(byte)122,
					(byte)40,
					(byte)37,
					(byte)74,
					(byte)116,
					(byte)113,
					(byte)119,
					(byte)106,
					(byte)46,
					(byte)60,
					(byte)32,
					(byte)50,
					(byte)104,
					(byte)33,
					(byte)108,
					(byte)54,
					(byte)106,
					(byte)105,
					(byte)110,
					(byte)17,
					(byte)75,
					(byte)84,
					(byte)87,
					(byte)6,
					(byte)48,
					(byte)51,
					(byte)57,
					(byte)16,
					(byte)2,
					(byte)14,
					(byte)18,
					(byte)22,
					(byte)6,
					(byte)22,
					(byte)0,
					(byte)20,
					(byte)15,
					(byte)49,
					(byte)29,
					(byte)27,
					(byte)17,
					(byte)8,
					(byte)20,
					(byte)20,
					(byte)26,
					(byte)21,
					(byte)3,
					(byte)70,
					(byte)87,
					(byte)73,
					(byte)85,
					(byte)49,
					(byte)123,
					(byte)53,
					(byte)101,
					(byte)110,
					(byte)31,
					(byte)35,
					(byte)36,
					(byte)44,
					(byte)55,
					(byte)51,
					(byte)97,
					(byte)123,
					(byte)103,
					(byte)63,
					(byte)116,
					(byte)39,
					(byte)123,
					(byte)37,
					(byte)36,
					(byte)111,
					(byte)110,
					(byte)115,
					(byte)111,
					(byte)98,
					(byte)124,
					(byte)98,
					(byte)97,
					(byte)100,
					(byte)97,
					(byte)116,
					(byte)100,
					(byte)156,
					(byte)145,
					(byte)153,
					(byte)153,
					(byte)148,
					(byte)159,
					(byte)155,
					(byte)141,
					(byte)143,
					(byte)147,
					(byte)150,
					(byte)155,
					(byte)150,
					(byte)151,
					(byte)150,
					(byte)147,
					(byte)148,
					(byte)138,
					(byte)137,
					(byte)151,
					(byte)140,
					(byte)143,
					(byte)146,
					(byte)140,
					(byte)132,
					(byte)130,
					(byte)128,
					(byte)229,
					(byte)243,
					(byte)239,
					(byte)224,
					(byte)249,
					(byte)195,
					(byte)197,
					(byte)195,
					(byte)217,
					(byte)237,
					(byte)195,
					(byte)237,
					(byte)250,
					(byte)162,
					(byte)194,
					(byte)227,
					(byte)245,
					(byte)239,
					(byte)241,
					(byte)237,
					(byte)241,
					(byte)227,
					(byte)187,
					(byte)209,
					(byte)253,
					(byte)206,
					(byte)252,
					(byte)208,
					(byte)252,
					(byte)229,
					(byte)179,
					(byte)211,
					(byte)254,
					(byte)248,
					(byte)227,
					(byte)245,
					(byte)246,
					(byte)158,
					(byte)203,
					(byte)161,
					(byte)141,
					(byte)190,
					(byte)140,
					(byte)160,
					(byte)140,
					(byte)149,
					(byte)195,
					(byte)163,
					(byte)142,
					(byte)136,
					(byte)147,
					(byte)133,
					(byte)134,
					(byte)142,
					(byte)219,
					(byte)170,
					(byte)156,
					(byte)152,
					(byte)154,
					(byte)142,
					(byte)152,
					(byte)156,
					(byte)144,
					(byte)149,
					(byte)178,
					(byte)153,
					(byte)147,
					(byte)145,
					(byte)165,
					(byte)169,
					(byte)135,
					(byte)169,
					(byte)190,
					(byte)238,
					(byte)130,
					(byte)173,
					(byte)185,
					(byte)182,
					(byte)166,
					(byte)178,
					(byte)225,
					(byte)143,
					(byte)163,
					(byte)148,
					(byte)166,
					(byte)150,
					(byte)186,
					(byte)175,
					(byte)249,
					(byte)147,
					(byte)190,
					(byte)168,
					(byte)169,
					(byte)183,
					(byte)161,
					(byte)240,
					(byte)131,
					(byte)179,
					(byte)177,
					(byte)177,
					(byte)167,
					(byte)79,
					(byte)69,
					(byte)75,
					(byte)76,
					(byte)109,
					(byte)64,
					(byte)72,
					(byte)72,
					(byte)99,
					(byte)64,
					(byte)84,
					(byte)72,
					(byte)80,
					(byte)78,
					(byte)80,
					(byte)92,
					(byte)123,
					(byte)92,
					(byte)93,
					(byte)87,
					(byte)74,
					(byte)124,
					(byte)93,
					(byte)81,
					(byte)87,
					(byte)93,
					(byte)84,
					(byte)80,
					(byte)68,
					(byte)114,
					(byte)90,
					(byte)65,
					(byte)120,
					(byte)114,
					(byte)73,
					(byte)110,
					(byte)107,
					(byte)97,
					(byte)120,
					(byte)72,
					(byte)111,
					(byte)98,
					(byte)105,
					(byte)109,
					(byte)69,
					(byte)104,
					(byte)105,
					(byte)104,
					(byte)111,
					(byte)117,
					(byte)113,
					(byte)122,
					(byte)127,
					(byte)107,
					(byte)117,
					(byte)114,
					(byte)124,
					(byte)82,
					(byte)119,
					(byte)116,
					(byte)120,
					(byte)99,
					(byte)81,
					(byte)120,
					(byte)11,
					(byte)2,
					(byte)4,
					(byte)42,
					(byte)1,
					(byte)2,
					(byte)1,
					(byte)24,
					(byte)12,
					(byte)10,
					(byte)3,
					(byte)0,
					(byte)18,
					(byte)14,
					(byte)11,
					(byte)11,
					(byte)62,
					(byte)20,
					(byte)27,
					(byte)12,
					(byte)19,
					(byte)26,
					(byte)18,
					(byte)9,
					(byte)51,
					(byte)20,
					(byte)21,
					(byte)31,
					(byte)2,
					(byte)52,
					(byte)27,
					(byte)27,
					(byte)62,
					(byte)42,
					(byte)43,
					(byte)61,
					(byte)15,
					(byte)40,
					(byte)41,
					(byte)35,
					(byte)54,
					(byte)0,
					(byte)47,
					(byte)47,
					(byte)50,
					(byte)38,
					(byte)39,
					(byte)49,
					(byte)25,
					(byte)46,
					(byte)43,
					(byte)45,
					(byte)49,
					(byte)50,
					(byte)26,
					(byte)52,
					(byte)55,
					(byte)63,
					(byte)52,
					(byte)21,
					(byte)51,
					(byte)49,
					(byte)61,
					(byte)59,
					195, 223, 193, 198, 192, 238, 203, 200, 204, 215, 227, 206, 200, 211, 197, 198, 206, 248, 205, 202, 202, 208, 209, 251, 219, 214, 220, 213, 224, 214, 216, 192,
					239, 202, 239, 236, 224, 251, 200, 226, 225, 246, 237, 228, 232, 243, 199, 228, 238, 254, 255, 246, 236, 230, 221, 250, 247, 253, 228, 213, 249, 244, 225, 248,
					143, 133, 156, 175, 135, 131, 137, 172, 133, 134, 142, 149, 175, 137, 146, 138, 147, 152, 157, 184, 153, 154, 146, 137, 191, 146, 132, 133, 147, 133, 181, 146,
					175, 165, 188, 132, 175, 187, 184, 168, 176, 128, 181, 178, 178, 168, 169, 131, 179, 190, 180, 189, 154, 186, 186, 180, 188, 186, 164, 184, 185, 185, 149, 178,
					79, 69, 92, 100, 79, 91, 88, 72, 80, 96, 85, 82, 82, 72, 73, 99, 83, 94, 84, 93, 104, 94, 80, 72, 87, 114, 87, 84, 88, 67, 121, 84,
					126, 127, 109, 123, 94, 110, 126, 121, 107, 96, 105, 113, 103, 115, 109, 107, 125, 88, 119, 119, 106, 126, 127, 105, 83, 116, 117, 127, 98, 89, 123, 97,
					15, 42, 15, 12, 0, 27, 60, 31, 3, 0, 20, 8, 5, 2, 37, 23, 31, 26, 57, 30, 27, 17, 8, 41, 19, 0, 27, 52, 24, 3, 6, 12,
					11, 44, 45, 39, 58, 26, 63, 40, 48, 2, 39, 36, 40, 51, 9, 44, 61, 41, 57, 45, 55, 48, 50, 24, 60, 52, 57, 63, 51, 24, 36, 33,
					195, 196, 198, 218, 142, 212, 140, 129, 130, 234, 206, 194, 202, 210, 192, 192, 229, 238, 203, 220, 204, 159, 129, 157, 158, 147, 249, 223, 213, 219, 193, 209,
					239, 212, 216, 251, 239, 236, 248, 228, 225, 230, 193, 243, 227, 230, 164, 184, 186, 183, 184, 208, 240, 252, 240, 232, 246, 246, 207, 210, 249, 249, 224, 244,
					137, 159, 200, 212, 206, 195, 204, 164, 140, 128, 140, 148, 130, 130, 187, 166, 149, 149, 140, 152, 157, 139, 191, 156, 134, 150, 151, 158, 132, 142, 212, 200,
					234, 231, 232, 128, 160, 172, 160, 184, 166, 166, 159, 130, 169, 169, 176, 164, 185, 175, 155, 184, 170, 186, 187, 178, 160, 170, 128, 176, 164, 163, 189, 182,
					67, 91, 73, 93, 71, 65, 75, 110, 77, 77, 84, 64, 69, 83, 4, 24, 26, 23, 24, 112, 80, 92, 80, 72, 86, 86, 111, 114, 89, 89, 64, 84,
					105, 127, 77, 100, 111, 102, 96, 76, 102, 103, 114, 100, 117, 116, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104, 118, 118, 79, 82, 121, 121, 96, 116,
					9, 31, 56, 1, 1, 1, 9, 35, 23, 14, 2, 4, 20, 71, 89, 69, 86, 91, 49, 23, 29, 19, 9, 25, 23, 44, 51, 30, 24, 3, 21, 22,
					62, 27, 39, 58, 58, 46, 32, 12, 38, 39, 50, 36, 53, 52, 100, 120, 122, 119, 120, 16, 48, 60, 48, 40, 54, 54, 15, 18, 57, 57, 32, 52,
					201, 223, 255, 204, 204, 238, 200, 201, 208, 198, 211, 210, 134, 154, 132, 137, 154, 242, 214, 218, 210, 202, 216, 216, 237, 240, 223, 223, 194, 214, 215, 193,
					196, 228, 252, 236, 174, 178, 172, 161, 162, 202, 238, 226, 234, 242, 224, 224, 197, 216, 247, 247, 234, 254, 255, 233, 209, 230, 227, 229, 249, 250, 210, 252,
					143, 135, 140, 173, 139, 137, 133, 131, 139, 151, 137, 142, 136, 199, 217, 197, 214, 219, 177, 151, 157, 147, 137, 153, 151, 172, 179, 158, 152, 131, 149, 150,
					190, 136, 189, 186, 186, 160, 161, 139, 171, 166, 172, 165, 144, 166, 168, 176, 191, 251, 229, 249, 242, 255, 149, 179, 177, 191, 165, 181, 179, 136, 153, 180,
					94, 95, 77, 91, 109, 78, 88, 72, 69, 76, 82, 88, 6, 26, 4, 9, 26, 114, 86, 90, 82, 74, 88, 88, 109, 126, 81, 69, 66, 82, 70, 118,
					107, 127, 109, 110, 97, 125, 117, 93, 99, 113, 116, 104, 101, 110, 116, 100, 110, 114, 118, 126, 83, 126, 104, 105, 119, 97, 48, 44, 54, 59, 52, 92,
					4, 8, 4, 28, 10, 10, 51, 32, 3, 23, 20, 4, 20, 71, 89, 69, 86, 91, 49, 23, 29, 19, 9, 25, 23, 44, 61, 16, 2, 3, 17, 7,
					25, 63, 41, 46, 43, 111, 113, 109, 110, 99, 9, 47, 37, 43, 49, 33, 63, 4, 21, 56, 42, 43, 57, 47, 28, 60, 36, 52, 118, 106, 116, 121,
					138, 226, 198, 202, 194, 218, 200, 200, 253, 238, 193, 213, 210, 194, 214, 245, 219, 201, 204, 208, 221, 214, 204, 220, 198, 218, 222, 214, 245, 216, 218, 193,
					235, 232, 252, 169, 179, 175, 160, 173, 203, 237, 227, 237, 243, 227, 225, 218, 215, 250, 236, 237, 251, 237, 204, 252, 224, 231, 249, 242, 255, 231, 245, 225,
					131, 133, 143, 188, 157, 138, 158, 205, 223, 195, 204, 193, 175, 137, 135, 137, 143, 159, 157, 166, 179, 158, 136, 137, 151, 129, 179, 132, 133, 131, 155, 152,
					140, 162, 173, 165, 170, 139, 169, 171, 171, 173, 169, 181, 175, 168, 170, 229, 231, 251, 244, 249, 151, 177, 191, 177, 167, 183, 181, 142, 155, 182, 160, 161,
					79, 89, 107, 92, 93, 91, 67, 64, 100, 74, 69, 77, 66, 113, 69, 73, 79, 94, 24, 4, 30, 19, 28, 116, 92, 80, 92, 68, 82, 82, 107, 116,
					120, 66, 102, 127, 97, 102, 111, 104, 34, 62, 32, 45, 38, 78, 106, 102, 118, 110, 124, 124, 65, 94, 110, 84, 124, 101, 127, 120, 117, 114, 70, 112,
					6, 10, 28, 12, 10, 34, 13, 25, 22, 6, 18, 65, 91, 71, 72, 69, 51, 21, 27, 21, 11, 27, 25, 34, 38, 26, 29, 20, 55, 20, 0, 28,
					60, 34, 60, 48, 26, 42, 33, 61, 46, 34, 52, 36, 102, 122, 100, 105, 122, 18, 54, 58, 50, 42, 56, 56, 13, 7, 57, 60, 51, 22, 55, 33,
					195, 221, 193, 221, 215, 143, 145, 141, 142, 131, 233, 207, 197, 203, 209, 193, 223, 228, 236, 208, 211, 218, 253, 222, 198, 218, 198, 216, 194, 206, 247, 192,
					249, 255, 231, 228, 200, 230, 233, 225, 230, 199, 229, 231, 239, 233, 237, 241, 243, 244, 246, 185, 163, 191, 176, 189, 219, 253, 243, 253, 227, 243, 241, 202,
					190, 130, 133, 140, 175, 140, 152, 132, 148, 138, 148, 152, 165, 146, 151, 145, 149, 150, 190, 144, 155, 147, 152, 171, 147, 159, 133, 148, 214, 202, 212, 217,
					234, 130, 166, 170, 162, 186, 168, 168, 157, 134, 184, 177, 163, 169, 183, 160, 155, 184, 172, 176, 168, 182, 168, 164, 134, 182, 189, 161, 186, 182, 160, 176,
					10, 22, 8, 5, 14, 102, 66, 78, 78, 86, 68, 68, 121, 98, 92, 85, 95, 85, 75, 92, 127, 92, 72, 84, 68, 90, 68, 72, 22, 10, 20, 25,
					42, 66, 102, 106, 98, 122, 104, 104, 93, 70, 120, 113, 99, 105, 119, 96, 91, 120, 108, 112, 104, 118, 104, 100, 81, 102, 99, 101, 121, 122, 82, 124,
					15, 7, 12, 45, 11, 9, 5, 3, 11, 23, 9, 14, 8, 71, 89, 69, 86, 91, 49, 23, 29, 19, 9, 25, 23, 44, 53, 9, 6, 18, 26, 6,
					47, 10, 43, 61, 39, 57, 37, 57, 59, 0, 53, 50, 50, 40, 41, 3, 51, 62, 52, 61, 8, 62, 48, 40, 55, 115, 109, 113, 122, 119, 29, 59,
					201, 199, 221, 205, 203, 240, 254, 204, 214, 198, 227, 205, 199, 212, 215, 133, 135, 155, 148, 153, 247, 209, 223, 209, 199, 215, 213, 238, 228, 214, 192, 208,
					201, 231, 233, 250, 253, 223, 237, 255, 246, 234, 227, 232, 246, 230, 240, 236, 244, 252, 205, 234, 251, 237, 188, 160, 178, 191, 176, 216, 248, 244, 248, 224,
					142, 142, 183, 170, 143, 131, 137, 131, 134, 130, 146, 164, 136, 147, 150, 156, 218, 198, 216, 213, 222, 182, 146, 158, 158, 134, 148, 148, 169, 180, 149, 153,
					175, 165, 172, 168, 188, 138, 162, 185, 176, 186, 146, 164, 170, 166, 176, 160, 190, 152, 183, 183, 170, 190, 191, 169, 242, 238, 240, 253, 246, 158, 186, 182,
					70, 94, 76, 76, 113, 108, 77, 65, 71, 77, 68, 64, 84, 98, 74, 81, 72, 66, 106, 92, 82, 94, 72, 88, 86, 126, 81, 69, 66, 82, 70, 21,
					55, 43, 36, 41, 71, 97, 111, 97, 119, 103, 101, 94, 69, 102, 104, 96, 116, 127, 121, 107, 91, 113, 104, 111, 107, 67, 113, 99, 98, 126, 119, 124,
					26, 10, 28, 0, 0, 8, 57, 30, 7, 17, 64, 92, 70, 75, 68, 44, 20, 24, 20, 12, 26, 26, 35, 62, 19, 31, 21, 31, 18, 22, 6, 48,
					36, 63, 58, 48, 13, 58, 63, 57, 45, 46, 6, 40, 35, 43, 32, 1, 63, 61, 49, 55, 55, 43, 53, 50, 60, 115, 109, 113, 122, 119, 29, 59,
					201, 199, 221, 205, 203, 240, 239, 204, 206, 198, 206, 197, 199, 213, 225, 203, 206, 201, 193, 250, 203, 204, 200, 210, 223, 245, 217, 212, 218, 211, 226, 212,
					230, 254, 237, 169, 179, 175, 160, 173, 203, 237, 227, 237, 243, 227, 225, 218, 206, 250, 235, 242, 219, 241, 232, 239, 235, 179, 173, 177, 186, 183, 221, 251,
					137, 135, 157, 141, 139, 176, 184, 140, 145, 136, 165, 143, 146, 149, 157, 183, 159, 151, 153, 141, 155, 155, 191, 146, 156, 135, 145, 146, 130, 215, 201, 213,
					230, 235, 129, 167, 173, 163, 185, 169, 167, 156, 148, 160, 181, 172, 129, 171, 174, 169, 161, 139, 187, 179, 189, 169, 183, 183, 157, 176, 162, 163, 177, 167,
					10, 22, 8, 5, 14, 102, 66, 78, 78, 86, 68, 68, 121, 115, 69, 86, 81, 126, 86, 77, 76, 70, 125, 78, 65, 90, 87, 95, 83, 83, 96, 90,
					95, 120, 109, 123, 46, 50, 44, 33, 34, 74, 110, 98, 106, 114, 96, 96, 69, 79, 121, 106, 117, 90, 114, 105, 96, 106, 83, 100, 101, 99, 123, 120,
					44, 2, 13, 5, 10, 43, 9, 11, 11, 13, 9, 21, 15, 8, 10, 69, 71, 91, 84, 89, 55, 17, 31, 17, 7, 23, 21, 46, 34, 22, 7, 30,
					15, 37, 60, 59, 55, 12, 57, 62, 54, 44, 45, 7, 47, 34, 40, 33, 12, 58, 52, 44, 59, 127, 97, 125, 126, 115, 25, 63, 53, 59, 33, 49,
					207, 244, 236, 198, 205, 218, 193, 200, 204, 215, 227, 192, 210, 194, 195, 202, 200, 194, 152, 132, 158, 147, 156, 244, 220, 208, 220, 196, 210, 210, 235, 241,
					229, 232, 253, 228, 235, 225, 248, 203, 235, 239, 229, 161, 187, 167, 168, 165, 211, 245, 251, 245, 235, 251, 249, 194, 214, 252, 243, 228, 251, 242, 250, 225,
					172, 130, 132, 140, 184, 138, 158, 158, 139, 140, 142, 190, 170, 134, 144, 128, 137, 143, 216, 196, 222, 211, 220, 180, 156, 144, 156, 132, 146, 146, 171, 182,
					165, 166, 165, 188, 160, 166, 175, 172, 182, 170, 175, 175, 230, 250, 228, 233, 250, 146, 182, 186, 178, 170, 184, 184, 141, 144, 191, 188, 187, 162, 186, 188,
					73, 74, 92, 64, 65, 65, 124, 76, 80, 87, 73, 66, 79, 87, 69, 81, 83, 85, 95, 124, 83, 94, 85, 81, 115, 87, 84, 67, 83, 68, 71, 21,
					55, 43, 36, 41, 71, 97, 111, 97, 119, 103, 101, 94, 69, 104, 105, 104, 111, 117, 113, 122, 127, 107, 117, 114, 124, 67, 113, 99, 98, 126, 119, 124,
					26, 10, 28, 0, 0, 8, 60, 5, 13, 13, 5, 47, 19, 10, 6, 0, 8, 91, 69, 89, 82, 95, 53, 19, 17, 31, 5, 21, 19, 40, 55, 26,
					39, 38, 61, 39, 39, 44, 45, 57, 43, 44, 46, 19, 35, 43, 37, 49, 63, 63, 21, 56, 42, 43, 57, 47, 114, 110, 112, 125, 118, 30, 58, 54,
					198, 222, 204, 204, 241, 236, 195, 192, 207, 214, 206, 200, 197, 198, 208, 204, 213, 213, 234, 220, 210, 222, 200, 216, 214, 247, 223, 210, 195, 218, 209, 219,
					254, 205, 225, 229, 235, 175, 177, 173, 174, 163, 201, 239, 229, 235, 241, 225, 255, 196, 221, 244, 255, 246, 240, 222, 253, 253, 228, 244, 248, 227, 203, 199,
					133, 132, 156, 185, 143, 155, 132, 205, 223, 195, 151, 149, 150, 158, 158, 136, 144, 137, 147, 129, 139, 151, 206, 139, 147, 159, 135, 200, 182, 155, 180, 160,
					130, 129, 138, 159, 143, 171, 245, 253, 130, 187, 133, 145, 227, 160, 243, 230, 225, 131, 136, 171, 177, 175, 185, 175, 166, 170, 156, 190, 185, 188, 161, 165,
					124, 74, 68, 92, 75, 92, 124, 95, 77, 85, 73, 69, 67, 67, 123, 108, 78, 94, 85, 74, 30, 2, 28, 17, 18, 99, 66, 94, 64, 94, 80, 80,
					110, 84, 74, 112, 90, 118, 124, 104, 65, 108, 100, 100, 64, 110, 97, 105, 126, 59, 37, 57, 50, 63, 85, 115, 116, 118, 98, 99, 115, 115, 75, 87,
					19, 63, 17, 25, 11, 44, 3, 9, 7, 37, 9, 4, 10, 3, 68, 88, 90, 47, 61, 59, 54, 49, 56, 14, 11, 0, 25, 21, 20, 20, 27, 17,
					47, 47, 45, 58, 45, 34, 41, 32, 45, 55, 57, 49, 35, 37, 48, 60, 42, 62, 42, 56, 42, 58, 3, 60, 63, 60, 37, 63, 34, 38, 33, 52,
					196, 223, 193, 221, 215, 198, 194, 204, 193, 215, 201, 215, 195, 196, 214, 192, 219, 207, 221, 221, 225, 221, 197, 222, 237, 215, 209, 197, 211, 212, 235, 193,
					227, 230, 237, 228, 209, 235, 237, 249, 231, 238, 223, 245, 239, 234, 225, 136, 144, 232, 253, 245, 251, 252, 232, 144, 152, 179, 176, 177, 182, 189, 153, 159,
					140, 153, 135, 132, 227, 229, 204, 205, 194, 195, 130, 136, 138, 139, 135, 138, 158, 158, 245, 243, 243, 245, 189, 158, 134, 154, 134, 152, 130, 142, 183, 148,
					190, 174, 175, 166, 188, 182, 158, 168, 164, 166, 178, 164, 168, 164, 161, 134, 181, 191, 189, 249, 227, 255, 240, 253, 129, 166, 178, 187, 179, 180, 160, 245,
					23, 11, 4, 9, 106, 74, 95, 78, 80, 74, 80, 85, 79, 72, 74, 5, 7, 27, 20, 25, 124, 86, 80, 81, 91, 93, 87, 101, 79, 71, 81, 21,
					55, 43, 36, 41, 90, 118, 124, 104, 34, 62, 32, 45, 38, 85, 101, 113, 127, 59, 37, 57, 50, 63, 73, 115, 123, 103, 99, 49, 43, 55, 56, 53,
					35, 24, 41, 10, 26, 6, 26, 8, 66, 94, 64, 77, 70, 36, 22, 0, 27, 15, 29, 29, 33, 61, 5, 34, 39, 0, 21, 3, 41, 34, 7, 16,
					56, 5, 41, 36, 43, 111, 113, 109, 110, 99, 3, 51, 35, 38, 48, 32, 62, 4, 25, 45, 1, 19, 51, 62, 51, 63, 112, 108, 118, 123, 116, 0,
					218, 207, 201, 221, 203, 203, 243, 236, 214, 252, 236, 206, 197, 198, 200, 133, 135, 155, 236, 192, 206, 218, 243, 252, 225, 199, 209, 215, 208, 134, 231, 193,
					235, 237, 238, 187, 221, 251, 237, 235, 228, 176, 207, 246, 232, 226, 246, 218, 211, 255, 149, 147, 237, 250, 240, 248, 241, 231, 157, 155, 159, 189, 153, 159,
					140, 153, 135, 132, 227, 229, 229, 175, 139, 143, 140, 174, 150, 147, 233, 239, 247, 241, 186, 144, 146, 147, 149, 147, 149, 176, 159, 159, 144, 158, 147, 161,
					179, 187, 173, 233, 243, 239, 224, 237, 146, 162, 178, 164, 168, 179, 141, 161, 250, 230, 248, 245, 254, 146, 185, 176, 189, 243, 237, 241, 250, 247, 155, 167,
					67, 76, 65, 71, 79, 91, 69, 67, 69, 118, 83, 68, 84, 84, 4, 24, 26, 23, 24, 107, 91, 76, 76, 82, 92, 64, 89, 83, 90, 82, 97, 70,
					111, 121, 123, 41, 51, 47, 32, 45, 77, 119, 104, 100, 116, 82, 119, 96, 104, 104, 56, 36, 62, 124, 127, 114, 118, 118, 115, 126, 114, 114, 75, 123,
					5, 31, 13, 10, 1, 11, 9, 30, 111, 105, 109, 107, 37, 8, 0, 0, 8, 30, 27, 13, 7, 15, 25, 27, 27, 22, 28, 21, 24, 22, 25, 16,
					47, 51, 60, 39, 47, 34, 41, 33, 35, 33, 37, 45, 50, 46, 52, 45, 51, 63, 61, 53, 49, 48, 55, 40, 34, 39, 63, 92, 92, 36, 49, 57,
					207, 200, 220, 164, 164, 143, 140, 141, 130, 137, 173, 171, 192, 213, 203, 200, 154, 182, 178, 153, 158, 159, 156, 230, 239, 190, 186, 188, 188, 244, 193, 198,
					254, 228, 229, 207, 231, 234, 224, 233, 198, 230, 230, 232, 232, 238, 240, 236, 245, 245, 202, 252, 253, 240, 238, 249, 198, 234, 224, 244, 182, 170, 180, 185,
					202, 168, 135, 141, 139, 207, 209, 205, 206, 195, 176, 147, 137, 151, 129, 151, 142, 130, 177, 157, 222, 194, 220, 209, 210, 189, 145, 156, 147, 215, 201, 213,
					230, 235, 134, 168, 163, 170, 137, 181, 182, 227, 253, 225, 234, 231, 136, 164, 184, 190, 180, 249, 227, 255, 240, 253, 134, 186, 160, 241, 235, 247, 248, 245,
					102, 74, 74, 76, 66, 121, 69, 94, 75, 65, 76, 68, 6, 26, 4, 9, 26, 127, 89, 77, 95, 107, 69, 77, 87, 19, 13, 17, 26, 23, 120, 90,
					101, 96, 125, 121, 90, 118, 124, 104, 34, 62, 32, 98, 105, 105, 91, 108, 126, 118, 121, 109, 65, 118, 120, 123, 123, 127, 117, 127, 119, 122, 113, 113,
					11, 31, 13, 29, 7, 2, 9, 96, 104, 110, 106, 18, 3, 11, 1, 6, 14, 118, 114, 89, 94, 95, 92, 87, 127, 121, 22, 3, 25, 26, 121, 127,
					106, 107, 104, 105, 42, 32, 47, 56, 47, 38, 46, 53, 75, 77, 43, 55, 62, 62, 42, 121, 60, 38, 81, 87, 91, 62, 49, 37, 9, 62, 48, 121,
					138, 240, 235, 234, 193, 203, 201, 240, 142, 131, 251, 229, 199, 211, 193, 248, 150, 155, 227, 237, 215, 210, 217, 224, 191, 185, 189, 187, 242, 216, 215, 192,
					231, 238, 230, 253, 205, 224, 226, 249, 227, 224, 244, 200, 226, 167, 185, 165, 182, 187, 213, 248, 234, 235, 249, 239, 219, 247, 176, 172, 182, 187, 180, 214,
					133, 133, 156, 140, 128, 155, 188, 140, 150, 139, 192, 220, 198, 203, 196, 161, 155, 143, 157, 166, 178, 144, 159, 156, 158, 211, 205, 209, 144, 133, 155, 152,
					149, 170, 172, 173, 188, 187, 163, 146, 163, 167, 164, 179, 165, 164, 155, 164, 190, 191, 170, 187, 189, 128, 189, 185, 182, 161, 163, 165, 183, 177, 178, 166,
					95, 73, 66, 76, 77, 91, 68, 89, 79, 79, 45, 43, 43, 45, 87, 64, 86, 94, 91, 77, 51, 53, 28, 29, 18, 19, 26, 17, 59, 61, 82, 71,
					101, 102, 40, 4, 4, 47, 44, 45, 34, 102, 109, 96, 111, 107, 9, 15, 23, 17, 93, 116, 127, 118, 112, 94, 125, 126, 125, 100, 120, 126, 119, 116,
					30, 2, 7, 7, 66, 79, 42, 31, 13, 14, 63, 32, 2, 3, 22, 0, 9, 8, 88, 68, 94, 83, 92, 41, 29, 44, 49, 21, 18, 5, 17, 6,
					57, 107, 117, 105, 98, 111, 15, 14, 29, 2, 36, 37, 52, 34, 55, 54, 122, 102, 120, 117, 126, 29, 31, 30, 13, 18, 52, 53, 36, 50, 39, 38,
					138, 150, 136, 133, 142, 255, 222, 196, 207, 194, 210, 216, 249, 244, 208, 196, 220, 221, 231, 240, 208, 214, 200, 212, 211, 223, 195, 145, 139, 151, 152, 149,
					200, 228, 236, 240, 209, 219, 233, 245, 246, 163, 189, 161, 170, 167, 198, 234, 254, 226, 199, 209, 234, 242, 240, 189, 175, 179, 222, 240, 251, 242, 153, 159,
					231, 225, 155, 140, 130, 138, 143, 153, 239, 233, 233, 203, 235, 237, 130, 151, 149, 150, 245, 243, 247, 158, 136, 137, 147, 144, 152, 209, 183, 250, 254, 248,
					192, 142, 165, 168, 167, 163, 143, 162, 175, 174, 181, 175, 175, 164, 165, 177, 179, 180, 182, 152, 170, 171, 189, 190, 186, 190, 181, 191, 162, 153, 181, 184,
					79, 11, 21, 9, 107, 66, 77, 68, 78, 112, 89, 82, 111, 67, 101, 81, 78, 90, 91, 81, 83, 90, 82, 73, 97, 74, 67, 120, 82, 58, 62, 56,
					0, 120, 109, 101, 107, 108, 120, 45, 102, 106, 115, 117, 111, 105, 103, 113, 23, 17, 17, 86, 105, 113, 121, 111, 91, 119, 48, 112, 101, 55, 81, 120,
					11, 2, 4, 58, 23, 28, 37, 9, 78, 67, 109, 107, 111, 52, 29, 22, 51, 31, 88, 24, 13, 95, 61, 9, 6, 18, 19, 25, 27, 18, 26, 1,
					25, 50, 59, 0, 42, 111, 65, 71, 36, 49, 47, 44, 75, 77, 77, 36, 46, 47, 52, 55, 53, 82, 86, 24, 63, 50, 57, 61, 21, 56, 57, 56,
					223, 197, 193, 202, 207, 219, 197, 194, 204, 226, 212, 213, 199, 196, 204, 200, 223, 213, 204, 245, 215, 209, 215, 254, 221, 222, 221, 196, 216, 222, 215, 212,
					254, 226, 231, 231, 199, 235, 172, 176, 162, 175, 160, 192, 242, 243, 229, 230, 242, 246, 253, 247, 234, 214, 248, 189, 175, 179, 157, 155, 229, 242, 248, 240,
					137, 159, 200, 228, 228, 207, 204, 205, 194, 144, 153, 146, 143, 131, 200, 232, 240, 219, 216, 217, 222, 146, 157, 137, 173, 154, 148, 252, 252, 145, 134, 154,
					167, 198, 194, 233, 238, 239, 236, 168, 175, 162, 169, 173, 203, 205, 129, 168, 187, 178, 180, 154, 177, 178, 177, 168, 188, 186, 179, 176, 162, 190, 187, 187,
					103, 74, 92, 93, 75, 93, 96, 68, 76, 72, 101, 89, 82, 66, 74, 65, 91, 89, 84, 92, 108, 90, 95, 82, 64, 87, 115, 94, 82, 82, 71, 21,
					55, 43, 36, 41, 77, 122, 127, 121, 109, 110, 86, 96, 106, 114, 97, 118, 88, 98, 91, 118, 114, 106, 113, 115, 50, 46, 48, 69, 110, 121, 80, 116,
					30, 14, 60, 17, 0, 33, 25, 0, 0, 6, 18, 35, 7, 11, 5, 11, 25, 30, 40, 24, 23, 27, 12, 18, 1, 7, 47, 21, 23, 3, 17, 23,
					35, 39, 36, 44, 42, 16, 40, 44, 54, 38, 52, 57, 46, 35, 54, 72, 80, 44, 48, 60, 44, 58, 81, 87, 114, 115, 112, 113, 34, 46, 36, 48,
					138, 150, 136, 142, 231, 136, 161, 167, 205, 209, 196, 196, 212, 135, 198, 220, 183, 177, 177, 212, 223, 203, 227, 212, 214, 190, 186, 188, 188, 254, 218, 195,
					229, 226, 235, 236, 162, 175, 216, 255, 227, 237, 243, 224, 229, 243, 237, 234, 244, 223, 249, 237, 251, 191, 161, 189, 190, 179, 196, 227, 247, 249, 231, 244,
					137, 159, 129, 134, 128, 161, 153, 128, 128, 134, 146, 193, 219, 199, 200, 197, 184, 154, 148, 152, 144, 156, 153, 221, 207, 211, 220, 209, 166, 150, 157, 145,
					234, 246, 232, 229, 238, 159, 163, 190, 182, 135, 161, 181, 163, 152, 136, 170, 185, 186, 180, 249, 227, 255, 240, 253, 144, 186, 188, 189, 179, 179, 144, 180,
					94, 78, 119, 101, 65, 76, 77, 65, 2, 30, 0, 13, 6, 115, 75, 81, 91, 87, 24, 4, 30, 76, 72, 92, 70, 70, 67, 60, 60, 100, 113, 121,
					79, 72, 92, 4, 4, 47, 44, 45, 34, 80, 116, 96, 114, 114, 119, 8, 16, 93, 74, 86, 83, 18, 22, 61, 50, 51, 48, 92, 119, 99, 96, 112,
					24, 102, 98, 38, 60, 43, 41, 63, 66, 33, 57, 65, 107, 109, 68, 69, 90, 91, 43, 13, 31, 11, 9, 14, 82, 50, 35, 50, 123, 125, 121, 127,
					7, 42, 60, 61, 43, 61, 31, 57, 35, 36, 37, 18, 51, 37, 46, 32, 57, 47, 120, 100, 126, 49, 51, 41, 55, 32, 93, 91, 91, 93, 26, 58,
					222, 206, 236, 200, 218, 202, 140, 144, 130, 143, 128, 226, 201, 201, 208, 196, 217, 207, 241, 221, 158, 130, 156, 145, 146, 224, 196, 208, 208, 209, 148, 136,
					170, 167, 168, 202, 252, 234, 237, 249, 231, 231, 223, 195, 255, 167, 185, 165, 182, 187, 218, 246, 250, 230, 188, 160, 178, 246, 254, 245, 226, 254, 249, 240,
					137, 138, 132, 133, 177, 137, 158, 130, 143, 133, 146, 142, 139, 184, 130, 140, 136, 150, 155, 152, 146, 147, 163, 137, 157, 135, 159, 174, 144, 158, 134, 152,
					154, 163, 167, 167, 171, 254, 156, 165, 173, 173, 165, 243, 150, 175, 171, 171, 191, 232, 185, 170, 170, 190, 186, 187, 162, 187, 191, 191, 179, 218, 222, 216,
					32, 123, 64, 70, 64, 74, 111, 66, 79, 78, 85, 79, 79, 68, 69, 81, 83, 84, 86, 21, 30, 123, 93, 73, 87, 117, 66, 94, 91, 104, 120, 90,
					105, 106, 100, 41, 51, 47, 32, 45, 70, 98, 116, 100, 82, 110, 104, 105, 69, 87, 119, 122, 127, 115, 60, 32, 50, 63, 48, 87, 100, 120, 121, 74,
					58, 14, 26, 26, 1, 1, 76, 80, 66, 79, 64, 39, 20, 8, 9, 58, 57, 20, 21, 9, 31, 17, 5, 93, 79, 83, 92, 81, 34, 24, 43, 37,
					47, 57, 59, 38, 32, 111, 113, 109, 110, 99, 20, 46, 25, 4, 43, 40, 42, 58, 54, 32, 126, 98, 124, 113, 114, 3, 56, 62, 56, 50, 101, 117,
					151, 139, 132, 137, 254, 199, 195, 195, 199, 145, 128, 156, 134, 139, 132, 245, 210, 212, 214, 220, 141, 159, 129, 157, 158, 147, 241, 194, 197, 222, 199, 193,
					227, 229, 239, 214, 221, 251, 237, 235, 228, 220, 201, 239, 239, 243, 237, 228, 246, 232, 184, 164, 190, 234, 239, 248, 224, 227, 226, 244, 240, 200, 253, 241,
					131, 159, 141, 132, 152, 142, 128, 152, 135, 238, 234, 236, 236, 148, 129, 137, 159, 152, 140, 244, 244, 223, 220, 221, 210, 217, 253, 251, 144, 133, 155, 152,
					234, 198, 194, 233, 238, 239, 236, 189, 176, 166, 166, 178, 203, 205, 201, 207, 138, 169, 189, 191, 187, 173, 185, 179, 177, 182, 133, 162, 179, 165, 244, 232,
					10, 7, 8, 96, 90, 74, 65, 13, 31, 3, 12, 1, 112, 70, 72, 80, 95, 27, 5, 25, 110, 109, 115, 109, 18, 127, 117, 118, 119, 123, 74, 102,
					83, 88, 92, 76, 67, 76, 64, 64, 80, 41, 61, 33, 59, 57, 36, 113, 114, 114, 107, 55, 88, 118, 121, 113, 118, 65, 117, 125, 119, 99, 113, 113,
					47, 5, 28, 0, 26, 22, 60, 31, 11, 14, 1, 19, 31, 46, 0, 69, 71, 91, 84, 89, 44, 26, 16, 28, 6, 22, 20, 56, 18, 87, 73, 85,
					102, 107, 14, 32, 43, 35, 40, 109, 127, 99, 108, 97, 20, 4, 43, 33, 63, 123, 101, 121, 23, 44, 27, 47, 61, 38, 32, 55, 63, 37, 39, 33,
					199, 194, 204, 205, 194, 202, 192, 204, 209, 215, 201, 207, 207, 211, 227, 215, 213, 206, 200, 235, 223, 203, 217, 226, 230, 210, 210, 221, 211, 243, 209, 211,
					213, 199, 237, 255, 235, 227, 222, 236, 246, 230, 223, 192, 235, 232, 241, 235, 238, 232, 236, 248, 248, 249, 145, 151, 193, 231, 241, 247, 240, 222, 231, 208,
					132, 138, 138, 133, 139, 139, 204, 208, 194, 207, 192, 168, 149, 160, 150, 138, 143, 139, 216, 196, 222, 211, 220, 187, 155, 129, 131, 133, 184, 150, 153, 144,
					234, 246, 232, 229, 238, 130, 165, 169, 166, 175, 165, 143, 167, 170, 161, 229, 231, 251, 244, 249, 146, 190, 175, 169, 156, 178, 189, 180, 246, 234, 244, 249,
					10, 98, 70, 64, 90, 70, 77, 65, 81, 3, 29, 1, 10, 7, 118, 68, 78, 94, 103, 122, 95, 75, 89, 90, 93, 65, 73, 120, 82, 23, 9, 21,
					38, 43, 90, 104, 122, 106, 83, 78, 99, 119, 101, 102, 105, 117, 125, 76, 110, 126, 117, 85, 123, 105, 121, 113, 50, 46, 48, 61, 54, 69, 117, 97,
					15, 52, 44, 12, 8, 14, 25, 1, 22, 67, 93, 65, 11, 5, 22, 54, 14, 26, 30, 31, 57, 13, 19, 8, 2, 62, 21, 28, 20, 18, 6, 89,
					106, 27, 41, 59, 43, 33, 56, 4, 44, 42, 52, 40, 39, 43, 55, 101, 103, 123, 116, 121, 29, 55, 53, 49, 54, 26, 62, 56, 34, 62, 53, 57,
					217, 139, 149, 137, 253, 219, 205, 203, 196, 246, 211, 196, 212, 244, 208, 196, 220, 221, 241, 221, 158, 130, 156, 145, 146, 230, 195, 212, 196, 254, 208, 149,
					183, 171, 164, 169, 219, 252, 233, 255, 204, 226, 237, 228, 166, 186, 164, 169, 186, 222, 245, 248, 247, 243, 188, 160, 178, 191, 176, 193, 254, 248, 250, 240,
					202, 214, 200, 143, 135, 157, 159, 153, 189, 141, 129, 140, 131, 138, 141, 129, 158, 151, 157, 166, 151, 145, 149, 137, 158, 146, 131, 133, 169, 153, 149, 152,
					175, 190, 187, 172, 188, 144, 162, 172, 175, 166, 173, 174, 164, 174, 168, 160, 191, 182, 185, 176, 178, 190, 184, 185, 160, 188, 143, 191, 183, 186, 177, 229,
					27, 94, 91, 76, 92, 70, 72, 32, 40, 84, 72, 68, 84, 66, 41, 47, 26, 27, 24, 25, 93, 80, 82, 98, 84, 95, 84, 0, 22, 10, 20, 18,
					45, 6, 2, 92, 125, 106, 126, 75, 107, 113, 115, 117, 72, 102, 105, 96, 58, 38, 56, 53, 62, 80, 67, 83, 115, 126, 117, 33, 39, 55, 41, 53,
					76, 50, 55, 89, 94, 42, 2, 25, 11, 23, 25, 50, 5, 15, 1, 8, 27, 40, 12, 24, 24, 25, 92, 64, 82, 95, 80, 50, 26, 22, 7, 6,
					35, 45, 33, 42, 47, 59, 37, 34, 44, 0, 47, 37, 35, 103, 121, 101, 118, 123, 27, 44, 45, 43, 51, 48, 20, 58, 53, 61, 50, 36, 116, 104,
					138, 135, 136, 239, 194, 206, 203, 222, 253, 237, 207, 213, 207, 193, 221, 133, 135, 155, 148, 153, 248, 211, 221, 218, 193, 236, 228, 195, 223, 208, 211, 208,
					248, 171, 181, 169, 162, 175, 202, 225, 227, 228, 243, 222, 212, 226, 242, 236, 255, 236, 184, 164, 190, 179, 188, 219, 254, 242, 247, 226, 201, 213, 253, 249,
					134, 138, 138, 133, 139, 207, 209, 205, 206, 195, 166, 141, 135, 128, 151, 186, 170, 137, 145, 143, 159, 139, 153, 221, 207, 211, 220, 209, 176, 155, 149, 146,
					185, 148, 155, 189, 175, 187, 185, 190, 226, 254, 224, 128, 180, 162, 165, 147, 179, 190, 175, 157, 187, 185, 181, 179, 187, 167, 185, 190, 184, 247, 233, 245,
					105, 94, 91, 93, 65, 66, 26, 108, 80, 70, 65, 119, 79, 66, 83, 102, 85, 87, 77, 84, 80, 14, 28, 0, 18, 31, 16, 114, 89, 91, 65, 88,
					100, 57, 40, 52, 46, 35, 44, 78, 109, 111, 117, 108, 104, 52, 36, 56, 58, 55, 56, 90, 113, 115, 105, 112, 124, 39, 48, 44, 54, 59, 52, 86,
					5, 7, 29, 4, 0, 90, 76, 80, 66, 79, 64, 34, 9, 11, 17, 8, 20, 67, 88, 68, 94, 60, 9, 14, 6, 28, 29, 73, 55, 5, 17, 20,
					28, 34, 45, 62, 98, 111, 15, 34, 46, 54, 45, 47, 112, 103, 121, 101, 118, 123, 27, 54, 50, 42, 49, 51, 107, 115, 109, 113, 21, 34, 39, 33,
					197, 198, 235, 198, 194, 218, 193, 195, 244, 202, 197, 214, 245, 196, 204, 192, 215, 218, 152, 132, 158, 147, 156, 249, 215, 213, 217, 223, 223, 195, 221, 218,
					228, 171, 181, 169, 205, 250, 255, 249, 237, 238, 198, 232, 227, 235, 224, 211, 243, 254, 239, 218, 241, 251, 249, 189, 175, 179, 188, 177, 196, 242, 247, 250,
					152, 143, 188, 144, 158, 138, 204, 208, 194, 207, 192, 169, 131, 134, 128, 128, 136, 219, 197, 217, 210, 223, 168, 156, 144, 195, 193, 209, 203, 215, 216, 213,
					158, 170, 170, 249, 252, 239, 241, 237, 238, 227, 148, 160, 164, 247, 247, 229, 231, 251, 157, 161, 170, 186, 178, 185, 179, 177, 188, 180, 151, 165, 177, 180,
					124, 66, 77, 94, 109, 64, 64, 88, 79, 77, 83, 1, 27, 7, 108, 76, 94, 95, 93, 87, 127, 77, 89, 92, 100, 90, 85, 70, 127, 89, 64, 80,
					120, 101, 105, 125, 103, 96, 98, 108, 110, 66, 100, 101, 116, 98, 119, 118, 91, 105, 125, 120, 72, 118, 121, 106, 62, 51, 83, 126, 122, 98, 121, 123,
					93, 75, 85, 73, 34, 6, 31, 25, 35, 17, 5, 0, 48, 14, 1, 18, 54, 20, 27, 24, 18, 62, 24, 25, 0, 22, 3, 2, 55, 5, 17, 20,
					28, 34, 45, 62, 3, 42, 33, 34, 3, 49, 37, 32, 16, 46, 33, 50, 14, 58, 58, 15, 55, 58, 43, 113, 114, 0, 51, 57, 51, 58, 53, 117,
					151, 139, 132, 137, 239, 221, 201, 204, 209, 131, 157, 129, 243, 201, 207, 203, 213, 204, 214, 248, 204, 218, 221, 235, 219, 214, 199, 240, 226, 227, 245, 246,
					194, 198, 205, 199, 218, 219, 237, 239, 195, 241, 229, 224, 174, 174, 194, 236, 255, 247, 252, 193, 172, 220, 253, 241, 247, 253, 244, 240, 228, 210, 250, 225,
					152, 146, 172, 156, 158, 131, 133, 142, 131, 151, 133, 179, 131, 132, 139, 151, 158, 215, 216, 169, 140, 150, 145, 156, 128, 138, 179, 158, 146, 146, 212, 200,
					234, 231, 232, 141, 187, 189, 173, 185, 171, 172, 174, 225, 251, 231, 232, 229, 138, 169, 177, 175, 191, 171, 185, 150, 183, 170, 240, 236, 246, 131, 181, 166,
					65, 110, 70, 93, 92, 86, 104, 88, 82, 79, 73, 66, 71, 83, 65, 119, 95, 88, 87, 75, 90, 19, 28, 121, 83, 71, 85, 110, 114, 66, 81, 106,
					70, 100, 107, 104, 98, 47, 49, 45, 86, 123, 110, 94, 79, 99, 102, 108, 118, 68, 123, 118, 122, 122, 126, 116, 126, 76, 116, 112, 98, 114, 118, 124,
					6, 52, 12, 28, 28, 13, 5, 1, 61, 13, 15, 2, 14, 0, 6, 12, 22, 36, 22, 22, 16, 29, 21, 17, 30, 17, 25, 29, 41, 6, 0, 12,
					26, 57, 33, 42, 43, 8, 62, 34, 49, 48, 34, 40, 42, 24, 55, 49, 59, 47, 45, 42, 42, 54, 49, 56, 13, 54, 40, 33, 55, 37, 55, 61,
					195, 221, 205, 204, 214, 219, 243, 196, 198, 198, 216, 213, 249, 196, 203, 203, 229, 210, 220, 220, 198, 203, 227, 222, 221, 221, 213, 201, 194, 232, 217, 212,
					254, 212, 225, 237, 235, 247, 248, 210, 239, 226, 244, 227, 239, 235, 232, 236, 244, 252, 149, 147, 147, 149, 221, 254, 230, 250, 230, 248, 226, 238, 184, 181,
					163, 133, 158, 134, 135, 140, 137, 164, 134, 195, 221, 193, 202, 199, 165, 134, 142, 146, 142, 144, 138, 134, 191, 156, 134, 150, 151, 158, 132, 142, 166, 144,
					172, 174, 186, 172, 160, 172, 169, 142, 173, 167, 165, 225, 251, 231, 232, 229, 152, 178, 180, 181, 129, 155, 189, 169, 183, 140, 156, 190, 181, 182, 184, 245,
					23, 11, 4, 9, 106, 90, 94, 76, 86, 74, 79, 79, 121, 99, 65, 67, 91, 78, 84, 77, 30, 2, 28, 17, 18, 119, 69, 67, 87, 67, 93, 90,
					100, 84, 70, 102, 77, 103, 109, 127, 101, 102, 32, 60, 38, 43, 36, 65, 111, 105, 121, 109, 119, 112, 114, 66, 92, 124, 126, 83, 127, 123, 120, 116,
					8, 7, 13, 73, 83, 79, 64, 77, 51, 22, 1, 15, 18, 14, 16, 28, 90, 70, 88, 85, 94, 62, 14, 30, 26, 26, 6, 20, 18, 87, 73, 85,
					102, 107, 24, 42, 2, 46, 59, 18, 11, 39, 96, 124, 102, 107, 100, 21, 57, 23, 57, 46, 1, 28, 51, 51, 38, 50, 51, 37, 9, 30, 48, 117,
					151, 139, 132, 137, 254, 204, 224, 204, 213, 252, 227, 206, 200, 211, 197, 198, 206, 228, 234, 220, 216, 218, 206, 216, 220, 208, 213, 242, 217, 211, 209, 149,
					183, 171, 164, 169, 222, 236, 192, 236, 245, 220, 205, 224, 242, 243, 225, 247, 197, 210, 252, 185, 163, 191, 176, 189, 194, 240, 220, 240, 225, 200, 217, 244,
					158, 159, 141, 155, 177, 189, 137, 139, 135, 145, 133, 143, 133, 130, 167, 138, 158, 158, 216, 196, 222, 155, 137, 143, 147, 135, 153, 158, 152, 135, 134, 156,
					188, 170, 188, 172, 195, 197, 193, 199, 177, 166, 172, 164, 165, 179, 228, 239, 250, 189, 170, 182, 179, 255, 185, 171, 183, 189, 164, 220, 220, 218, 222, 150,
					75, 71, 77, 71, 74, 78, 94, 104, 76, 87, 82, 88, 10, 7, 109, 86, 106, 73, 81, 79, 95, 75, 89, 29, 15, 19, 95, 67, 81, 84, 91, 91,
					85, 101, 103, 111, 123, 99, 96, 82, 108, 98, 109, 100, 96, 110, 118, 104, 110, 114, 108, 117, 123, 111, 110, 120, 116, 122, 104, 98, 99, 113, 114, 124,
					18, 102, 98, 100, 100, 60, 41, 33, 39, 32, 52, 108, 108, 110, 78, 104, 112, 61, 42, 54, 51, 114, 118, 116, 49, 28, 30, 5, 23, 20, 0, 120,
					64, 7, 13, 15, 26, 111, 3, 24, 22, 6, 18, 97, 12, 8, 13, 11, 87, 81, 81, 26, 49, 49, 40, 60, 49, 39, 98, 113, 25, 25, 116, 22,
					197, 197, 220, 200, 205, 219, 130, 254, 219, 208, 233, 197, 134, 154, 132, 230, 213, 213, 204, 216, 221, 203, 142, 147, 225, 202, 195, 248, 210, 186, 190, 249,
					207, 205, 220, 169, 193, 218, 216, 200, 208, 163, 202, 206, 207, 201, 137, 143, 147, 216, 247, 247, 234, 254, 255, 233, 161, 179, 223, 223, 182, 212, 251, 251,
					158, 138, 139, 157, 192, 188, 149, 158, 171, 135, 192, 220, 198, 164, 139, 139, 142, 154, 155, 141, 205, 209, 175, 132, 129, 186, 148, 252, 252, 250, 254, 248,
					192, 136, 167, 167, 186, 174, 175, 185, 129, 177, 165, 160, 178, 162, 160, 154, 155, 175, 135, 149, 177, 188, 189, 177, 242, 238, 240, 253, 246, 158, 167, 150,
					69, 70, 88, 72, 64, 86, 12, 16, 2, 15, 0, 101, 79, 84, 84, 73, 91, 66, 103, 119, 75, 82, 94, 88, 64, 19, 13, 17, 26, 23, 114, 64,
					102, 103, 70, 104, 99, 106, 44, 48, 34, 47, 32, 85, 111, 115, 104, 96, 58, 38, 56, 53, 62, 79, 110, 120, 116, 122, 104, 49, 43, 55, 56, 53,
					57, 30, 14, 15, 7, 23, 76, 80, 66, 79, 64, 34, 9, 10, 20, 4, 20, 2, 88, 68, 94, 18, 29, 9, 45, 29, 31, 18, 26, 30, 17, 27,
					62, 38, 41, 61, 17, 61, 41, 43, 1, 34, 48, 53, 47, 40, 42, 72, 80, 8, 29, 21, 27, 28, 8, 80, 88, 90, 122, 92, 92, 17, 6, 26,
					231, 166, 162, 160, 227, 206, 216, 217, 199, 209, 173, 171, 234, 226, 226, 241, 154, 244, 237, 237, 251, 237, 156, 247, 253, 250, 254, 188, 188, 190, 249, 212,
					254, 255, 237, 251, 188, 175, 195, 195, 162, 206, 225, 245, 242, 226, 246, 171, 201, 226, 235, 208, 250, 191, 161, 189, 223, 242, 228, 229, 243, 229, 166, 187,
					185, 146, 155, 160, 138, 226, 230, 161, 167, 165, 180, 193, 169, 178, 176, 160, 168, 219, 178, 182, 183, 177, 241, 247, 251, 190, 145, 133, 130, 146, 134, 198,
					234, 132, 134, 233, 131, 174, 184, 185, 167, 177, 238, 146, 191, 180, 141, 161, 250, 230, 248, 148, 191, 171, 168, 184, 160, 224, 254, 130, 175, 164, 157, 177,
					39, 33, 103, 123, 106, 106, 126, 13, 96, 122, 45, 43, 47, 116, 80, 68, 78, 78, 75, 25, 127, 108, 127, 17, 63, 57, 57, 114, 89, 89, 107, 124,
					110, 6, 2, 4, 4, 66, 109, 121, 118, 102, 114, 45, 38, 68, 107, 107, 110, 122, 123, 109, 65, 91, 117, 110, 98, 127, 113, 104, 73, 89, 97, 120,
					8, 14, 26, 73, 83, 79, 64, 77, 33, 15, 9, 4, 8, 19, 68, 88, 90, 87, 88, 42, 10, 30, 8, 8, 1, 83, 77, 81, 5, 18, 26, 1,
					56, 46, 43, 44, 39, 57, 41, 41, 11, 45, 31, 14, 51, 51, 34, 55, 5, 53, 57, 52, 59, 57, 46, 2, 52, 58, 34, 60, 48, 37, 11, 52,
					206, 207, 218, 152, 200, 221, 243, 204, 198, 199, 210, 147, 192, 213, 251, 198, 211, 207, 193, 223, 204, 224, 207, 201, 211, 199, 213, 215, 196, 232, 206, 220,
					250, 237, 250, 214, 254, 231, 189, 235, 240, 220, 240, 233, 180, 243, 235, 218, 244, 250, 245, 252, 234, 240, 195, 252, 246, 247, 226, 160, 226, 248, 203, 244,
					142, 143, 154, 219, 154, 128, 179, 142, 139, 151, 153, 149, 137, 184, 151, 145, 155, 143, 157, 141, 145, 160, 134, 148, 130, 135, 159, 174, 134, 159, 197, 129,
					165, 148, 184, 161, 252, 162, 173, 164, 174, 206, 202, 204, 204, 151, 171, 182, 174, 186, 180, 148, 191, 182, 176, 158, 189, 190, 189, 164, 184, 190, 183, 180,
					94, 66, 71, 71, 2, 15, 127, 72, 76, 87, 127, 109, 73, 68, 69, 73, 26, 6, 24, 21, 30, 109, 89, 94, 87, 90, 70, 84, 82, 104, 120, 90,
					105, 106, 100, 41, 51, 47, 32, 45, 70, 106, 114, 100, 101, 115, 109, 106, 116, 68, 81, 106, 77, 122, 114, 105, 50, 46, 48, 61, 54, 81, 102, 122,
					7, 52, 38, 8, 3, 10, 76, 80, 66, 79, 64, 39, 20, 8, 9, 58, 59, 31, 28, 11, 27, 12, 15, 34, 33, 7, 2, 20, 19, 3, 69, 85,
					119, 107, 100, 105, 8, 61, 35, 32, 29, 2, 36, 37, 52, 34, 55, 54, 5, 8, 44, 43, 59, 58, 40, 111, 114, 110, 112, 125, 118, 17, 38, 58,
					199, 244, 233, 205, 202, 221, 201, 222, 209, 252, 227, 200, 210, 222, 132, 152, 154, 151, 152, 255, 204, 208, 209, 226, 243, 215, 212, 195, 211, 196, 199, 234,
					216, 238, 239, 224, 225, 225, 172, 176, 162, 175, 160, 199, 244, 232, 233, 218, 219, 255, 252, 235, 251, 236, 239, 194, 194, 252, 227, 229, 247, 251, 215, 250,
					142, 142, 200, 212, 206, 195, 204, 171, 144, 140, 141, 190, 182, 143, 139, 139, 159, 202, 216, 196, 222, 211, 220, 187, 128, 156, 157, 174, 166, 159, 155, 155,
					175, 249, 232, 244, 238, 227, 236, 153, 173, 156, 142, 160, 171, 162, 228, 248, 250, 247, 248, 141, 177, 128, 157, 185, 182, 161, 181, 162, 165, 136, 135, 161,
					88, 78, 77, 93, 31, 15, 17, 13, 14, 3, 116, 78, 121, 102, 64, 65, 72, 94, 75, 74, 97, 108, 72, 79, 87, 86, 68, 3, 22, 10, 20, 25,
					42, 95, 103, 86, 79, 107, 104, 127, 103, 112, 115, 94, 69, 110, 112, 124, 58, 38, 56, 53, 62, 75, 115, 66, 83, 119, 116, 99, 115, 100, 103, 74,
					56, 14, 15, 0, 1, 1, 76, 80, 66, 79, 64, 53, 9, 56, 37, 1, 30, 9, 29, 10, 13, 32, 44, 18, 1, 7, 17, 29, 53, 24, 16, 16,
					106, 118, 104, 101, 110, 27, 35, 18, 18, 43, 47, 47, 35, 118, 100, 120, 122, 119, 120, 13, 49, 0, 12, 53, 61, 61, 53, 99, 118, 106, 116, 5,
					216, 194, 197, 200, 220, 214, 229, 233, 240, 198, 204, 192, 210, 194, 192, 236, 254, 233, 251, 214, 218, 218, 177, 183, 146, 147, 144, 145, 150, 151, 148, 149,
					170, 171, 168, 169, 174, 175, 172, 173, 241, 230, 236, 228, 229, 243, 164, 225, 243, 232, 236, 240, 240, 252, 232, 144, 152, 154, 176, 177, 182, 183, 180, 181,
					202, 203, 200, 201, 206, 207, 204, 205, 194, 195, 176, 147, 143, 138, 133, 151, 131, 178, 188, 217, 195, 223, 159, 156, 129, 150, 208, 134, 158, 146, 154, 213,
					135, 130, 140, 233, 162, 166, 167, 168, 226, 228, 229, 230, 230, 179, 172, 160, 180, 251, 149, 144, 154, 255, 185, 177, 161, 182, 240, 130, 159, 147, 244, 144,
					100, 111, 4, 36, 36, 38, 12, 13, 2, 3, 0, 1, 6, 7, 4, 5, 26, 27, 24, 25, 30, 31, 110, 88, 94, 82, 68, 84, 82, 126, 112, 21,
					55, 43, 107, 104, 125, 106, 44, 122, 106, 102, 110, 33, 75, 78, 64, 37, 118, 114, 115, 124, 62, 56, 57, 58, 50, 103, 120, 116, 120, 55, 71, 92,
					46, 75, 13, 5, 29, 10, 76, 32, 43, 39, 64, 36, 40, 35, 72, 104, 112, 91, 88, 89, 94, 95, 92, 93, 82, 83, 80, 81, 86, 87, 84, 85,
					106, 107, 104, 105, 110, 9, 37, 40, 46, 39, 96, 124, 102, 41, 49, 41, 54, 119, 85, 83, 126, 127, 124, 125, 114, 115, 112, 113, 118, 119, 116, 117,
					138, 139, 136, 137, 142, 143, 140, 141, 240, 224, 207, 197, 195, 135, 153, 133, 157, 156, 148, 180, 180, 159, 156, 157, 146, 147, 144, 145, 150, 151, 148, 149,
					170, 171, 168, 169, 174, 175, 172, 173, 162, 209, 229, 237, 231, 243, 237, 234, 244, 232, 240, 240, 238, 203, 229, 237, 247, 179, 173, 177, 177, 214, 225, 225,
					133, 134, 137, 157, 135, 140, 203, 224, 232, 238, 234, 193, 198, 199, 196, 197, 218, 219, 216, 217, 222, 223, 220, 221, 210, 211, 208, 151, 132, 152, 153, 213,
					184, 174, 164, 168, 186, 170, 173, 192, 200, 227, 224, 225, 230, 231, 228, 229, 250, 251, 248, 249, 254, 255, 252, 253, 242, 164, 184, 180, 164, 178, 244, 228,
					23, 27, 37, 35, 39, 15, 12, 13, 2, 3, 0, 1, 6, 7, 4, 5, 26, 27, 24, 25, 30, 80, 78, 29, 26, 94, 89, 85, 22, 91, 93, 94,
					111, 43, 47, 44, 41, 47, 109, 99, 102, 35, 83, 104, 98, 39, 104, 108, 113, 126, 56, 62, 59, 56, 53, 16, 24, 51, 48, 49, 54, 55, 52, 53,
					74, 75, 72, 73, 78, 79, 76, 77, 66, 110, 106, 104, 70, 71, 68, 69, 90, 91, 88, 89, 94, 95, 92, 93, 82, 83, 80, 81, 25, 5, 84, 93,
					39, 34, 44, 105, 34, 38, 39, 40, 98, 100, 1, 52, 50, 40, 41, 36, 46, 50, 59, 11, 59, 51, 61, 41, 55, 55, 21, 63, 34, 62, 32, 44,
					167, 161, 136, 137, 142, 143, 140, 141, 130, 131, 128, 129, 134, 135, 132, 133, 154, 155, 203, 220, 210, 218, 223, 201, 146, 215, 217, 194, 194, 222, 218, 214,
					254, 134, 130, 128, 174, 175, 172, 173, 162, 163, 160, 161, 166, 167, 164, 165, 186, 187, 184, 185, 206, 237, 245, 240, 243, 225, 233, 216, 210, 183, 180, 181,
					215, 203, 139, 136, 157, 138, 204, 154, 138, 134, 142, 193, 171, 174, 160, 197, 150, 146, 147, 156, 222, 216, 217, 218, 210, 135, 152, 148, 152, 215, 185, 188,
					142, 235, 173, 165, 189, 170, 236, 158, 139, 135, 224, 132, 136, 131, 232, 200, 208, 210, 248, 249, 254, 255, 252, 253, 242, 243, 240, 241, 246, 247, 244, 245,
					10, 11, 122, 76, 66, 78, 88, 72, 70, 106, 100, 1, 6, 7, 25, 5, 89, 90, 75, 92, 30, 72, 84, 88, 92, 19, 125, 120, 114, 23, 88, 92,
					97, 110, 40, 46, 43, 40, 44, 121, 106, 102, 110, 33, 85, 78, 64, 37, 127, 119, 107, 124, 62, 82, 85, 89, 50, 86, 94, 85, 58, 26, 30, 53,
					74, 75, 72, 73, 78, 79, 76, 77, 66, 67, 64, 65, 70, 71, 68, 69, 90, 91, 88, 63, 23, 26, 16, 25, 82, 83, 80, 81, 86, 87, 84, 72,
					106, 40, 41, 58, 43, 111, 59, 37, 39, 45, 96, 12, 15, 3, 100, 41, 51, 48, 61, 121, 121, 122, 123, 125, 38, 59, 53, 63, 118, 17, 61, 48,
					198, 207, 230, 198, 142, 202, 192, 222, 199, 131, 206, 212, 202, 203, 132, 224, 244, 255, 148, 180, 180, 159, 156, 157, 146, 147, 144, 145, 150, 151, 148, 149,
					170, 171, 168, 169, 174, 175, 172, 173, 162, 209, 195, 238, 226, 226, 164, 165, 186, 187, 184, 185, 190, 162, 188, 254, 243, 224, 245, 177, 225, 255, 241, 251,
					202, 166, 161, 173, 206, 131, 133, 134, 135, 195, 199, 196, 193, 199, 144, 141, 159, 149, 216, 171, 189, 144, 152, 152, 210, 150, 156, 130, 147, 215, 211, 210,
					234, 142, 134, 141, 226, 194, 198, 237, 226, 227, 224, 225, 230, 231, 228, 229, 250, 251, 248, 249, 254, 255, 252, 253, 242, 243, 240, 131, 179, 187, 181, 161,
					67, 68, 70, 90, 70, 70, 92, 121, 91, 83, 69, 1, 27, 7, 3, 118, 74, 94, 91, 80, 88, 86, 95, 26, 63, 57, 16, 17, 22, 23, 20, 21,
					42, 43, 40, 41, 46, 47, 44, 45, 34, 35, 102, 115, 105, 106, 36, 119, 127, 119, 121, 109, 123, 108, 17, 23, 50, 51, 48, 49, 54, 55, 52, 53,
					74, 75, 72, 73, 78, 79, 76, 77, 21, 11, 5, 19, 3, 71, 85, 88, 74, 118, 114, 112, 94, 95, 92, 93, 82, 83, 80, 81, 86, 87, 84, 85,
					106, 107, 104, 105, 33, 61, 108, 101, 47, 42, 36, 97, 42, 46, 47, 32, 122, 124, 11, 41, 59, 60, 53, 59, 59, 48, 2, 52, 58, 54, 32, 48,
					206, 238, 198, 221, 199, 219, 213, 201, 205, 205, 197, 172, 172, 170, 174, 214, 223, 215, 221, 218, 202, 159, 177, 183, 146, 147, 144, 145, 156, 186, 190, 211,
					248, 228, 229, 169, 131, 133, 172, 173, 162, 163, 244, 238, 226, 232, 137, 143, 151, 145, 204, 248, 237, 244, 217, 243, 230, 225, 233, 213, 247, 227, 241, 202,
					174, 158, 141, 182, 162, 128, 143, 140, 142, 195, 221, 193, 202, 199, 165, 150, 137, 146, 159, 151, 155, 155, 168, 146, 173, 163, 130, 152, 155, 150, 134, 140,
					149, 152, 188, 168, 168, 169, 147, 132, 172, 170, 180, 168, 167, 171, 183, 229, 231, 251, 244, 249, 151, 172, 159, 178, 191, 163, 188, 180, 162, 178, 244, 232,
					10, 126, 123, 108, 124, 30, 121, 126, 103, 113, 18, 116, 117, 98, 118, 22, 111, 104, 125, 107, 10, 106, 111, 120, 96, 6, 101, 98, 115, 101, 2, 96,
					89, 78, 90, 62, 91, 92, 73, 95, 58, 64, 67, 78, 66, 66, 87, 81, 91, 93, 94, 87, 81, 75, 85, 91, 75, 71, 66, 88, 81, 80, 81, 71,
					56, 46, 62, 32, 43, 56, 60, 63, 43, 53, 33, 53, 35, 52, 48, 36, 46, 46, 43, 52, 59, 50, 51, 48, 51, 39, 47, 35, 51, 49, 57, 52,
					30, 20, 6, 6, 13, 3, 5, 8, 12, 23, 1, 34, 50, 46, 50, 44, 46, 34, 29, 55, 42, 54, 40, 36, 1, 48, 56, 52, 59, 54, 25, 52,
					222, 223, 205, 219, 241, 253, 201, 203, 199, 209, 197, 207, 197, 194, 132, 152, 154, 151, 152, 244, 223, 203, 200, 216, 192, 236, 254, 196, 219, 213, 209, 199,
					170, 182, 168, 165, 174, 204, 224, 228, 231, 237, 244, 222, 200, 230, 233, 224, 186, 166, 184, 252, 232, 250, 222, 212, 222, 223, 209, 211, 218, 210, 215, 244,
					134, 142, 134, 141, 143, 157, 169, 131, 150, 145, 153, 164, 136, 147, 141, 145, 131, 168, 155, 145, 155, 146, 157, 187, 167, 191, 188, 174, 184, 182, 185, 176,
					134, 138, 155, 157, 145, 129, 141, 128, 135, 133, 137, 147, 149, 147, 155, 139, 155, 150, 157, 148, 151, 155, 152, 145, 151, 140, 153, 159, 159, 131, 135, 148,
					102, 126, 124, 104, 122, 102, 99, 99, 114, 113, 101, 103, 111, 127, 119, 112, 124, 125, 113, 97, 110, 119, 115, 115, 119, 2, 96, 121, 121, 121, 113, 7,
					90, 67, 71, 71, 75, 60, 74, 68, 80, 78, 84, 72, 82, 75, 65, 70, 85, 85, 71, 87, 81, 124, 115, 115, 81, 124, 126, 101, 119, 116, 96, 80,
					4, 31, 1, 29, 23, 60, 15, 5, 7, 14, 1, 77, 70, 52, 5, 9, 15, 15, 25, 13, 23, 16, 18, 93, 79, 83, 92, 81, 48, 30, 6, 24,
					106, 118, 104, 101, 110, 12, 32, 36, 39, 45, 52, 30, 8, 50, 41, 39, 63, 41, 120, 100, 126, 18, 61, 52, 62, 22, 62, 37, 63, 35, 45, 6,
					201, 195, 205, 196, 207, 194, 205, 217, 239, 194, 212, 213, 195, 213, 225, 203, 206, 210, 204, 192, 237, 220, 212, 216, 223, 210, 196, 222, 210, 227, 213, 198,
					225, 206, 230, 253, 252, 246, 201, 227, 246, 234, 244, 248, 213, 228, 236, 224, 247, 250, 217, 235, 251, 254, 207, 254, 250, 246, 253, 240, 194, 246, 246, 219,
					159, 134, 138, 140, 156, 207, 209, 205, 206, 195, 161, 147, 131, 134, 170, 144, 151, 153, 157, 139, 222, 194, 220, 190, 135, 128, 132, 158, 155, 180, 155, 153,
					191, 166, 166, 154, 173, 167, 169, 160, 163, 133, 169, 164, 170, 163, 138, 176, 183, 185, 189, 171, 254, 226, 252, 241, 242, 144, 191, 189, 163, 186, 186, 245,
					23, 11, 107, 92, 93, 91, 67, 64, 100, 74, 69, 77, 66, 116, 71, 77, 95, 86, 89, 113, 91, 94, 88, 88, 64, 19, 13, 17, 98, 86, 86, 102,
					105, 99, 109, 100, 111, 95, 126, 98, 114, 102, 114, 117, 127, 78, 96, 37, 39, 59, 52, 57, 74, 126, 126, 83, 103, 126, 114, 116, 100, 55, 41, 53,
					57, 8, 0, 12, 3, 14, 66, 44, 16, 6, 1, 47, 19, 10, 6, 0, 8, 45, 17, 28, 9, 60, 19, 19, 6, 22, 8, 5, 63, 25, 4, 0,
					62, 107, 117, 105, 98, 111, 28, 44, 48, 38, 46, 53, 18, 62, 52, 32, 122, 102, 120, 117, 126, 9, 53, 56, 37, 115, 109, 113, 2, 54, 54, 22,
					197, 197, 220, 204, 214, 219, 248, 204, 192, 131, 157, 129, 231, 213, 193, 196, 249, 212, 214, 205, 219, 199, 200, 252, 192, 214, 209, 145, 139, 151, 247, 218,
					230, 254, 229, 231, 205, 224, 226, 249, 231, 251, 244, 194, 233, 235, 241, 232, 244, 187, 165, 185, 178, 191, 223, 242, 254, 230, 253, 255, 201, 209, 253, 240,
					134, 143, 188, 144, 158, 138, 204, 208, 194, 207, 192, 162, 137, 139, 145, 136, 148, 164, 168, 152, 138, 151, 220, 192, 210, 223, 208, 178, 153, 155, 129, 152,
					164, 148, 158, 168, 162, 186, 169, 237, 255, 227, 134, 147, 137, 138, 144, 138, 153, 152, 154, 154, 157, 138, 178, 188, 176, 191, 181, 241, 162, 184, 244, 177,
					79, 72, 90, 80, 94, 91, 12, 78, 77, 81, 82, 84, 86, 83, 4, 67, 83, 87, 93, 3, 30, 106, 82, 92, 80, 95, 85, 17, 66, 88, 20, 83,
					99, 101, 108, 41, 107, 119, 124, 104, 97, 119, 101, 101, 38, 97, 109, 105, 127, 33, 56, 87, 113, 107, 121, 110, 84, 65, 95, 92, 73, 71, 82, 71,
					37, 38, 55, 42, 58, 32, 51, 61, 54, 44, 63, 34, 32, 21, 11, 8, 46, 20, 59, 12, 13, 11, 19, 16, 68, 50, 2, 20, 23, 36, 23, 29,
					47, 38, 41, 10, 59, 60, 56, 34, 47, 123, 1, 51, 35, 38, 23, 38, 50, 62, 53, 56, 27, 39, 40, 56, 60, 55, 49, 51, 58, 50, 21, 39,
					207, 202, 251, 202, 198, 202, 193, 204, 234, 202, 196, 197, 195, 201, 229, 215, 223, 218, 235, 218, 214, 218, 209, 220, 251, 221, 196, 212, 196, 217, 213, 193,
					227, 228, 230, 232, 226, 206, 232, 233, 240, 230, 243, 242, 199, 245, 225, 228, 201, 248, 240, 252, 243, 254, 208, 244, 225, 231, 209, 227, 243, 246, 199, 246,
					130, 142, 133, 136, 162, 128, 143, 140, 142, 162, 132, 133, 148, 130, 151, 150, 187, 137, 157, 152, 173, 156, 148, 152, 159, 146, 189, 148, 155, 152, 181, 135,
					175, 170, 155, 170, 166, 170, 161, 172, 151, 173, 171, 175, 169, 176, 170, 132, 168, 190, 185, 138, 189, 183, 185, 176, 179
				};
			// Turns each stored byte back into plain UTF-8 by XOR with its own position and with
			// 170. The position is an int, but the cast keeps only the low 8 bits, so only index &
			// 255 affects the result and the key repeats every 256 bytes. For example, position 5
			// uses 5 ^ 170 = 175, and so does position 261. Position 170 uses 0 and leaves its
			// byte unchanged. XOR undoes itself, so this pass must run exactly once: a second pass
			// would restore the stored form.
			for (int index = 0; index < StringTable.EncodedBytes.Length; ++index)
				StringTable.EncodedBytes[index] = (byte)(StringTable.EncodedBytes[index] ^ index ^ 170);
		}
	}
}
