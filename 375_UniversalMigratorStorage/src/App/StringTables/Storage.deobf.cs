/*
 * Serves a fixed set of text values that are stored back to back as UTF-8 bytes in one shared byte
 * array and turned into strings only when first asked for. Each numbered getter checks its own
 * slot in a shared string array and, when that slot is still null, calls DecodeString with a
 * hard-coded slot index, byte offset and byte length. DecodeString decodes that span, stores the
 * result in the slot and returns it. Both static arrays are shared by every getter and must be
 * assigned before the first call. The spans are contiguous: each getter's offset is the previous
 * getter's offset plus its length, so the last span ends at byte 7901.
 */
using System.Runtime.InteropServices;

namespace App.StringTables
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class StringTable
	{
		/// <summary>
		/// Holds the encoded bytes of every entry packed with no separators, so an entry's bounds
		/// come only from the offset and length its getter passes. It must be non-null, or the
		/// decoder throws ArgumentNullException on the first miss. It must also be at least 7901
		/// bytes long for every getter to succeed, because the final getter reads bytes 7858
		/// through 7900; a shorter array makes each getter whose span runs past the end throw
		/// ArgumentOutOfRangeException. Once a slot is filled, later changes to these bytes do not
		/// reach that getter.
		/// </summary>
		internal static byte[] Utf8Data;

		/// <summary>
		/// Memo slots indexed by getter number, 0 through 348, so the array needs at least 349
		/// elements; a null array gives NullReferenceException and a shorter one
		/// IndexOutOfRangeException on the first lookup. A null slot means the entry has not been
		/// decoded yet. The getters and DecodeString never clear a slot, so a filled entry keeps
		/// returning the same string unless other code writes to the array.
		/// </summary>
		internal static string[] StringCache;

		/// <summary>
		/// Decodes length bytes starting at offset, writes the result into StringCache[index] and
		/// returns it. The caller's ?? expression therefore yields the fresh string on the first
		/// call and the stored one on every later call. Index, offset and length all arrive as
		/// literals from each getter and are not checked against each other, so a getter given
		/// another getter's index would fill that other slot and leave its own null, making it
		/// decode again on every call.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			// Offset and length count bytes, not characters, so a span holding multibyte
			// characters decodes to fewer chars than its length. Encoding.UTF8 replaces invalid
			// byte sequences with U+FFFD instead of throwing, and throws
			// ArgumentOutOfRangeException when offset plus length runs past the end of Utf8Data.
			string text = System.Text.Encoding.UTF8.GetString(Utf8Data, offset, length);
			// Storing before returning is what lets the next call skip decoding. If two threads
			// miss the same slot at the same time, each decodes and each stores. Both strings have
			// equal contents, so callers get the same text, though the two calls may return
			// different instances.
			StringCache[index] = text;
			return text;
		}

		public static string GetString0()
		{
			// The pattern every getter follows. On the first call slot 0 is null, so
			// DecodeString(0, 0, 27) decodes bytes 0 through 26 and fills slot 0; a second call
			// finds the slot non-null and ?? returns it without decoding. Getters read only their
			// own span and slot, so they may be called in any order and any one of them may be
			// first.
			return StringCache[0] ?? DecodeString(0, 0, 27);
		}

		public static string GetString1()
		{
			// Offset 27 is where entry 0 ends (0 + 27), and this 56-byte span ends at 83, the
			// offset GetString2 uses. Every getter below keeps the same chaining, so growing or
			// shrinking one entry means shifting the offset of every getter after it.
			return StringCache[1] ?? DecodeString(1, 27, 56);
		}

		public static string GetString2()
		{
			return StringCache[2] ?? DecodeString(2, 83, 50);
		}

		public static string GetString3()
		{
			// 133 is 83 + 50 from GetString2. This 57-byte span covers bytes 133 through 189 and
			// hands off at 190 to GetString4.
			return StringCache[3] ?? DecodeString(3, 133, 57);
		}

		public static string GetString4()
		{
			return StringCache[4] ?? DecodeString(4, 190, 55);
		}

		public static string GetString5()
		{
			return StringCache[5] ?? DecodeString(5, 245, 48);
		}

		public static string GetString6()
		{
			// A 63-byte span, bytes 293 through 355; 293 + 63 = 356, where GetString7 starts.
			return StringCache[6] ?? DecodeString(6, 293, 63);
		}

		public static string GetString7()
		{
			return StringCache[7] ?? DecodeString(7, 356, 26);
		}

		public static string GetString8()
		{
			return StringCache[8] ?? DecodeString(8, 382, 28);
		}

		public static string GetString9()
		{
			return StringCache[9] ?? DecodeString(9, 410, 38);
		}

		public static string GetString10()
		{
			return StringCache[10] ?? DecodeString(10, 448, 24);
		}

		public static string GetString11()
		{
			return StringCache[11] ?? DecodeString(11, 472, 42);
		}

		public static string GetString12()
		{
			// 71 bytes from 514 reach 585, the offset of GetString13, whose 14-byte span then ends
			// at 599.
			return StringCache[12] ?? DecodeString(12, 514, 71);
		}

		public static string GetString13()
		{
			return StringCache[13] ?? DecodeString(13, 585, 14);
		}

		public static string GetString14()
		{
			return StringCache[14] ?? DecodeString(14, 599, 45);
		}

		public static string GetString15()
		{
			return StringCache[15] ?? DecodeString(15, 644, 26);
		}

		public static string GetString16()
		{
			return StringCache[16] ?? DecodeString(16, 670, 26);
		}

		public static string GetString17()
		{
			return StringCache[17] ?? DecodeString(17, 696, 49);
		}

		public static string GetString18()
		{
			return StringCache[18] ?? DecodeString(18, 745, 24);
		}

		public static string GetString19()
		{
			return StringCache[19] ?? DecodeString(19, 769, 52);
		}

		public static string GetString20()
		{
			return StringCache[20] ?? DecodeString(20, 821, 28);
		}

		public static string GetString21()
		{
			return StringCache[21] ?? DecodeString(21, 849, 54);
		}

		public static string GetString22()
		{
			return StringCache[22] ?? DecodeString(22, 903, 22);
		}

		public static string GetString23()
		{
			return StringCache[23] ?? DecodeString(23, 925, 24);
		}

		public static string GetString24()
		{
			return StringCache[24] ?? DecodeString(24, 949, 26);
		}

		public static string GetString25()
		{
			return StringCache[25] ?? DecodeString(25, 975, 29);
		}

		public static string GetString26()
		{
			return StringCache[26] ?? DecodeString(26, 1004, 22);
		}

		public static string GetString27()
		{
			return StringCache[27] ?? DecodeString(27, 1026, 33);
		}

		public static string GetString28()
		{
			return StringCache[28] ?? DecodeString(28, 1059, 57);
		}

		public static string GetString29()
		{
			return StringCache[29] ?? DecodeString(29, 1116, 57);
		}

		public static string GetString30()
		{
			return StringCache[30] ?? DecodeString(30, 1173, 23);
		}

		public static string GetString31()
		{
			return StringCache[31] ?? DecodeString(31, 1196, 26);
		}

		public static string GetString32()
		{
			// 13 bytes from 1222 end at 1235, the offset shared by the next two getters.
			return StringCache[32] ?? DecodeString(32, 1222, 13);
		}

		public static string GetString33()
		{
			// Length 0 at offset 1235. The decoder returns an empty, non-null string for a zero
			// count, and that string is stored like any other result. The slot is therefore
			// non-null after the first call, and the ?? check skips decoding afterwards.
			return StringCache[33] ?? DecodeString(33, 1235, 0);
		}

		public static string GetString34()
		{
			// Starts at the same offset 1235 as GetString33 because that entry takes no bytes.
			// This entry takes one byte and ends at 1236, where GetString35 begins.
			return StringCache[34] ?? DecodeString(34, 1235, 1);
		}

		public static string GetString35()
		{
			return StringCache[35] ?? DecodeString(35, 1236, 3);
		}

		public static string GetString36()
		{
			return StringCache[36] ?? DecodeString(36, 1239, 3);
		}

		public static string GetString37()
		{
			return StringCache[37] ?? DecodeString(37, 1242, 4);
		}

		public static string GetString38()
		{
			return StringCache[38] ?? DecodeString(38, 1246, 3);
		}

		public static string GetString39()
		{
			return StringCache[39] ?? DecodeString(39, 1249, 4);
		}

		public static string GetString40()
		{
			// 59 bytes from 1253 end at 1312, the offset of GetString41.
			return StringCache[40] ?? DecodeString(40, 1253, 59);
		}

		public static string GetString41()
		{
			return StringCache[41] ?? DecodeString(41, 1312, 4);
		}

		public static string GetString42()
		{
			return StringCache[42] ?? DecodeString(42, 1316, 25);
		}

		public static string GetString43()
		{
			return StringCache[43] ?? DecodeString(43, 1341, 3);
		}

		public static string GetString44()
		{
			return StringCache[44] ?? DecodeString(44, 1344, 2);
		}

		public static string GetString45()
		{
			return StringCache[45] ?? DecodeString(45, 1346, 8);
		}

		public static string GetString46()
		{
			return StringCache[46] ?? DecodeString(46, 1354, 18);
		}

		public static string GetString47()
		{
			return StringCache[47] ?? DecodeString(47, 1372, 13);
		}

		public static string GetString48()
		{
			return StringCache[48] ?? DecodeString(48, 1385, 21);
		}

		public static string GetString49()
		{
			return StringCache[49] ?? DecodeString(49, 1406, 20);
		}

		public static string GetString50()
		{
			return StringCache[50] ?? DecodeString(50, 1426, 16);
		}

		public static string GetString51()
		{
			return StringCache[51] ?? DecodeString(51, 1442, 18);
		}

		public static string GetString52()
		{
			return StringCache[52] ?? DecodeString(52, 1460, 17);
		}

		public static string GetString53()
		{
			return StringCache[53] ?? DecodeString(53, 1477, 13);
		}

		public static string GetString54()
		{
			return StringCache[54] ?? DecodeString(54, 1490, 18);
		}

		public static string GetString55()
		{
			return StringCache[55] ?? DecodeString(55, 1508, 11);
		}

		public static string GetString56()
		{
			return StringCache[56] ?? DecodeString(56, 1519, 2);
		}

		public static string GetString57()
		{
			return StringCache[57] ?? DecodeString(57, 1521, 3);
		}

		public static string GetString58()
		{
			return StringCache[58] ?? DecodeString(58, 1524, 3);
		}

		public static string GetString59()
		{
			// A one-byte span at 1527. One byte always decodes to exactly one char: the ASCII
			// character if the byte is below 0x80, otherwise U+FFFD. The next entry starts at
			// 1528.
			return StringCache[59] ?? DecodeString(59, 1527, 1);
		}

		public static string GetString60()
		{
			return StringCache[60] ?? DecodeString(60, 1528, 6);
		}

		public static string GetString61()
		{
			return StringCache[61] ?? DecodeString(61, 1534, 1);
		}

		public static string GetString62()
		{
			return StringCache[62] ?? DecodeString(62, 1535, 2);
		}

		public static string GetString63()
		{
			// 35 bytes from 1537 reach 1572, where the 10-byte span of GetString64 begins.
			return StringCache[63] ?? DecodeString(63, 1537, 35);
		}

		public static string GetString64()
		{
			return StringCache[64] ?? DecodeString(64, 1572, 10);
		}

		public static string GetString65()
		{
			return StringCache[65] ?? DecodeString(65, 1582, 21);
		}

		public static string GetString66()
		{
			return StringCache[66] ?? DecodeString(66, 1603, 26);
		}

		public static string GetString67()
		{
			return StringCache[67] ?? DecodeString(67, 1629, 20);
		}

		public static string GetString68()
		{
			return StringCache[68] ?? DecodeString(68, 1649, 4);
		}

		public static string GetString69()
		{
			return StringCache[69] ?? DecodeString(69, 1653, 10);
		}

		public static string GetString70()
		{
			return StringCache[70] ?? DecodeString(70, 1663, 3);
		}

		public static string GetString71()
		{
			return StringCache[71] ?? DecodeString(71, 1666, 3);
		}

		public static string GetString72()
		{
			return StringCache[72] ?? DecodeString(72, 1669, 3);
		}

		public static string GetString73()
		{
			return StringCache[73] ?? DecodeString(73, 1672, 7);
		}

		public static string GetString74()
		{
			return StringCache[74] ?? DecodeString(74, 1679, 18);
		}

		public static string GetString75()
		{
			return StringCache[75] ?? DecodeString(75, 1697, 19);
		}

		public static string GetString76()
		{
			return StringCache[76] ?? DecodeString(76, 1716, 22);
		}

		public static string GetString77()
		{
			return StringCache[77] ?? DecodeString(77, 1738, 16);
		}

		public static string GetString78()
		{
			return StringCache[78] ?? DecodeString(78, 1754, 22);
		}

		public static string GetString79()
		{
			return StringCache[79] ?? DecodeString(79, 1776, 21);
		}

		public static string GetString80()
		{
			// 1797 + 19 = 1816, the offset of GetString81.
			return StringCache[80] ?? DecodeString(80, 1797, 19);
		}

		public static string GetString81()
		{
			return StringCache[81] ?? DecodeString(81, 1816, 14);
		}

		public static string GetString82()
		{
			return StringCache[82] ?? DecodeString(82, 1830, 5);
		}

		public static string GetString83()
		{
			return StringCache[83] ?? DecodeString(83, 1835, 16);
		}

		public static string GetString84()
		{
			return StringCache[84] ?? DecodeString(84, 1851, 17);
		}

		public static string GetString85()
		{
			return StringCache[85] ?? DecodeString(85, 1868, 7);
		}

		public static string GetString86()
		{
			return StringCache[86] ?? DecodeString(86, 1875, 8);
		}

		public static string GetString87()
		{
			return StringCache[87] ?? DecodeString(87, 1883, 16);
		}

		public static string GetString88()
		{
			return StringCache[88] ?? DecodeString(88, 1899, 15);
		}

		public static string GetString89()
		{
			return StringCache[89] ?? DecodeString(89, 1914, 21);
		}

		public static string GetString90()
		{
			return StringCache[90] ?? DecodeString(90, 1935, 15);
		}

		public static string GetString91()
		{
			return StringCache[91] ?? DecodeString(91, 1950, 17);
		}

		public static string GetString92()
		{
			return StringCache[92] ?? DecodeString(92, 1967, 5);
		}

		public static string GetString93()
		{
			return StringCache[93] ?? DecodeString(93, 1972, 16);
		}

		public static string GetString94()
		{
			return StringCache[94] ?? DecodeString(94, 1988, 17);
		}

		public static string GetString95()
		{
			return StringCache[95] ?? DecodeString(95, 2005, 8);
		}

		public static string GetString96()
		{
			return StringCache[96] ?? DecodeString(96, 2013, 4);
		}

		public static string GetString97()
		{
			return StringCache[97] ?? DecodeString(97, 2017, 15);
		}

		public static string GetString98()
		{
			return StringCache[98] ?? DecodeString(98, 2032, 26);
		}

		public static string GetString99()
		{
			return StringCache[99] ?? DecodeString(99, 2058, 27);
		}

		public static string GetString100()
		{
			// 16 bytes from 2085 end at 2101, matching GetString101's offset; slot index and
			// getter number stay equal at 100, as they do for every getter.
			return StringCache[100] ?? DecodeString(100, 2085, 16);
		}

		public static string GetString101()
		{
			return StringCache[101] ?? DecodeString(101, 2101, 8);
		}

		public static string GetString102()
		{
			return StringCache[102] ?? DecodeString(102, 2109, 9);
		}

		public static string GetString103()
		{
			return StringCache[103] ?? DecodeString(103, 2118, 19);
		}

		public static string GetString104()
		{
			return StringCache[104] ?? DecodeString(104, 2137, 20);
		}

		public static string GetString105()
		{
			return StringCache[105] ?? DecodeString(105, 2157, 24);
		}

		public static string GetString106()
		{
			return StringCache[106] ?? DecodeString(106, 2181, 22);
		}

		public static string GetString107()
		{
			return StringCache[107] ?? DecodeString(107, 2203, 23);
		}

		public static string GetString108()
		{
			return StringCache[108] ?? DecodeString(108, 2226, 22);
		}

		public static string GetString109()
		{
			return StringCache[109] ?? DecodeString(109, 2248, 23);
		}

		public static string GetString110()
		{
			return StringCache[110] ?? DecodeString(110, 2271, 23);
		}

		public static string GetString111()
		{
			return StringCache[111] ?? DecodeString(111, 2294, 19);
		}

		public static string GetString112()
		{
			return StringCache[112] ?? DecodeString(112, 2313, 18);
		}

		public static string GetString113()
		{
			return StringCache[113] ?? DecodeString(113, 2331, 18);
		}

		public static string GetString114()
		{
			return StringCache[114] ?? DecodeString(114, 2349, 19);
		}

		public static string GetString115()
		{
			return StringCache[115] ?? DecodeString(115, 2368, 7);
		}

		public static string GetString116()
		{
			return StringCache[116] ?? DecodeString(116, 2375, 14);
		}

		public static string GetString117()
		{
			return StringCache[117] ?? DecodeString(117, 2389, 8);
		}

		public static string GetString118()
		{
			return StringCache[118] ?? DecodeString(118, 2397, 21);
		}

		public static string GetString119()
		{
			return StringCache[119] ?? DecodeString(119, 2418, 6);
		}

		public static string GetString120()
		{
			return StringCache[120] ?? DecodeString(120, 2424, 7);
		}

		public static string GetString121()
		{
			return StringCache[121] ?? DecodeString(121, 2431, 5);
		}

		public static string GetString122()
		{
			return StringCache[122] ?? DecodeString(122, 2436, 14);
		}

		public static string GetString123()
		{
			return StringCache[123] ?? DecodeString(123, 2450, 9);
		}

		public static string GetString124()
		{
			return StringCache[124] ?? DecodeString(124, 2459, 10);
		}

		public static string GetString125()
		{
			return StringCache[125] ?? DecodeString(125, 2469, 22);
		}

		public static string GetString126()
		{
			return StringCache[126] ?? DecodeString(126, 2491, 23);
		}

		public static string GetString127()
		{
			return StringCache[127] ?? DecodeString(127, 2514, 11);
		}

		public static string GetString128()
		{
			return StringCache[128] ?? DecodeString(128, 2525, 12);
		}

		public static string GetString129()
		{
			return StringCache[129] ?? DecodeString(129, 2537, 14);
		}

		public static string GetString130()
		{
			return StringCache[130] ?? DecodeString(130, 2551, 15);
		}

		public static string GetString131()
		{
			// A 36-byte span from 2566 through 2601; GetString132 starts at 2602.
			return StringCache[131] ?? DecodeString(131, 2566, 36);
		}

		public static string GetString132()
		{
			return StringCache[132] ?? DecodeString(132, 2602, 8);
		}

		public static string GetString133()
		{
			return StringCache[133] ?? DecodeString(133, 2610, 9);
		}

		public static string GetString134()
		{
			return StringCache[134] ?? DecodeString(134, 2619, 8);
		}

		public static string GetString135()
		{
			return StringCache[135] ?? DecodeString(135, 2627, 20);
		}

		public static string GetString136()
		{
			return StringCache[136] ?? DecodeString(136, 2647, 12);
		}

		public static string GetString137()
		{
			return StringCache[137] ?? DecodeString(137, 2659, 23);
		}

		public static string GetString138()
		{
			return StringCache[138] ?? DecodeString(138, 2682, 13);
		}

		public static string GetString139()
		{
			return StringCache[139] ?? DecodeString(139, 2695, 15);
		}

		public static string GetString140()
		{
			return StringCache[140] ?? DecodeString(140, 2710, 25);
		}

		public static string GetString141()
		{
			return StringCache[141] ?? DecodeString(141, 2735, 14);
		}

		public static string GetString142()
		{
			return StringCache[142] ?? DecodeString(142, 2749, 24);
		}

		public static string GetString143()
		{
			return StringCache[143] ?? DecodeString(143, 2773, 18);
		}

		public static string GetString144()
		{
			return StringCache[144] ?? DecodeString(144, 2791, 28);
		}

		public static string GetString145()
		{
			return StringCache[145] ?? DecodeString(145, 2819, 12);
		}

		public static string GetString146()
		{
			return StringCache[146] ?? DecodeString(146, 2831, 12);
		}

		public static string GetString147()
		{
			return StringCache[147] ?? DecodeString(147, 2843, 23);
		}

		public static string GetString148()
		{
			return StringCache[148] ?? DecodeString(148, 2866, 12);
		}

		public static string GetString149()
		{
			return StringCache[149] ?? DecodeString(149, 2878, 13);
		}

		public static string GetString150()
		{
			// 2891 + 11 = 2902, the offset passed by GetString151.
			return StringCache[150] ?? DecodeString(150, 2891, 11);
		}

		public static string GetString151()
		{
			return StringCache[151] ?? DecodeString(151, 2902, 12);
		}

		public static string GetString152()
		{
			return StringCache[152] ?? DecodeString(152, 2914, 9);
		}

		public static string GetString153()
		{
			return StringCache[153] ?? DecodeString(153, 2923, 17);
		}

		public static string GetString154()
		{
			return StringCache[154] ?? DecodeString(154, 2940, 23);
		}

		public static string GetString155()
		{
			return StringCache[155] ?? DecodeString(155, 2963, 9);
		}

		public static string GetString156()
		{
			return StringCache[156] ?? DecodeString(156, 2972, 10);
		}

		public static string GetString157()
		{
			return StringCache[157] ?? DecodeString(157, 2982, 4);
		}

		public static string GetString158()
		{
			return StringCache[158] ?? DecodeString(158, 2986, 5);
		}

		public static string GetString159()
		{
			return StringCache[159] ?? DecodeString(159, 2991, 8);
		}

		public static string GetString160()
		{
			return StringCache[160] ?? DecodeString(160, 2999, 18);
		}

		public static string GetString161()
		{
			return StringCache[161] ?? DecodeString(161, 3017, 19);
		}

		public static string GetString162()
		{
			return StringCache[162] ?? DecodeString(162, 3036, 26);
		}

		public static string GetString163()
		{
			return StringCache[163] ?? DecodeString(163, 3062, 12);
		}

		public static string GetString164()
		{
			return StringCache[164] ?? DecodeString(164, 3074, 15);
		}

		public static string GetString165()
		{
			return StringCache[165] ?? DecodeString(165, 3089, 15);
		}

		public static string GetString166()
		{
			return StringCache[166] ?? DecodeString(166, 3104, 14);
		}

		public static string GetString167()
		{
			return StringCache[167] ?? DecodeString(167, 3118, 14);
		}

		public static string GetString168()
		{
			return StringCache[168] ?? DecodeString(168, 3132, 30);
		}

		public static string GetString169()
		{
			return StringCache[169] ?? DecodeString(169, 3162, 33);
		}

		public static string GetString170()
		{
			return StringCache[170] ?? DecodeString(170, 3195, 13);
		}

		public static string GetString171()
		{
			return StringCache[171] ?? DecodeString(171, 3208, 18);
		}

		public static string GetString172()
		{
			// Two bytes at 3226 may decode to one char, if they form a single two-byte UTF-8
			// sequence, or to two chars. Either way the span ends at 3228 for GetString173.
			return StringCache[172] ?? DecodeString(172, 3226, 2);
		}

		public static string GetString173()
		{
			return StringCache[173] ?? DecodeString(173, 3228, 17);
		}

		public static string GetString174()
		{
			return StringCache[174] ?? DecodeString(174, 3245, 25);
		}

		public static string GetString175()
		{
			return StringCache[175] ?? DecodeString(175, 3270, 22);
		}

		public static string GetString176()
		{
			return StringCache[176] ?? DecodeString(176, 3292, 13);
		}

		public static string GetString177()
		{
			return StringCache[177] ?? DecodeString(177, 3305, 39);
		}

		public static string GetString178()
		{
			return StringCache[178] ?? DecodeString(178, 3344, 18);
		}

		public static string GetString179()
		{
			// An 83-byte span from 3362 ends at 3445, where GetString180 begins. Because lengths
			// are bytes, the decoded string may have fewer than 83 chars.
			return StringCache[179] ?? DecodeString(179, 3362, 83);
		}

		public static string GetString180()
		{
			return StringCache[180] ?? DecodeString(180, 3445, 28);
		}

		public static string GetString181()
		{
			return StringCache[181] ?? DecodeString(181, 3473, 27);
		}

		public static string GetString182()
		{
			return StringCache[182] ?? DecodeString(182, 3500, 32);
		}

		public static string GetString183()
		{
			return StringCache[183] ?? DecodeString(183, 3532, 33);
		}

		public static string GetString184()
		{
			return StringCache[184] ?? DecodeString(184, 3565, 39);
		}

		public static string GetString185()
		{
			return StringCache[185] ?? DecodeString(185, 3604, 28);
		}

		public static string GetString186()
		{
			return StringCache[186] ?? DecodeString(186, 3632, 34);
		}

		public static string GetString187()
		{
			return StringCache[187] ?? DecodeString(187, 3666, 29);
		}

		public static string GetString188()
		{
			return StringCache[188] ?? DecodeString(188, 3695, 63);
		}

		public static string GetString189()
		{
			return StringCache[189] ?? DecodeString(189, 3758, 13);
		}

		public static string GetString190()
		{
			return StringCache[190] ?? DecodeString(190, 3771, 27);
		}

		public static string GetString191()
		{
			return StringCache[191] ?? DecodeString(191, 3798, 18);
		}

		public static string GetString192()
		{
			return StringCache[192] ?? DecodeString(192, 3816, 21);
		}

		public static string GetString193()
		{
			return StringCache[193] ?? DecodeString(193, 3837, 18);
		}

		public static string GetString194()
		{
			return StringCache[194] ?? DecodeString(194, 3855, 21);
		}

		public static string GetString195()
		{
			return StringCache[195] ?? DecodeString(195, 3876, 20);
		}

		public static string GetString196()
		{
			return StringCache[196] ?? DecodeString(196, 3896, 28);
		}

		public static string GetString197()
		{
			return StringCache[197] ?? DecodeString(197, 3924, 17);
		}

		public static string GetString198()
		{
			return StringCache[198] ?? DecodeString(198, 3941, 25);
		}

		public static string GetString199()
		{
			return StringCache[199] ?? DecodeString(199, 3966, 22);
		}

		public static string GetString200()
		{
			return StringCache[200] ?? DecodeString(200, 3988, 48);
		}

		public static string GetString201()
		{
			return StringCache[201] ?? DecodeString(201, 4036, 29);
		}

		public static string GetString202()
		{
			return StringCache[202] ?? DecodeString(202, 4065, 47);
		}

		public static string GetString203()
		{
			// 68 bytes from 4112 end at 4180, the offset of GetString204.
			return StringCache[203] ?? DecodeString(203, 4112, 68);
		}

		public static string GetString204()
		{
			return StringCache[204] ?? DecodeString(204, 4180, 12);
		}

		public static string GetString205()
		{
			return StringCache[205] ?? DecodeString(205, 4192, 25);
		}

		public static string GetString206()
		{
			return StringCache[206] ?? DecodeString(206, 4217, 22);
		}

		public static string GetString207()
		{
			return StringCache[207] ?? DecodeString(207, 4239, 62);
		}

		public static string GetString208()
		{
			return StringCache[208] ?? DecodeString(208, 4301, 19);
		}

		public static string GetString209()
		{
			return StringCache[209] ?? DecodeString(209, 4320, 23);
		}

		public static string GetString210()
		{
			return StringCache[210] ?? DecodeString(210, 4343, 16);
		}

		public static string GetString211()
		{
			return StringCache[211] ?? DecodeString(211, 4359, 23);
		}

		public static string GetString212()
		{
			return StringCache[212] ?? DecodeString(212, 4382, 21);
		}

		public static string GetString213()
		{
			return StringCache[213] ?? DecodeString(213, 4403, 41);
		}

		public static string GetString214()
		{
			return StringCache[214] ?? DecodeString(214, 4444, 16);
		}

		public static string GetString215()
		{
			return StringCache[215] ?? DecodeString(215, 4460, 23);
		}

		public static string GetString216()
		{
			return StringCache[216] ?? DecodeString(216, 4483, 16);
		}

		public static string GetString217()
		{
			return StringCache[217] ?? DecodeString(217, 4499, 23);
		}

		public static string GetString218()
		{
			return StringCache[218] ?? DecodeString(218, 4522, 14);
		}

		public static string GetString219()
		{
			return StringCache[219] ?? DecodeString(219, 4536, 21);
		}

		public static string GetString220()
		{
			return StringCache[220] ?? DecodeString(220, 4557, 29);
		}

		public static string GetString221()
		{
			// 62 bytes from 4586 end at 4648, matching GetString222.
			return StringCache[221] ?? DecodeString(221, 4586, 62);
		}

		public static string GetString222()
		{
			return StringCache[222] ?? DecodeString(222, 4648, 24);
		}

		public static string GetString223()
		{
			return StringCache[223] ?? DecodeString(223, 4672, 50);
		}

		public static string GetString224()
		{
			return StringCache[224] ?? DecodeString(224, 4722, 21);
		}

		public static string GetString225()
		{
			return StringCache[225] ?? DecodeString(225, 4743, 47);
		}

		public static string GetString226()
		{
			return StringCache[226] ?? DecodeString(226, 4790, 36);
		}

		public static string GetString227()
		{
			return StringCache[227] ?? DecodeString(227, 4826, 43);
		}

		public static string GetString228()
		{
			return StringCache[228] ?? DecodeString(228, 4869, 21);
		}

		public static string GetString229()
		{
			return StringCache[229] ?? DecodeString(229, 4890, 28);
		}

		public static string GetString230()
		{
			return StringCache[230] ?? DecodeString(230, 4918, 20);
		}

		public static string GetString231()
		{
			return StringCache[231] ?? DecodeString(231, 4938, 28);
		}

		public static string GetString232()
		{
			return StringCache[232] ?? DecodeString(232, 4966, 15);
		}

		public static string GetString233()
		{
			return StringCache[233] ?? DecodeString(233, 4981, 22);
		}

		public static string GetString234()
		{
			return StringCache[234] ?? DecodeString(234, 5003, 24);
		}

		public static string GetString235()
		{
			return StringCache[235] ?? DecodeString(235, 5027, 32);
		}

		public static string GetString236()
		{
			return StringCache[236] ?? DecodeString(236, 5059, 24);
		}

		public static string GetString237()
		{
			return StringCache[237] ?? DecodeString(237, 5083, 31);
		}

		public static string GetString238()
		{
			return StringCache[238] ?? DecodeString(238, 5114, 33);
		}

		public static string GetString239()
		{
			// 5147 + 40 = 5187, where GetString240 starts.
			return StringCache[239] ?? DecodeString(239, 5147, 40);
		}

		public static string GetString240()
		{
			return StringCache[240] ?? DecodeString(240, 5187, 14);
		}

		public static string GetString241()
		{
			return StringCache[241] ?? DecodeString(241, 5201, 21);
		}

		public static string GetString242()
		{
			return StringCache[242] ?? DecodeString(242, 5222, 12);
		}

		public static string GetString243()
		{
			return StringCache[243] ?? DecodeString(243, 5234, 19);
		}

		public static string GetString244()
		{
			return StringCache[244] ?? DecodeString(244, 5253, 14);
		}

		public static string GetString245()
		{
			return StringCache[245] ?? DecodeString(245, 5267, 21);
		}

		public static string GetString246()
		{
			return StringCache[246] ?? DecodeString(246, 5288, 15);
		}

		public static string GetString247()
		{
			return StringCache[247] ?? DecodeString(247, 5303, 22);
		}

		public static string GetString248()
		{
			return StringCache[248] ?? DecodeString(248, 5325, 14);
		}

		public static string GetString249()
		{
			return StringCache[249] ?? DecodeString(249, 5339, 21);
		}

		public static string GetString250()
		{
			return StringCache[250] ?? DecodeString(250, 5360, 24);
		}

		public static string GetString251()
		{
			return StringCache[251] ?? DecodeString(251, 5384, 34);
		}

		public static string GetString252()
		{
			return StringCache[252] ?? DecodeString(252, 5418, 20);
		}

		public static string GetString253()
		{
			return StringCache[253] ?? DecodeString(253, 5438, 27);
		}

		public static string GetString254()
		{
			return StringCache[254] ?? DecodeString(254, 5465, 20);
		}

		public static string GetString255()
		{
			return StringCache[255] ?? DecodeString(255, 5485, 28);
		}

		public static string GetString256()
		{
			return StringCache[256] ?? DecodeString(256, 5513, 12);
		}

		public static string GetString257()
		{
			return StringCache[257] ?? DecodeString(257, 5525, 19);
		}

		public static string GetString258()
		{
			return StringCache[258] ?? DecodeString(258, 5544, 21);
		}

		public static string GetString259()
		{
			return StringCache[259] ?? DecodeString(259, 5565, 29);
		}

		public static string GetString260()
		{
			// 29 bytes from 5594 end at 5623, the offset of GetString261.
			return StringCache[260] ?? DecodeString(260, 5594, 29);
		}

		public static string GetString261()
		{
			return StringCache[261] ?? DecodeString(261, 5623, 38);
		}

		public static string GetString262()
		{
			return StringCache[262] ?? DecodeString(262, 5661, 19);
		}

		public static string GetString263()
		{
			return StringCache[263] ?? DecodeString(263, 5680, 27);
		}

		public static string GetString264()
		{
			return StringCache[264] ?? DecodeString(264, 5707, 17);
		}

		public static string GetString265()
		{
			return StringCache[265] ?? DecodeString(265, 5724, 25);
		}

		public static string GetString266()
		{
			return StringCache[266] ?? DecodeString(266, 5749, 17);
		}

		public static string GetString267()
		{
			return StringCache[267] ?? DecodeString(267, 5766, 35);
		}

		public static string GetString268()
		{
			return StringCache[268] ?? DecodeString(268, 5801, 24);
		}

		public static string GetString269()
		{
			return StringCache[269] ?? DecodeString(269, 5825, 32);
		}

		public static string GetString270()
		{
			return StringCache[270] ?? DecodeString(270, 5857, 21);
		}

		public static string GetString271()
		{
			return StringCache[271] ?? DecodeString(271, 5878, 28);
		}

		public static string GetString272()
		{
			return StringCache[272] ?? DecodeString(272, 5906, 20);
		}

		public static string GetString273()
		{
			return StringCache[273] ?? DecodeString(273, 5926, 27);
		}

		public static string GetString274()
		{
			return StringCache[274] ?? DecodeString(274, 5953, 30);
		}

		public static string GetString275()
		{
			return StringCache[275] ?? DecodeString(275, 5983, 37);
		}

		public static string GetString276()
		{
			return StringCache[276] ?? DecodeString(276, 6020, 29);
		}

		public static string GetString277()
		{
			return StringCache[277] ?? DecodeString(277, 6049, 36);
		}

		public static string GetString278()
		{
			return StringCache[278] ?? DecodeString(278, 6085, 12);
		}

		public static string GetString279()
		{
			return StringCache[279] ?? DecodeString(279, 6097, 19);
		}

		public static string GetString280()
		{
			return StringCache[280] ?? DecodeString(280, 6116, 23);
		}

		public static string GetString281()
		{
			// 44 bytes from 6139 reach 6183, where GetString282 begins.
			return StringCache[281] ?? DecodeString(281, 6139, 44);
		}

		public static string GetString282()
		{
			return StringCache[282] ?? DecodeString(282, 6183, 18);
		}

		public static string GetString283()
		{
			return StringCache[283] ?? DecodeString(283, 6201, 35);
		}

		public static string GetString284()
		{
			return StringCache[284] ?? DecodeString(284, 6236, 18);
		}

		public static string GetString285()
		{
			return StringCache[285] ?? DecodeString(285, 6254, 29);
		}

		public static string GetString286()
		{
			return StringCache[286] ?? DecodeString(286, 6283, 18);
		}

		public static string GetString287()
		{
			return StringCache[287] ?? DecodeString(287, 6301, 35);
		}

		public static string GetString288()
		{
			return StringCache[288] ?? DecodeString(288, 6336, 12);
		}

		public static string GetString289()
		{
			return StringCache[289] ?? DecodeString(289, 6348, 33);
		}

		public static string GetString290()
		{
			return StringCache[290] ?? DecodeString(290, 6381, 20);
		}

		public static string GetString291()
		{
			return StringCache[291] ?? DecodeString(291, 6401, 38);
		}

		public static string GetString292()
		{
			return StringCache[292] ?? DecodeString(292, 6439, 26);
		}

		public static string GetString293()
		{
			return StringCache[293] ?? DecodeString(293, 6465, 33);
		}

		public static string GetString294()
		{
			return StringCache[294] ?? DecodeString(294, 6498, 31);
		}

		public static string GetString295()
		{
			return StringCache[295] ?? DecodeString(295, 6529, 38);
		}

		public static string GetString296()
		{
			return StringCache[296] ?? DecodeString(296, 6567, 26);
		}

		public static string GetString297()
		{
			return StringCache[297] ?? DecodeString(297, 6593, 43);
		}

		public static string GetString298()
		{
			return StringCache[298] ?? DecodeString(298, 6636, 14);
		}

		public static string GetString299()
		{
			return StringCache[299] ?? DecodeString(299, 6650, 36);
		}

		public static string GetString300()
		{
			return StringCache[300] ?? DecodeString(300, 6686, 19);
		}

		public static string GetString301()
		{
			return StringCache[301] ?? DecodeString(301, 6705, 36);
		}

		public static string GetString302()
		{
			return StringCache[302] ?? DecodeString(302, 6741, 20);
		}

		public static string GetString303()
		{
			// A 69-byte span; 6761 + 69 = 6830, the offset of GetString304.
			return StringCache[303] ?? DecodeString(303, 6761, 69);
		}

		public static string GetString304()
		{
			return StringCache[304] ?? DecodeString(304, 6830, 17);
		}

		public static string GetString305()
		{
			return StringCache[305] ?? DecodeString(305, 6847, 31);
		}

		public static string GetString306()
		{
			return StringCache[306] ?? DecodeString(306, 6878, 5);
		}

		public static string GetString307()
		{
			// A 94-byte span from 6883 through 6976; GetString308 starts at 6977. A mistake here
			// in either number would shift or overlap the short entries that follow.
			return StringCache[307] ?? DecodeString(307, 6883, 94);
		}

		public static string GetString308()
		{
			return StringCache[308] ?? DecodeString(308, 6977, 6);
		}

		public static string GetString309()
		{
			return StringCache[309] ?? DecodeString(309, 6983, 3);
		}

		public static string GetString310()
		{
			return StringCache[310] ?? DecodeString(310, 6986, 4);
		}

		public static string GetString311()
		{
			return StringCache[311] ?? DecodeString(311, 6990, 2);
		}

		public static string GetString312()
		{
			return StringCache[312] ?? DecodeString(312, 6992, 9);
		}

		public static string GetString313()
		{
			return StringCache[313] ?? DecodeString(313, 7001, 6);
		}

		public static string GetString314()
		{
			return StringCache[314] ?? DecodeString(314, 7007, 4);
		}

		public static string GetString315()
		{
			// Another one-byte entry, at 7011, so it decodes to exactly one char; the next span
			// starts at 7012.
			return StringCache[315] ?? DecodeString(315, 7011, 1);
		}

		public static string GetString316()
		{
			return StringCache[316] ?? DecodeString(316, 7012, 6);
		}

		public static string GetString317()
		{
			return StringCache[317] ?? DecodeString(317, 7018, 5);
		}

		public static string GetString318()
		{
			return StringCache[318] ?? DecodeString(318, 7023, 1);
		}

		public static string GetString319()
		{
			return StringCache[319] ?? DecodeString(319, 7024, 25);
		}

		public static string GetString320()
		{
			// One byte at 7049, ending at 7050 where the two-byte span of GetString321 begins.
			return StringCache[320] ?? DecodeString(320, 7049, 1);
		}

		public static string GetString321()
		{
			return StringCache[321] ?? DecodeString(321, 7050, 2);
		}

		public static string GetString322()
		{
			return StringCache[322] ?? DecodeString(322, 7052, 1);
		}

		public static string GetString323()
		{
			return StringCache[323] ?? DecodeString(323, 7053, 32);
		}

		public static string GetString324()
		{
			return StringCache[324] ?? DecodeString(324, 7085, 14);
		}

		public static string GetString325()
		{
			return StringCache[325] ?? DecodeString(325, 7099, 32);
		}

		public static string GetString326()
		{
			return StringCache[326] ?? DecodeString(326, 7131, 37);
		}

		public static string GetString327()
		{
			return StringCache[327] ?? DecodeString(327, 7168, 14);
		}

		public static string GetString328()
		{
			return StringCache[328] ?? DecodeString(328, 7182, 28);
		}

		public static string GetString329()
		{
			return StringCache[329] ?? DecodeString(329, 7210, 35);
		}

		public static string GetString330()
		{
			return StringCache[330] ?? DecodeString(330, 7245, 38);
		}

		public static string GetString331()
		{
			return StringCache[331] ?? DecodeString(331, 7283, 35);
		}

		public static string GetString332()
		{
			return StringCache[332] ?? DecodeString(332, 7318, 29);
		}

		public static string GetString333()
		{
			return StringCache[333] ?? DecodeString(333, 7347, 9);
		}

		public static string GetString334()
		{
			return StringCache[334] ?? DecodeString(334, 7356, 11);
		}

		public static string GetString335()
		{
			return StringCache[335] ?? DecodeString(335, 7367, 16);
		}

		public static string GetString336()
		{
			return StringCache[336] ?? DecodeString(336, 7383, 35);
		}

		public static string GetString337()
		{
			return StringCache[337] ?? DecodeString(337, 7418, 13);
		}

		public static string GetString338()
		{
			return StringCache[338] ?? DecodeString(338, 7431, 36);
		}

		public static string GetString339()
		{
			return StringCache[339] ?? DecodeString(339, 7467, 45);
		}

		public static string GetString340()
		{
			// 51 bytes from 7512 end at 7563, the offset of GetString341.
			return StringCache[340] ?? DecodeString(340, 7512, 51);
		}

		public static string GetString341()
		{
			return StringCache[341] ?? DecodeString(341, 7563, 45);
		}

		public static string GetString342()
		{
			return StringCache[342] ?? DecodeString(342, 7608, 44);
		}

		public static string GetString343()
		{
			return StringCache[343] ?? DecodeString(343, 7652, 43);
		}

		public static string GetString344()
		{
			return StringCache[344] ?? DecodeString(344, 7695, 44);
		}

		public static string GetString345()
		{
			return StringCache[345] ?? DecodeString(345, 7739, 43);
		}

		public static string GetString346()
		{
			return StringCache[346] ?? DecodeString(346, 7782, 41);
		}

		public static string GetString347()
		{
			return StringCache[347] ?? DecodeString(347, 7823, 35);
		}

		public static string GetString348()
		{
			// The last span: 7858 + 43 = 7901, the minimum length Utf8Data needs. Its slot index
			// 348 is why StringCache needs at least 349 elements. Adding an entry after this one
			// would start at 7901 and take slot 349.
			return StringCache[348] ?? DecodeString(348, 7858, 43);
		}
	}
}
