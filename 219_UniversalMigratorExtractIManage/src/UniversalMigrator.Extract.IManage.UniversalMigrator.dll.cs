/*
 * Provides a fixed set of numbered text values that are all packed into one masked UTF-8 byte
 * array. The static constructor fills Data and unmasks every byte in place before any member of
 * the type can run, so the accessors only ever slice plain bytes. Each numbered accessor returns
 * its cached string if one exists; otherwise it passes its own index, byte offset and byte length
 * to Decode, which converts that slice and stores the result in Cache at the same index. The
 * slices sit end to end: each offset is the previous offset plus the previous length, running from
 * 0 to exactly 4131 bytes.
 */
namespace UniversalMigrator.Extract.IManage {
  using System.Runtime.InteropServices;
  using System.Text;

  #nullable enable
  /// <summary>
  /// All members are static, so no instance is ever needed. Callers reach the values only through
  /// the numbered accessors, and both arrays are shared by every accessor and by Decode.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class StringTable
  {
    /// <summary>
    /// After the static constructor finishes, this holds 4131 bytes of unmasked UTF-8 text for all
    /// 259 values, placed back to back with no separators or terminators. The only record of where
    /// one value ends and the next begins is the offset and length pair in each accessor. Changing
    /// the byte count of any value would shift the offset of every later accessor, and each of
    /// those offsets would have to be rewritten.
    /// </summary>
    internal static byte[] Data;
    /// <summary>
    /// Holds one slot per accessor: 259 slots, indexed 0 through 258. A null slot means that value
    /// has not been decoded yet, and the `??` in every accessor relies on that. The index an
    /// accessor reads must equal the index it passes to Decode. Otherwise the decoded value would
    /// land in another accessor's slot and be returned by that accessor from then on.
    /// </summary>
    internal static string[] Cache;

    /// <summary>
    /// Converts `length` bytes starting at `offset` with UTF-8, writes the string into
    /// Cache[index], and returns it. It does not look at the cache itself, because every caller
    /// checks the slot first. The slice must lie inside Data, or GetString throws
    /// ArgumentOutOfRangeException. Every offset and length pair shown ends at or before 4131.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
      // The length is a count of bytes, not characters. A character that needs several UTF-8 bytes
      // uses more than one byte, so the returned string can be shorter than `length`. Byte
      // sequences that are not valid UTF-8 come out as replacement characters under
      // Encoding.UTF8's default fallback, with no exception.
      string value = Encoding.UTF8.GetString(StringTable.Data, offset, length);
      // The result is stored before it is returned, so every later call for the same index finds a
      // non-null slot and returns this same string instance without decoding again.
      StringTable.Cache[index] = value;
      return value;
    }

    /// <summary>
    /// The first slice starts at offset 0 and covers bytes 0 through 25. Its 26 bytes fix the start
    /// of the next slice at 0 + 26 = 26.
    /// </summary>
    public static string String0() => StringTable.Cache[0] ?? StringTable.Decode(0, 0, 26);

    /// <summary>
    /// The offset comes from the previous slice: 0 + 26 = 26. This slice covers bytes 26 through
    /// 51, so the next starts at 26 + 26 = 52.
    /// </summary>
    public static string String1() => StringTable.Cache[1] ?? StringTable.Decode(1, 26, 26);

    public static string String2() => StringTable.Cache[2] ?? StringTable.Decode(2, 52, 13);

    /// <summary>
    /// 52 + 13 = 65, the end of the previous 13-byte slice. This one ends at 65 + 20 = 85, which is
    /// where the next offset begins.
    /// </summary>
    public static string String3() => StringTable.Cache[3] ?? StringTable.Decode(3, 65, 20);

    public static string String4() => StringTable.Cache[4] ?? StringTable.Decode(4, 85, 9);

    public static string String5() => StringTable.Cache[5] ?? StringTable.Decode(5, 94, 24);

    public static string String6() => StringTable.Cache[6] ?? StringTable.Decode(6, 118, 24);

    public static string String7() => StringTable.Cache[7] ?? StringTable.Decode(7, 142, 24);

    /// <summary>
    /// 142 + 24 = 166, after three consecutive 24-byte slices that start at 94, 118 and 142. This
    /// 12-byte slice ends at 178.
    /// </summary>
    public static string String8() => StringTable.Cache[8] ?? StringTable.Decode(8, 166, 12);

    public static string String9() => StringTable.Cache[9] ?? StringTable.Decode(9, 178, 17);

    public static string String10() => StringTable.Cache[10] ?? StringTable.Decode(10, 195, 22);

    public static string String11() => StringTable.Cache[11] ?? StringTable.Decode(11, 217, 22);

    /// <summary>
    /// 217 + 22 = 239, following two 22-byte slices at 195 and 217. It takes 11 bytes, so the next
    /// slice starts at 250.
    /// </summary>
    public static string String12() => StringTable.Cache[12] ?? StringTable.Decode(12, 239, 11);

    public static string String13() => StringTable.Cache[13] ?? StringTable.Decode(13, 250, 9);

    public static string String14() => StringTable.Cache[14] ?? StringTable.Decode(14, 259, 17);

    public static string String15() => StringTable.Cache[15] ?? StringTable.Decode(15, 276, 28);

    public static string String16() => StringTable.Cache[16] ?? StringTable.Decode(16, 304, 22);

    /// <summary>
    /// This is a 3-byte slice covering bytes 326, 327 and 328. It follows 304 + 22 = 326, and the
    /// next slice starts at 329.
    /// </summary>
    public static string String17() => StringTable.Cache[17] ?? StringTable.Decode(17, 326, 3);

    /// <summary>
    /// This 2-byte slice covers bytes 329 and 330, so the next offset is 331. Short slices like
    /// this still cost a full decode and cache write on their first call, just like the long ones.
    /// </summary>
    public static string String18() => StringTable.Cache[18] ?? StringTable.Decode(18, 329, 2);

    public static string String19() => StringTable.Cache[19] ?? StringTable.Decode(19, 331, 23);

    /// <summary>
    /// This 42-byte slice covers bytes 354 through 395. 331 + 23 = 354 and 354 + 42 = 396, which
    /// gives the next offset.
    /// </summary>
    public static string String20() => StringTable.Cache[20] ?? StringTable.Decode(20, 354, 42);

    public static string String21() => StringTable.Cache[21] ?? StringTable.Decode(21, 396, 17);

    public static string String22() => StringTable.Cache[22] ?? StringTable.Decode(22, 413, 20);

    public static string String23() => StringTable.Cache[23] ?? StringTable.Decode(23, 433, 34);

    public static string String24() => StringTable.Cache[24] ?? StringTable.Decode(24, 467, 19);

    public static string String25() => StringTable.Cache[25] ?? StringTable.Decode(25, 486, 33);

    public static string String26() => StringTable.Cache[26] ?? StringTable.Decode(26, 519, 29);

    public static string String27() => StringTable.Cache[27] ?? StringTable.Decode(27, 548, 27);

    public static string String28() => StringTable.Cache[28] ?? StringTable.Decode(28, 575, 25);

    public static string String29() => StringTable.Cache[29] ?? StringTable.Decode(29, 600, 32);

    public static string String30() => StringTable.Cache[30] ?? StringTable.Decode(30, 632, 36);

    /// <summary>
    /// This 46-byte slice runs from 668 (632 + 36) through 713. The next slice starts at 714.
    /// </summary>
    public static string String31() => StringTable.Cache[31] ?? StringTable.Decode(31, 668, 46);

    public static string String32() => StringTable.Cache[32] ?? StringTable.Decode(32, 714, 42);

    public static string String33() => StringTable.Cache[33] ?? StringTable.Decode(33, 756, 41);

    public static string String34() => StringTable.Cache[34] ?? StringTable.Decode(34, 797, 29);

    public static string String35() => StringTable.Cache[35] ?? StringTable.Decode(35, 826, 28);

    /// <summary>
    /// 826 + 28 = 854. This slice is only 6 bytes long, so the following one begins at 860.
    /// </summary>
    public static string String36() => StringTable.Cache[36] ?? StringTable.Decode(36, 854, 6);

    public static string String37() => StringTable.Cache[37] ?? StringTable.Decode(37, 860, 11);

    public static string String38() => StringTable.Cache[38] ?? StringTable.Decode(38, 871, 7);

    public static string String39() => StringTable.Cache[39] ?? StringTable.Decode(39, 878, 13);

    public static string String40() => StringTable.Cache[40] ?? StringTable.Decode(40, 891, 6);

    /// <summary>
    /// This 45-byte slice spans 897 through 941. It follows a 6-byte slice at 891, and the next
    /// starts at 942.
    /// </summary>
    public static string String41() => StringTable.Cache[41] ?? StringTable.Decode(41, 897, 45);

    public static string String42() => StringTable.Cache[42] ?? StringTable.Decode(42, 942, 7);

    public static string String43() => StringTable.Cache[43] ?? StringTable.Decode(43, 949, 8);

    public static string String44() => StringTable.Cache[44] ?? StringTable.Decode(44, 957, 11);

    public static string String45() => StringTable.Cache[45] ?? StringTable.Decode(45, 968, 9);

    public static string String46() => StringTable.Cache[46] ?? StringTable.Decode(46, 977, 12);

    public static string String47() => StringTable.Cache[47] ?? StringTable.Decode(47, 989, 10);

    public static string String48() => StringTable.Cache[48] ?? StringTable.Decode(48, 999, 15);

    /// <summary>
    /// This begins a run of nine 7-byte slices at offsets 1014, 1021, 1028, 1035, 1042, 1049, 1056,
    /// 1063 and 1070. The offsets step by 7, and the run ends at 1070 + 7 = 1077, where the 8-byte
    /// run begins.
    /// </summary>
    public static string String49() => StringTable.Cache[49] ?? StringTable.Decode(49, 1014, 7);

    public static string String50() => StringTable.Cache[50] ?? StringTable.Decode(50, 1021, 7);

    public static string String51() => StringTable.Cache[51] ?? StringTable.Decode(51, 1028, 7);

    public static string String52() => StringTable.Cache[52] ?? StringTable.Decode(52, 1035, 7);

    public static string String53() => StringTable.Cache[53] ?? StringTable.Decode(53, 1042, 7);

    public static string String54() => StringTable.Cache[54] ?? StringTable.Decode(54, 1049, 7);

    public static string String55() => StringTable.Cache[55] ?? StringTable.Decode(55, 1056, 7);

    public static string String56() => StringTable.Cache[56] ?? StringTable.Decode(56, 1063, 7);

    public static string String57() => StringTable.Cache[57] ?? StringTable.Decode(57, 1070, 7);

    /// <summary>
    /// This begins a run of seven 8-byte slices at 1077, 1085, 1093, 1101, 1109, 1117 and 1125. The
    /// run ends at 1125 + 8 = 1133.
    /// </summary>
    public static string String58() => StringTable.Cache[58] ?? StringTable.Decode(58, 1077, 8);

    public static string String59() => StringTable.Cache[59] ?? StringTable.Decode(59, 1085, 8);

    public static string String60() => StringTable.Cache[60] ?? StringTable.Decode(60, 1093, 8);

    public static string String61() => StringTable.Cache[61] ?? StringTable.Decode(61, 1101, 8);

    public static string String62() => StringTable.Cache[62] ?? StringTable.Decode(62, 1109, 8);

    public static string String63() => StringTable.Cache[63] ?? StringTable.Decode(63, 1117, 8);

    public static string String64() => StringTable.Cache[64] ?? StringTable.Decode(64, 1125, 8);

    /// <summary>
    /// This begins four 5-byte slices at 1133, 1138, 1143 and 1148, which end at 1153.
    /// </summary>
    public static string String65() => StringTable.Cache[65] ?? StringTable.Decode(65, 1133, 5);

    public static string String66() => StringTable.Cache[66] ?? StringTable.Decode(66, 1138, 5);

    public static string String67() => StringTable.Cache[67] ?? StringTable.Decode(67, 1143, 5);

    public static string String68() => StringTable.Cache[68] ?? StringTable.Decode(68, 1148, 5);

    /// <summary>
    /// This begins eight 6-byte slices, from 1153 through 1195 in steps of 6. The run ends at 1195
    /// + 6 = 1201.
    /// </summary>
    public static string String69() => StringTable.Cache[69] ?? StringTable.Decode(69, 1153, 6);

    public static string String70() => StringTable.Cache[70] ?? StringTable.Decode(70, 1159, 6);

    public static string String71() => StringTable.Cache[71] ?? StringTable.Decode(71, 1165, 6);

    public static string String72() => StringTable.Cache[72] ?? StringTable.Decode(72, 1171, 6);

    public static string String73() => StringTable.Cache[73] ?? StringTable.Decode(73, 1177, 6);

    public static string String74() => StringTable.Cache[74] ?? StringTable.Decode(74, 1183, 6);

    public static string String75() => StringTable.Cache[75] ?? StringTable.Decode(75, 1189, 6);

    public static string String76() => StringTable.Cache[76] ?? StringTable.Decode(76, 1195, 6);

    /// <summary>
    /// This begins three 8-byte slices at 1201, 1209 and 1217, which end at 1225.
    /// </summary>
    public static string String77() => StringTable.Cache[77] ?? StringTable.Decode(77, 1201, 8);

    public static string String78() => StringTable.Cache[78] ?? StringTable.Decode(78, 1209, 8);

    public static string String79() => StringTable.Cache[79] ?? StringTable.Decode(79, 1217, 8);

    /// <summary>
    /// The length is zero, so GetString reads no bytes and returns a string with no characters. The
    /// offset 1225 consumes nothing, and the next accessor starts at the same offset. The stored
    /// result is non-null, so later calls return it from the cache like every other value.
    /// </summary>
    public static string String80() => StringTable.Cache[80] ?? StringTable.Decode(80, 1225, 0);

    /// <summary>
    /// This shares start offset 1225 with the zero-length slice before it, but the two do not
    /// overlap because that slice is empty. It covers bytes 1225 through 1239, and the next begins
    /// at 1240.
    /// </summary>
    public static string String81() => StringTable.Cache[81] ?? StringTable.Decode(81, 1225, 15);

    public static string String82() => StringTable.Cache[82] ?? StringTable.Decode(82, 1240, 12);

    public static string String83() => StringTable.Cache[83] ?? StringTable.Decode(83, 1252, 18);

    public static string String84() => StringTable.Cache[84] ?? StringTable.Decode(84, 1270, 28);

    public static string String85() => StringTable.Cache[85] ?? StringTable.Decode(85, 1298, 43);

    public static string String86() => StringTable.Cache[86] ?? StringTable.Decode(86, 1341, 7);

    public static string String87() => StringTable.Cache[87] ?? StringTable.Decode(87, 1348, 13);

    /// <summary>
    /// This 51-byte slice covers 1361 through 1411. It follows 1348 + 13 = 1361.
    /// </summary>
    public static string String88() => StringTable.Cache[88] ?? StringTable.Decode(88, 1361, 51);

    public static string String89() => StringTable.Cache[89] ?? StringTable.Decode(89, 1412, 17);

    public static string String90() => StringTable.Cache[90] ?? StringTable.Decode(90, 1429, 16);

    public static string String91() => StringTable.Cache[91] ?? StringTable.Decode(91, 1445, 14);

    public static string String92() => StringTable.Cache[92] ?? StringTable.Decode(92, 1459, 52);

    public static string String93() => StringTable.Cache[93] ?? StringTable.Decode(93, 1511, 17);

    public static string String94() => StringTable.Cache[94] ?? StringTable.Decode(94, 1528, 22);

    public static string String95() => StringTable.Cache[95] ?? StringTable.Decode(95, 1550, 6);

    /// <summary>
    /// This 89-byte slice spans 1556 through 1644. 1550 + 6 = 1556, and the next offset is 1556 +
    /// 89 = 1645.
    /// </summary>
    public static string String96() => StringTable.Cache[96] ?? StringTable.Decode(96, 1556, 89);

    public static string String97() => StringTable.Cache[97] ?? StringTable.Decode(97, 1645, 12);

    /// <summary>
    /// This begins six 1-byte slices at 1657 through 1662. Each decodes exactly one byte, so each
    /// result holds at most one character.
    /// </summary>
    public static string String98() => StringTable.Cache[98] ?? StringTable.Decode(98, 1657, 1);

    public static string String99() => StringTable.Cache[99] ?? StringTable.Decode(99, 1658, 1);

    public static string String100() => StringTable.Cache[100] ?? StringTable.Decode(100, 1659, 1);

    public static string String101() => StringTable.Cache[101] ?? StringTable.Decode(101, 1660, 1);

    public static string String102() => StringTable.Cache[102] ?? StringTable.Decode(102, 1661, 1);

    public static string String103() => StringTable.Cache[103] ?? StringTable.Decode(103, 1662, 1);

    /// <summary>
    /// 1657 + 6 × 1 = 1663, the offset reached after the six 1-byte slices. This slice takes 7
    /// bytes and ends at 1670.
    /// </summary>
    public static string String104() => StringTable.Cache[104] ?? StringTable.Decode(104, 1663, 7);

    public static string String105() => StringTable.Cache[105] ?? StringTable.Decode(105, 1670, 7);

    public static string String106() => StringTable.Cache[106] ?? StringTable.Decode(106, 1677, 9);

    public static string String107() => StringTable.Cache[107] ?? StringTable.Decode(107, 1686, 8);

    public static string String108() => StringTable.Cache[108] ?? StringTable.Decode(108, 1694, 6);

    public static string String109() => StringTable.Cache[109] ?? StringTable.Decode(109, 1700, 8);

    public static string String110() => StringTable.Cache[110] ?? StringTable.Decode(110, 1708, 6);

    public static string String111() => StringTable.Cache[111] ?? StringTable.Decode(111, 1714, 8);

    public static string String112() => StringTable.Cache[112] ?? StringTable.Decode(112, 1722, 7);

    public static string String113() => StringTable.Cache[113] ?? StringTable.Decode(113, 1729, 4);

    /// <summary>
    /// This 68-byte slice covers 1733 through 1800. It follows a 4-byte slice at 1729.
    /// </summary>
    public static string String114() => StringTable.Cache[114] ?? StringTable.Decode(114, 1733, 68);

    public static string String115() => StringTable.Cache[115] ?? StringTable.Decode(115, 1801, 4);

    /// <summary>
    /// At 96 bytes, from 1805 through 1900, this is the longest slice in the table. 1801 + 4 =
    /// 1805, and 1805 + 96 = 1901 starts the next.
    /// </summary>
    public static string String116() => StringTable.Cache[116] ?? StringTable.Decode(116, 1805, 96);

    public static string String117() => StringTable.Cache[117] ?? StringTable.Decode(117, 1901, 19);

    public static string String118() => StringTable.Cache[118] ?? StringTable.Decode(118, 1920, 13);

    public static string String119() => StringTable.Cache[119] ?? StringTable.Decode(119, 1933, 12);

    public static string String120() => StringTable.Cache[120] ?? StringTable.Decode(120, 1945, 16);

    public static string String121() => StringTable.Cache[121] ?? StringTable.Decode(121, 1961, 15);

    public static string String122() => StringTable.Cache[122] ?? StringTable.Decode(122, 1976, 15);

    public static string String123() => StringTable.Cache[123] ?? StringTable.Decode(123, 1991, 16);

    public static string String124() => StringTable.Cache[124] ?? StringTable.Decode(124, 2007, 15);

    /// <summary>
    /// 2007 + 15 = 2022. This 23-byte slice ends at 2045.
    /// </summary>
    public static string String125() => StringTable.Cache[125] ?? StringTable.Decode(125, 2022, 23);

    public static string String126() => StringTable.Cache[126] ?? StringTable.Decode(126, 2045, 13);

    public static string String127() => StringTable.Cache[127] ?? StringTable.Decode(127, 2058, 15);

    /// <summary>
    /// This begins two 24-byte slices at 2073 and 2097. They end at 2121, where three 27-byte
    /// slices follow.
    /// </summary>
    public static string String128() => StringTable.Cache[128] ?? StringTable.Decode(128, 2073, 24);

    public static string String129() => StringTable.Cache[129] ?? StringTable.Decode(129, 2097, 24);

    /// <summary>
    /// This begins three 27-byte slices at 2121, 2148 and 2175. The run ends at 2175 + 27 = 2202.
    /// </summary>
    public static string String130() => StringTable.Cache[130] ?? StringTable.Decode(130, 2121, 27);

    public static string String131() => StringTable.Cache[131] ?? StringTable.Decode(131, 2148, 27);

    public static string String132() => StringTable.Cache[132] ?? StringTable.Decode(132, 2175, 27);

    public static string String133() => StringTable.Cache[133] ?? StringTable.Decode(133, 2202, 24);

    public static string String134() => StringTable.Cache[134] ?? StringTable.Decode(134, 2226, 24);

    public static string String135() => StringTable.Cache[135] ?? StringTable.Decode(135, 2250, 26);

    public static string String136() => StringTable.Cache[136] ?? StringTable.Decode(136, 2276, 22);

    /// <summary>
    /// This 4-byte slice sits at 2298. 2276 + 22 = 2298, and it ends at 2302.
    /// </summary>
    public static string String137() => StringTable.Cache[137] ?? StringTable.Decode(137, 2298, 4);

    public static string String138() => StringTable.Cache[138] ?? StringTable.Decode(138, 2302, 5);

    public static string String139() => StringTable.Cache[139] ?? StringTable.Decode(139, 2307, 5);

    public static string String140() => StringTable.Cache[140] ?? StringTable.Decode(140, 2312, 8);

    public static string String141() => StringTable.Cache[141] ?? StringTable.Decode(141, 2320, 6);

    public static string String142() => StringTable.Cache[142] ?? StringTable.Decode(142, 2326, 6);

    public static string String143() => StringTable.Cache[143] ?? StringTable.Decode(143, 2332, 7);

    public static string String144() => StringTable.Cache[144] ?? StringTable.Decode(144, 2339, 16);

    public static string String145() => StringTable.Cache[145] ?? StringTable.Decode(145, 2355, 4);

    public static string String146() => StringTable.Cache[146] ?? StringTable.Decode(146, 2359, 7);

    public static string String147() => StringTable.Cache[147] ?? StringTable.Decode(147, 2366, 7);

    public static string String148() => StringTable.Cache[148] ?? StringTable.Decode(148, 2373, 9);

    public static string String149() => StringTable.Cache[149] ?? StringTable.Decode(149, 2382, 8);

    public static string String150() => StringTable.Cache[150] ?? StringTable.Decode(150, 2390, 12);

    /// <summary>
    /// This 47-byte slice covers 2402 through 2448. It follows 2390 + 12 = 2402.
    /// </summary>
    public static string String151() => StringTable.Cache[151] ?? StringTable.Decode(151, 2402, 47);

    public static string String152() => StringTable.Cache[152] ?? StringTable.Decode(152, 2449, 14);

    public static string String153() => StringTable.Cache[153] ?? StringTable.Decode(153, 2463, 11);

    public static string String154() => StringTable.Cache[154] ?? StringTable.Decode(154, 2474, 29);

    public static string String155() => StringTable.Cache[155] ?? StringTable.Decode(155, 2503, 34);

    public static string String156() => StringTable.Cache[156] ?? StringTable.Decode(156, 2537, 31);

    /// <summary>
    /// This begins three 10-byte slices at 2568, 2578 and 2588. They end at 2598, and a 9-byte
    /// slice follows there.
    /// </summary>
    public static string String157() => StringTable.Cache[157] ?? StringTable.Decode(157, 2568, 10);

    public static string String158() => StringTable.Cache[158] ?? StringTable.Decode(158, 2578, 10);

    public static string String159() => StringTable.Cache[159] ?? StringTable.Decode(159, 2588, 10);

    public static string String160() => StringTable.Cache[160] ?? StringTable.Decode(160, 2598, 9);

    /// <summary>
    /// This 3-byte slice covers 2607 through 2609. 2598 + 9 = 2607.
    /// </summary>
    public static string String161() => StringTable.Cache[161] ?? StringTable.Decode(161, 2607, 3);

    public static string String162() => StringTable.Cache[162] ?? StringTable.Decode(162, 2610, 17);

    public static string String163() => StringTable.Cache[163] ?? StringTable.Decode(163, 2627, 13);

    public static string String164() => StringTable.Cache[164] ?? StringTable.Decode(164, 2640, 7);

    /// <summary>
    /// This 68-byte slice spans 2647 through 2714. It follows a 7-byte slice at 2640.
    /// </summary>
    public static string String165() => StringTable.Cache[165] ?? StringTable.Decode(165, 2647, 68);

    public static string String166() => StringTable.Cache[166] ?? StringTable.Decode(166, 2715, 16);

    /// <summary>
    /// This 65-byte slice covers 2731 through 2795. 2715 + 16 = 2731.
    /// </summary>
    public static string String167() => StringTable.Cache[167] ?? StringTable.Decode(167, 2731, 65);

    public static string String168() => StringTable.Cache[168] ?? StringTable.Decode(168, 2796, 15);

    public static string String169() => StringTable.Cache[169] ?? StringTable.Decode(169, 2811, 9);

    public static string String170() => StringTable.Cache[170] ?? StringTable.Decode(170, 2820, 9);

    public static string String171() => StringTable.Cache[171] ?? StringTable.Decode(171, 2829, 11);

    public static string String172() => StringTable.Cache[172] ?? StringTable.Decode(172, 2840, 13);

    public static string String173() => StringTable.Cache[173] ?? StringTable.Decode(173, 2853, 11);

    public static string String174() => StringTable.Cache[174] ?? StringTable.Decode(174, 2864, 7);

    /// <summary>
    /// This 66-byte slice spans 2871 through 2936. 2864 + 7 = 2871, and the next offset is 2937.
    /// </summary>
    public static string String175() => StringTable.Cache[175] ?? StringTable.Decode(175, 2871, 66);

    /// <summary>
    /// This 2-byte slice covers 2937 and 2938.
    /// </summary>
    public static string String176() => StringTable.Cache[176] ?? StringTable.Decode(176, 2937, 2);

    public static string String177() => StringTable.Cache[177] ?? StringTable.Decode(177, 2939, 45);

    public static string String178() => StringTable.Cache[178] ?? StringTable.Decode(178, 2984, 16);

    public static string String179() => StringTable.Cache[179] ?? StringTable.Decode(179, 3000, 11);

    public static string String180() => StringTable.Cache[180] ?? StringTable.Decode(180, 3011, 11);

    public static string String181() => StringTable.Cache[181] ?? StringTable.Decode(181, 3022, 9);

    public static string String182() => StringTable.Cache[182] ?? StringTable.Decode(182, 3031, 8);

    public static string String183() => StringTable.Cache[183] ?? StringTable.Decode(183, 3039, 8);

    /// <summary>
    /// This 51-byte slice covers 3047 through 3097. It comes after two 8-byte slices at 3031 and
    /// 3039.
    /// </summary>
    public static string String184() => StringTable.Cache[184] ?? StringTable.Decode(184, 3047, 51);

    public static string String185() => StringTable.Cache[185] ?? StringTable.Decode(185, 3098, 14);

    public static string String186() => StringTable.Cache[186] ?? StringTable.Decode(186, 3112, 11);

    public static string String187() => StringTable.Cache[187] ?? StringTable.Decode(187, 3123, 13);

    /// <summary>
    /// This is a 1-byte slice at 3136. It is followed by a 2-byte slice at 3137 and another 1-byte
    /// slice at 3139, so the next longer slice starts at 3140.
    /// </summary>
    public static string String188() => StringTable.Cache[188] ?? StringTable.Decode(188, 3136, 1);

    public static string String189() => StringTable.Cache[189] ?? StringTable.Decode(189, 3137, 2);

    public static string String190() => StringTable.Cache[190] ?? StringTable.Decode(190, 3139, 1);

    /// <summary>
    /// This begins three 12-byte slices at 3140, 3152 and 3164, which end at 3176.
    /// </summary>
    public static string String191() => StringTable.Cache[191] ?? StringTable.Decode(191, 3140, 12);

    public static string String192() => StringTable.Cache[192] ?? StringTable.Decode(192, 3152, 12);

    public static string String193() => StringTable.Cache[193] ?? StringTable.Decode(193, 3164, 12);

    /// <summary>
    /// This 49-byte slice spans 3176 through 3224.
    /// </summary>
    public static string String194() => StringTable.Cache[194] ?? StringTable.Decode(194, 3176, 49);

    public static string String195() => StringTable.Cache[195] ?? StringTable.Decode(195, 3225, 8);

    public static string String196() => StringTable.Cache[196] ?? StringTable.Decode(196, 3233, 14);

    public static string String197() => StringTable.Cache[197] ?? StringTable.Decode(197, 3247, 17);

    public static string String198() => StringTable.Cache[198] ?? StringTable.Decode(198, 3264, 17);

    public static string String199() => StringTable.Cache[199] ?? StringTable.Decode(199, 3281, 6);

    public static string String200() => StringTable.Cache[200] ?? StringTable.Decode(200, 3287, 7);

    public static string String201() => StringTable.Cache[201] ?? StringTable.Decode(201, 3294, 8);

    public static string String202() => StringTable.Cache[202] ?? StringTable.Decode(202, 3302, 5);

    public static string String203() => StringTable.Cache[203] ?? StringTable.Decode(203, 3307, 5);

    public static string String204() => StringTable.Cache[204] ?? StringTable.Decode(204, 3312, 9);

    public static string String205() => StringTable.Cache[205] ?? StringTable.Decode(205, 3321, 3);

    public static string String206() => StringTable.Cache[206] ?? StringTable.Decode(206, 3324, 5);

    /// <summary>
    /// This 45-byte slice covers 3329 through 3373. 3324 + 5 = 3329.
    /// </summary>
    public static string String207() => StringTable.Cache[207] ?? StringTable.Decode(207, 3329, 45);

    public static string String208() => StringTable.Cache[208] ?? StringTable.Decode(208, 3374, 4);

    public static string String209() => StringTable.Cache[209] ?? StringTable.Decode(209, 3378, 15);

    public static string String210() => StringTable.Cache[210] ?? StringTable.Decode(210, 3393, 13);

    public static string String211() => StringTable.Cache[211] ?? StringTable.Decode(211, 3406, 13);

    public static string String212() => StringTable.Cache[212] ?? StringTable.Decode(212, 3419, 10);

    public static string String213() => StringTable.Cache[213] ?? StringTable.Decode(213, 3429, 14);

    public static string String214() => StringTable.Cache[214] ?? StringTable.Decode(214, 3443, 8);

    public static string String215() => StringTable.Cache[215] ?? StringTable.Decode(215, 3451, 10);

    public static string String216() => StringTable.Cache[216] ?? StringTable.Decode(216, 3461, 7);

    public static string String217() => StringTable.Cache[217] ?? StringTable.Decode(217, 3468, 8);

    public static string String218() => StringTable.Cache[218] ?? StringTable.Decode(218, 3476, 8);

    public static string String219() => StringTable.Cache[219] ?? StringTable.Decode(219, 3484, 7);

    /// <summary>
    /// This 43-byte slice spans 3491 through 3533. It follows 3484 + 7 = 3491.
    /// </summary>
    public static string String220() => StringTable.Cache[220] ?? StringTable.Decode(220, 3491, 43);

    public static string String221() => StringTable.Cache[221] ?? StringTable.Decode(221, 3534, 12);

    /// <summary>
    /// This 46-byte slice covers 3546 through 3591. 3534 + 12 = 3546.
    /// </summary>
    public static string String222() => StringTable.Cache[222] ?? StringTable.Decode(222, 3546, 46);

    public static string String223() => StringTable.Cache[223] ?? StringTable.Decode(223, 3592, 23);

    public static string String224() => StringTable.Cache[224] ?? StringTable.Decode(224, 3615, 20);

    public static string String225() => StringTable.Cache[225] ?? StringTable.Decode(225, 3635, 30);

    public static string String226() => StringTable.Cache[226] ?? StringTable.Decode(226, 3665, 6);

    /// <summary>
    /// This 2-byte slice covers 3671 and 3672. 3665 + 6 = 3671.
    /// </summary>
    public static string String227() => StringTable.Cache[227] ?? StringTable.Decode(227, 3671, 2);

    public static string String228() => StringTable.Cache[228] ?? StringTable.Decode(228, 3673, 8);

    public static string String229() => StringTable.Cache[229] ?? StringTable.Decode(229, 3681, 6);

    public static string String230() => StringTable.Cache[230] ?? StringTable.Decode(230, 3687, 8);

    public static string String231() => StringTable.Cache[231] ?? StringTable.Decode(231, 3695, 13);

    public static string String232() => StringTable.Cache[232] ?? StringTable.Decode(232, 3708, 9);

    public static string String233() => StringTable.Cache[233] ?? StringTable.Decode(233, 3717, 9);

    public static string String234() => StringTable.Cache[234] ?? StringTable.Decode(234, 3726, 10);

    public static string String235() => StringTable.Cache[235] ?? StringTable.Decode(235, 3736, 13);

    public static string String236() => StringTable.Cache[236] ?? StringTable.Decode(236, 3749, 25);

    public static string String237() => StringTable.Cache[237] ?? StringTable.Decode(237, 3774, 23);

    public static string String238() => StringTable.Cache[238] ?? StringTable.Decode(238, 3797, 25);

    /// <summary>
    /// This 30-byte slice covers 3822 through 3851. It follows 3797 + 25 = 3822.
    /// </summary>
    public static string String239() => StringTable.Cache[239] ?? StringTable.Decode(239, 3822, 30);

    public static string String240() => StringTable.Cache[240] ?? StringTable.Decode(240, 3852, 11);

    public static string String241() => StringTable.Cache[241] ?? StringTable.Decode(241, 3863, 14);

    public static string String242() => StringTable.Cache[242] ?? StringTable.Decode(242, 3877, 16);

    public static string String243() => StringTable.Cache[243] ?? StringTable.Decode(243, 3893, 12);

    public static string String244() => StringTable.Cache[244] ?? StringTable.Decode(244, 3905, 10);

    public static string String245() => StringTable.Cache[245] ?? StringTable.Decode(245, 3915, 12);

    public static string String246() => StringTable.Cache[246] ?? StringTable.Decode(246, 3927, 9);

    public static string String247() => StringTable.Cache[247] ?? StringTable.Decode(247, 3936, 13);

    public static string String248() => StringTable.Cache[248] ?? StringTable.Decode(248, 3949, 12);

    public static string String249() => StringTable.Cache[249] ?? StringTable.Decode(249, 3961, 12);

    public static string String250() => StringTable.Cache[250] ?? StringTable.Decode(250, 3973, 9);

    public static string String251() => StringTable.Cache[251] ?? StringTable.Decode(251, 3982, 18);

    public static string String252() => StringTable.Cache[252] ?? StringTable.Decode(252, 4000, 12);

    public static string String253() => StringTable.Cache[253] ?? StringTable.Decode(253, 4012, 14);

    /// <summary>
    /// This 67-byte slice spans 4026 through 4092. 4012 + 14 = 4026, and the next begins at 4093.
    /// </summary>
    public static string String254() => StringTable.Cache[254] ?? StringTable.Decode(254, 4026, 67);

    /// <summary>
    /// 4026 + 67 = 4093. This 15-byte slice ends at 4108.
    /// </summary>
    public static string String255() => StringTable.Cache[255] ?? StringTable.Decode(255, 4093, 15);

    public static string String256() => StringTable.Cache[256] ?? StringTable.Decode(256, 4108, 7);

    public static string String257() => StringTable.Cache[257] ?? StringTable.Decode(257, 4115, 13);

    /// <summary>
    /// This last slice covers bytes 4128, 4129 and 4130, ending exactly at the array length of
    /// 4131. It uses the final Cache slot, 258 of 259. Adding a value would need a larger Cache,
    /// bytes appended to Data, and a new accessor whose offset is 4131.
    /// </summary>
    public static string String258() => StringTable.Cache[258] ?? StringTable.Decode(258, 4128, 3);

    /// <summary>
    /// The runtime runs this once, before the first access to any static member of the type. That
    /// guarantees Data is unmasked before any accessor can decode from it. If it throws, the type
    /// becomes unusable and later accesses raise TypeInitializationException.
    /// </summary>
    static StringTable()
    {
      // There is one slot per accessor, String0 through String258. Every slot starts as null, so
      // the first call to each accessor goes through Decode.
      StringTable.Cache = new string[259];
      // The declared size of 4131 must equal the number of listed bytes, or the compiler rejects
      // the initializer. The bytes are stored masked, and the loop below turns them into readable
      // UTF-8 before any accessor reads them. One entry is written as byte.MaxValue, which is
      // simply 255.
      StringTable.Data = new byte[4131]
      {
        209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 240, 198, 200, 208, 223, 155, 133, 153, 197, 142, 193, 157, 207, 206,
        129, 128, 153, 133, 132, 154, 184, 187, 186, 191, 174, 190, 186, 183, 179, 179, 186, 177, 177, 167, 169, 181, 172, 161, 168, 169,
        172, 169, 178, 172, 163, 189, 162, 161, 184, 166, 162, 164, 218, 190, 134, 130, 128, 128, 155, 131, 194, 160, 149, 146, 146, 136,
        137, 177, 155, 153, 148, 156, 221, 171, 157, 159, 158, 150, 208, 184, 178, 215, 212, 156, 185, 235, 166, 166, 186, 239, 173, 237,
        180, 162, 172, 168, 162, 231, 135, 176, 169, 175, 183, 180, 239, 241, 252, 180, 161, 243, 190, 190, 162, 247, 181, 245, 92, 74,
        68, 64, 74, 15, 111, 88, 81, 87, 79, 76, 20, 9, 4, 76, 73, 27, 86, 86, 74, 31, 93, 29, 68, 82,
        92, 88, 82, 23, 119, 64, 121, 127, 103, 100, 61, 33, 79, 98, 108, 119, 97, 98, 114, 70, 99, 96, 116, 111, 92, 118,
        125, 106, 113, 120, 124, 103, 86, 120, 122, 114, 85, 114, 15, 5, 28, 45, 1, 12, 25, 0, 7, 13, 20, 34, 7, 19,
        1, 2, 21, 9, 1, 72, 63, 24, 25, 19, 6, 55, 31, 18, 3, 26, 17, 27, 62, 8, 41, 61, 43, 40, 35, 63,
        59, 113, 1, 38, 35, 41, 48, 8, 59, 47, 44, 60, 44, 30, 59, 56, 60, 39, 5, 34, 51, 37, 21, 50, 207, 197,
        220, 252, 221, 202, 222, 238, 195, 215, 197, 198, 201, 213, 221, 228, 221, 222, 214, 205, 235, 204, 217, 207, 241, 210, 196, 212,
        209, 216, 198, 204, 218, 234, 250, 253, 231, 236, 229, 253, 227, 237, 244, 192, 225, 226, 234, 241, 215, 242, 255, 235, 255, 235,
        245, 242, 252, 214, 254, 246, 255, 249, 241, 218, 154, 159, 129, 134, 128, 156, 204, 150, 194, 207, 192, 168, 136, 132, 136, 144,
        158, 158, 167, 172, 141, 154, 142, 190, 147, 135, 149, 150, 153, 133, 141, 213, 247, 235, 228, 233, 135, 161, 175, 161, 183, 167,
        165, 158, 147, 180, 161, 183, 153, 186, 172, 188, 185, 176, 174, 164, 130, 178, 162, 165, 191, 180, 189, 165, 75, 95, 65, 71,
        73, 122, 95, 72, 80, 3, 29, 1, 10, 7, 109, 75, 89, 87, 77, 93, 91, 96, 105, 78, 87, 65, 16, 12, 22, 27,
        20, 124, 100, 104, 100, 124, 106, 106, 83, 78, 109, 109, 116, 96, 101, 115, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104,
        118, 118, 79, 82, 121, 121, 96, 116, 9, 31, 55, 42, 27, 28, 24, 2, 15, 55, 1, 3, 10, 2, 45, 1, 90, 70,
        88, 85, 94, 54, 18, 30, 30, 6, 20, 20, 41, 58, 21, 1, 62, 46, 58, 105, 115, 111, 96, 109, 11, 45, 35, 45,
        51, 35, 33, 26, 23, 58, 44, 45, 59, 45, 3, 30, 39, 32, 36, 62, 59, 3, 53, 55, 198, 206, 225, 205, 142, 146,
        140, 129, 130, 234, 206, 194, 202, 210, 192, 192, 229, 255, 215, 218, 203, 210, 217, 211, 198, 240, 209, 197, 211, 208, 219, 199,
        243, 171, 181, 169, 162, 175, 197, 227, 225, 239, 245, 229, 227, 216, 192, 234, 249, 238, 245, 252, 240, 235, 218, 242, 254, 247,
        245, 227, 182, 170, 180, 185, 202, 162, 134, 138, 130, 154, 136, 136, 189, 167, 143, 130, 147, 138, 129, 139, 142, 189, 145, 149,
        155, 223, 193, 221, 222, 211, 185, 159, 149, 155, 129, 145, 175, 148, 140, 166, 173, 186, 161, 168, 172, 183, 134, 168, 170, 162,
        146, 160, 168, 168, 177, 182, 176, 255, 225, 253, 254, 243, 153, 191, 181, 187, 161, 177, 79, 116, 108, 70, 77, 90, 65, 72,
        76, 87, 102, 72, 74, 66, 114, 64, 72, 72, 81, 86, 80, 113, 83, 73, 87, 19, 13, 17, 26, 23, 125, 91, 105, 103,
        125, 109, 107, 80, 72, 98, 97, 118, 109, 100, 104, 115, 66, 108, 118, 126, 91, 108, 109, 107, 115, 112, 84, 122, 117, 125,
        114, 83, 113, 115, 3, 5, 1, 29, 7, 0, 2, 77, 95, 67, 76, 65, 47, 9, 7, 9, 15, 31, 29, 38, 58, 16,
        31, 8, 31, 22, 30, 5, 48, 30, 24, 16, 9, 62, 59, 61, 33, 34, 10, 36, 39, 47, 36, 17, 52, 34, 55, 32,
        46, 123, 101, 121, 114, 127, 21, 51, 49, 63, 37, 53, 51, 8, 16, 58, 201, 222, 197, 204, 192, 219, 234, 196, 206, 198,
        227, 212, 213, 211, 203, 200, 252, 210, 221, 213, 218, 233, 221, 209, 199, 214, 144, 140, 150, 254, 218, 214, 230, 254, 236, 236,
        209, 204, 227, 227, 246, 226, 227, 245, 217, 196, 241, 246, 238, 244, 245, 205, 255, 253, 240, 248, 219, 247, 217, 255, 245, 251,
        225, 241, 143, 180, 165, 136, 154, 155, 137, 159, 189, 160, 149, 146, 146, 136, 137, 177, 155, 153, 148, 156, 183, 155, 175, 174,
        173, 189, 165, 188, 181, 182, 164, 161, 131, 132, 134, 150, 128, 154, 129, 142, 131, 147, 148, 136, 137, 137, 148, 151, 149, 157,
        145, 149, 155, 128, 154, 148, 151, 159, 148, 157, 153, 148, 149, 153, 111, 38, 34, 90, 75, 67, 73, 78, 86, 46, 42, 1,
        6, 7, 4, 15, 55, 49, 94, 75, 81, 82, 49, 55, 18, 19, 16, 17, 123, 127, 115, 103, 69, 94, 88, 39, 77, 78,
        92, 89, 75, 76, 78, 82, 11, 13, 71, 100, 106, 111, 113, 118, 112, 76, 111, 83, 103, 126, 48, 44, 54, 59, 52, 94,
        3, 5, 12, 32, 10, 79, 81, 77, 78, 67, 43, 8, 8, 3, 68, 88, 90, 87, 88, 42, 11, 29, 22, 24, 17, 7,
        80, 76, 86, 91, 84, 51, 35, 46, 36, 45, 110, 114, 108, 97, 98, 15, 33, 47, 33, 50, 37, 34, 63, 18, 60, 121,
        99, 127, 31, 108, 19, 31, 25, 16, 5, 20, 102, 20, 230, 226, 233, 250, 237, 156, 237, 225, 235, 226, 243, 226, 146, 230,
        232, 236, 251, 232, 251, 140, 255, 243, 245, 252, 225, 240, 134, 240, 250, 254, 245, 230, 201, 188, 201, 197, 199, 206, 223, 206,
        186, 194, 204, 200, 199, 212, 199, 188, 219, 215, 209, 216, 205, 220, 173, 173, 211, 223, 217, 208, 197, 212, 165, 164, 171, 167,
        161, 168, 189, 172, 221, 223, 163, 175, 169, 160, 181, 164, 213, 214, 187, 183, 177, 184, 173, 188, 205, 201, 179, 191, 185, 176,
        165, 180, 197, 192, 139, 135, 129, 136, 157, 140, 253, 251, 131, 143, 137, 128, 149, 132, 128, 135, 150, 234, 155, 157, 156, 147,
        238, 158, 150, 145, 156, 226, 149, 147, 150, 153, 30, 104, 108, 104, 122, 106, 29, 110, 102, 98, 116, 100, 20, 100, 96, 100,
        110, 126, 11, 122, 122, 126, 104, 120, 6, 112, 114, 126, 121, 123, 5, 118, 72, 68, 71, 69, 60, 76, 78, 66, 77, 79,
        51, 66, 68, 72, 75, 73, 46, 88, 42, 32, 95, 83, 85, 92, 65, 80, 35, 33, 87, 91, 93, 84, 57, 40, 91, 88,
        47, 35, 37, 44, 49, 32, 21, 18, 18, 8, 9, 49, 27, 25, 20, 28, 60, 30, 15, 24, 59, 0, 53, 31, 23, 21,
        24, 16, 46, 107, 117, 105, 98, 111, 30, 40, 36, 38, 50, 36, 40, 36, 33, 6, 53, 63, 61, 121, 99, 127, 47, 56,
        62, 54, 51, 37, 118, 125, 116, 51, 216, 196, 197, 137, 227, 231, 235, 255, 237, 246, 240, 143, 229, 242, 247, 241, 245, 246,
        236, 209, 219, 159, 232, 220, 208, 223, 213, 145, 205, 227, 213, 215, 230, 238, 193, 237, 243, 175, 229, 254, 162, 237, 239, 245,
        166, 230, 164, 243, 251, 247, 241, 253, 190, 207, 245, 254, 249, 255, 249, 226, 226, 212, 203, 212, 166, 162, 169, 186, 173, 131,
        141, 158, 145, 167, 133, 146, 133, 149, 141, 149, 142, 246, 242, 244, 244, 140, 153, 145, 151, 144, 132, 252, 252, 215, 212, 213,
        234, 225, 197, 195, 168, 189, 163, 160, 207, 201, 224, 225, 230, 231, 137, 141, 157, 137, 151, 140, 142, 241, 152, 146, 145, 144,
        156, 144, 133, 132, 145, 134, 39, 33, 37, 35, 106, 64, 79, 88, 79, 70, 78, 85, 101, 70, 80, 64, 93, 84, 74, 64,
        15, 109, 89, 91, 87, 65, 85, 95, 85, 82, 119, 90, 110, 110, 40, 52, 46, 92, 89, 79, 65, 79, 65, 82, 85, 88,
        69, 73, 83, 90, 75, 20, 20, 108, 121, 113, 119, 112, 100, 28, 28, 55, 52, 53, 74, 65, 101, 99, 8, 29, 3, 0,
        111, 105, 64, 65, 70, 71, 41, 45, 61, 41, 55, 44, 46, 81, 56, 50, 49, 32, 37, 51, 53, 59, 53, 38, 25, 14,
        27, 68, 68, 66, 70, 9, 45, 32, 53, 44, 35, 41, 48, 6, 59, 47, 61, 62, 49, 45, 37, 111, 22, 60, 51, 36,
        59, 50, 58, 33, 233, 202, 220, 204, 201, 192, 222, 212, 147, 234, 196, 129, 155, 135, 224, 202, 217, 245, 205, 212, 179, 181,
        207, 216, 222, 214, 211, 197, 150, 211, 221, 198, 254, 226, 230, 234, 250, 130, 134, 173, 162, 163, 160, 197, 201, 196, 202, 208,
        215, 150, 146, 255, 236, 240, 241, 189, 159, 153, 176, 177, 182, 183, 217, 221, 173, 185, 167, 188, 190, 193, 168, 162, 161, 174,
        161, 178, 178, 162, 182, 232, 240, 148, 138, 157, 155, 141, 220, 159, 139, 254, 250, 209, 214, 215, 212, 177, 165, 168, 134, 188,
        163, 239, 141, 158, 129, 206, 202, 204, 204, 131, 171, 166, 175, 182, 189, 183, 170, 153, 181, 177, 183, 131, 148, 159, 140, 230,
        225, 131, 79, 89, 91, 64, 65, 65, 104, 66, 65, 109, 65, 76, 67, 98, 74, 81, 72, 66, 111, 81, 91, 81, 121, 89,
        91, 71, 103, 89, 83, 89, 112, 90, 105, 71, 103, 106, 65, 127, 105, 127, 99, 119, 111, 115, 71, 114, 112, 109, 117, 105,
        91, 118, 115, 114, 121, 115, 102, 96, 68, 78, 87, 91, 93, 84, 57, 63, 49, 57, 43, 98, 102, 96, 104, 16, 5, 13,
        3, 4, 16, 104, 112, 91, 88, 89, 94, 85, 113, 119, 20, 1, 31, 28, 123, 125, 84, 85, 106, 107, 5, 1, 9, 29,
        3, 24, 18, 109, 4, 14, 5, 10, 5, 22, 14, 30, 10, 84, 84, 40, 52, 56, 32, 54, 93, 91, 118, 119, 116, 117,
        238, 228, 235, 231, 251, 226, 140, 144, 130, 174, 170, 172, 172, 170, 174, 168, 176, 200, 221, 213, 219, 220, 200, 176, 184, 147,
        144, 145, 150, 157, 185, 191, 236, 249, 231, 228, 131, 133, 172, 173, 162, 163, 205, 201, 193, 213, 203, 208, 202, 181, 220, 214,
        221, 210, 221, 206, 198, 214, 194, 156, 156, 248, 230, 241, 143, 153, 200, 139, 151, 207, 225, 231, 194, 195, 192, 193, 162, 168,
        167, 171, 175, 182, 216, 152, 141, 156, 208, 221, 255, 249, 208, 209, 214, 215, 162, 176, 152, 152, 129, 134, 128, 239, 173, 190,
        161, 206, 202, 204, 204, 131, 171, 166, 175, 182, 189, 183, 170, 153, 181, 177, 183, 133, 181, 163, 165, 190, 187, 187, 110, 68,
        75, 92, 67, 74, 66, 89, 107, 71, 0, 28, 6, 11, 4, 115, 95, 73, 75, 80, 81, 81, 28, 0, 18, 31,
        16, 117, 83, 68, 87, 71, 99, 123, 124, 96, 97, 97, 44, 48, 34, 47, 32, 66, 116, 98, 101, 113, 127, 127, 71, 88,
        106, 63, 33, 61, 62, 51, 69, 97, 114, 118, 96, 112, 14, 52, 41, 29, 78, 82, 76, 65, 66, 53, 9, 19, 18, 18,
        5, 9, 42, 26, 12, 17, 94, 66, 92, 81, 82, 48, 2, 20, 23, 3, 17, 17, 21, 9, 49, 105, 115, 111, 96, 109,
        1, 49, 37, 32, 50, 34, 32, 26, 21, 53, 26, 60, 54, 62, 48, 59, 29, 53, 112, 108, 118, 123, 116, 22, 197, 198,
        197, 204, 192, 219, 223, 141, 159, 131, 140, 129, 224, 206, 200, 192, 238, 194, 200, 220, 247, 219, 156, 128, 146, 159, 144, 245,
        217, 212, 193, 216, 239, 229, 252, 202, 239, 251, 233, 234, 237, 241, 249, 176, 207, 227, 164, 184, 186, 183, 184, 221, 241, 252,
        233, 240, 247, 253, 228, 210, 247, 227, 241, 242, 133, 153, 145, 219, 167, 139, 204, 208, 194, 207, 192, 162, 147, 148, 144, 138,
        151, 173, 153, 149, 139, 154, 143, 162, 162, 154, 147, 154, 154, 158, 135, 129, 251, 235, 245, 233, 226, 239, 143, 184, 177, 183,
        175, 172, 144, 166, 168, 176, 191, 168, 135, 137, 183, 188, 183, 177, 187, 160, 164, 227, 246, 234, 244, 249, 10, 104, 93, 90,
        90, 64, 65, 123, 67, 79, 85, 68, 85, 120, 116, 76, 89, 80, 84, 80, 77, 75, 15, 29, 15, 19, 28, 17, 117, 66,
        71, 65, 101, 102, 94, 104, 98, 122, 105, 126, 93, 80, 116, 115, 111, 105, 99, 37, 39, 59, 52, 57, 93, 106, 111, 105,
        125, 126, 70, 112, 122, 98, 113, 102, 53, 47, 7, 28, 12, 3, 9, 77, 95, 67, 76, 65, 37, 18, 23, 17, 21, 22,
        46, 24, 18, 10, 25, 14, 45, 55, 17, 5, 19, 35, 29, 24, 47, 107, 117, 105, 98, 111, 15, 56, 49, 55, 47, 44,
        16, 38, 40, 48, 63, 40, 7, 27, 49, 48, 48, 125, 111, 115, 7, 30, 4, 28, 7, 1, 235, 249, 252, 232, 234, 226,
        229, 227, 246, 230, 237, 241, 234, 230, 240, 224, 234, 233, 242, 230, 247, 251, 248, 242, 241, 253, 229, 252, 224, 242, 230, 230,
        195, 196, 198, 219, 203, 201, 201, 223, 199, 205, 195, 196, 217, 215, 214, 207, 197, 210, 220, 205, 231, 239, 249, 206, 199, 209,
        196, 200, 198, 210, 196, 199, 160, 180, 184, 160, 170, 191, 190, 167, 189, 172, 183, 175, 163, 181, 180, 183, 176, 164, 182, 184,
        179, 186, 172, 175, 184, 172, 180, 148, 133, 148, 134, 156, 186, 191, 197, 195, 195, 197, 191, 168, 174, 166, 163, 181, 203, 205,
        228, 229, 250, 251, 242, 212, 212, 185, 174, 178, 191, 222, 218, 241, 246, 247, 244, 152, 98, 108, 122, 102, 123, 127, 2, 125,
        112, 108, 106, 100, 101, 115, 119, 40, 48, 127, 87, 90, 75, 82, 89, 83, 70, 117, 95, 93, 82, 82, 70, 101, 107, 121,
        109, 103, 122, 70, 104, 45, 63, 35, 44, 33, 75, 98, 112, 100, 126, 122, 108, 120, 65, 91, 115, 126, 103, 126, 117, 127,
        98, 81, 125, 121, 15, 52, 33, 13, 78, 82, 76, 65, 66, 46, 5, 21, 7, 3, 5, 17, 27, 36, 60, 22, 29, 10,
        17, 24, 28, 7, 54, 24, 26, 18, 43, 35, 47, 57, 59, 32, 33, 33, 108, 112, 98, 111, 96, 18, 46, 40, 54, 49,
        57, 46, 44, 6, 26, 48, 63, 40, 63, 54, 62, 37, 16, 56, 56, 49, 207, 217, 247, 224, 202, 143, 145, 141, 142, 131,
        244, 216, 214, 194, 149, 133, 135, 155, 148, 153, 234, 198, 204, 216, 128, 147, 141, 145, 154, 151, 251, 194, 228, 238, 250, 169,
        179, 175, 160, 173, 204, 226, 237, 228, 166, 186, 164, 214, 211, 223, 217, 250, 234, 246, 234, 244, 230, 234, 207, 213, 247, 227,
        241, 193, 131, 134, 141, 168, 141, 155, 133, 155, 139, 151, 153, 190, 165, 136, 128, 128, 190, 148, 155, 172, 141, 154, 142, 240,
        248, 211, 131, 148, 154, 146, 151, 129, 199, 193, 232, 233, 238, 239, 230, 192, 200, 165, 178, 174, 171, 202, 206, 229, 250, 251,
        248, 148, 150, 152, 142, 146, 135, 131, 254, 149, 153, 148, 156, 156, 121, 127, 103, 123, 119, 34, 38, 90, 74, 70, 82, 68,
        43, 45, 4, 5, 26, 27, 124, 118, 125, 113, 105, 112, 18, 14, 16, 60, 60, 58, 62, 21, 42, 43, 40, 41, 46, 47,
        44, 45, 34, 35, 32, 12, 12, 39, 119, 96, 118, 126, 123, 109, 19, 21, 60, 61, 50, 51, 58, 28, 28, 113, 102, 122,
        7, 102, 98, 73, 78, 79, 76, 32, 42, 36, 50, 46, 51, 55, 74, 33, 53, 56, 48, 48, 45, 43, 51, 47, 43, 126,
        122, 120, 123, 125, 121, 127, 106, 107, 104, 105, 110, 111, 108, 109, 98, 99, 96, 97, 2, 40, 39, 48, 55, 62, 54, 45,
        22, 54, 47, 41, 61, 33, 41, 125, 118, 3, 45, 37, 207, 139, 149, 137, 130, 143, 232, 204, 214, 198, 128, 156, 134, 139,
        132, 240, 201, 222, 202, 240, 218, 159, 129, 157, 198, 219, 217, 194, 152, 241, 219, 217, 238, 238, 250, 192, 234, 251, 228, 228,
        241, 173, 201, 245, 227, 234, 205, 225, 211, 207, 221, 212, 193, 214, 216, 144, 152, 224, 245, 253, 243, 244, 224, 181, 231, 225,
        225, 195, 227, 229, 138, 159, 141, 142, 237, 235, 239, 170, 172, 162, 168, 180, 173, 169, 208, 175, 174, 178, 184, 182, 179, 165,
        169, 190, 160, 176, 135, 152, 197, 195, 185, 167, 169, 191, 167, 206, 202, 225, 230, 231, 228, 140, 142, 158, 149, 134, 151, 155,
        252, 224, 242, 222, 218, 220, 220, 164, 177, 185, 79, 72, 92, 9, 35, 37, 37, 7, 47, 41, 70, 83, 73, 74, 41, 47,
        51, 118, 112, 126, 108, 112, 105, 109, 28, 99, 98, 126, 124, 114, 119, 97, 85, 66, 92, 76, 67, 92, 1, 7, 70, 108,
        99, 116, 107, 98, 106, 113, 86, 116, 123, 120, 106, 118, 115, 115, 84, 124, 124, 117, 115, 101, 93, 113, 74, 86, 72, 69,
        78, 38, 24, 8, 15, 42, 4, 65, 91, 71, 32, 42, 57, 40, 61, 43, 40, 58, 46, 49, 29, 16, 17, 5, 31, 24,
        26, 39, 37, 36, 60, 25, 47, 59, 36, 64, 72, 78, 74, 50, 35, 43, 33, 38, 46, 86, 82, 121, 126, 127, 124, 119,
        95, 89, 54, 35, 57, 58, 89, 95, 138, 139, 136, 137, 227, 231, 235, 255, 237, 246, 240, 143, 226, 232, 231, 246, 255, 233,
        238, 252, 236, 236, 177, 183, 191, 185, 244, 222, 213, 194, 217, 208, 228, 255, 219, 236, 252, 249, 233, 255, 206, 236, 227, 224,
        242, 238, 235, 235, 186, 166, 184, 181, 190, 205, 243, 242, 230, 195, 241, 229, 254, 183, 169, 181, 208, 206, 190, 199, 186, 150,
        156, 136, 166, 134, 147, 130, 148, 142, 148, 145, 190, 150, 139, 188, 134, 139, 153, 147, 129, 154, 159, 159, 183, 135, 132, 176,
        178, 191, 173, 167, 189, 166, 163, 163, 207, 201, 205, 203, 181, 162, 168, 160, 185, 175, 213, 211, 254, 255, 252, 253, 248, 222,
        218, 183, 164, 184, 185, 216, 32, 11, 8, 9, 14, 98, 100, 106, 112, 108, 117, 113, 8, 99, 107, 102, 110, 98, 104, 124,
        109, 50, 54, 48, 56, 117, 89, 93, 83, 99, 77, 69, 111, 79, 109, 122, 109, 125, 101, 125, 118, 106, 111, 111, 38, 58,
        36, 41, 58, 95, 117, 106, 91, 103, 104, 120, 124, 96, 121, 126, 120, 55, 41, 53, 70, 75, 41, 25, 30, 42, 20, 25,
        7, 13, 19, 8, 9, 9, 68, 88, 90, 46, 43, 60, 44, 54, 56, 40, 33, 54, 34, 63, 35, 58, 50, 0, 38, 39,
        6, 40, 35, 42, 0, 2, 5, 10, 14, 17, 46, 40, 42, 32, 31, 35, 44, 60, 48, 44, 53, 50, 60, 21, 49, 41,
        19, 26, 53, 60, 198, 166, 162, 218, 203, 195, 201, 206, 214, 174, 170, 129, 134, 135, 132, 143, 183, 177, 222, 203, 209, 210,
        177, 183, 146, 147, 144, 145, 251, 255, 243, 231, 197, 222, 216, 167, 202, 192, 207, 216, 209, 198, 210, 210, 139, 141, 209, 246,
        255, 233, 209, 253, 193, 222, 240, 233, 247, 225, 254, 240, 226, 242, 180, 168, 202, 199, 200, 175, 155, 131, 128, 163, 131, 142,
        133, 193, 219, 199, 200, 197, 179, 136, 185, 154, 138, 150, 138, 152, 210, 206, 208, 221, 214, 167, 156, 154, 164, 174, 232, 244,
        238, 227, 236, 136, 186, 183, 165, 175, 181, 174, 171, 171, 250, 230, 248, 245, 254, 153, 189, 165, 242, 238, 240, 253, 246, 146,
        185, 180, 67, 71, 8, 20, 14, 104, 126, 98, 119, 115, 105, 101, 97, 117, 107, 112, 106, 117, 109, 116, 120, 106, 112, 113,
        124, 114, 125, 116, 115, 121, 117, 119, 70, 78, 76, 4, 4, 124, 105, 97, 103, 96, 116, 12, 12, 39, 36, 37, 58, 49,
        21, 19, 120, 109, 115, 112, 31, 25, 48, 49, 54, 55, 89, 93, 45, 57, 39, 60, 62, 65, 43, 63, 45, 54, 48, 50,
        107, 109, 49, 22, 31, 9, 59, 24, 10, 26, 27, 18, 0, 10, 125, 123, 5, 18, 24, 16, 41, 63, 69, 67, 110, 111,
        108, 109, 104, 78, 74, 39, 52, 40, 41, 72, 80, 123, 120, 121, 126, 18, 20, 26, 0, 28, 5, 1, 120, 16, 6, 26,
        byte.MaxValue, 251, 229, 236, 227, 252, 161, 167, 247, 208, 197, 211, 229, 198, 208, 192, 221, 212, 202, 192, 238, 222, 206, 201, 219, 208,
        217, 193, 215, 217, 192, 224, 249, 238, 250, 214, 199, 235, 211, 204, 238, 247, 229, 243, 232, 230, 240, 224, 186, 166, 184, 181,
        190, 202, 239, 248, 224, 208, 241, 229, 243, 240, 251, 231, 147, 180, 161, 141, 177, 174, 128, 153, 135, 145, 142, 128, 146, 130,
        196, 216, 218, 184, 173, 170, 170, 176, 177, 205, 194, 183, 191, 178, 163, 164, 177, 167, 153, 140, 154, 134, 155, 159, 159, 157,
        144, 140, 138, 132, 133, 147, 151, 149, 136, 148, 146, 156, 157, 139, 131, 148, 134, 150, 157, 130, 146, 152, 151, 152, 107, 120,
        124, 108, 124, 104, 126, 98, 119, 115, 109, 100, 107, 116, 96, 106, 121, 120, 116, 120, 109, 108, 121, 110, 118, 124, 115, 98,
        99, 117, 119, 121, 75, 88, 91, 76, 93, 93, 105, 97, 99, 119, 105, 119, 99, 65, 107, 105, 126, 126, 106, 74, 106, 126,
        127, 118, 64, 118, 99, 100, 122, 99, 82, 122, 6, 15, 13, 27, 61, 27, 13, 14, 9, 60, 33, 3, 21, 8, 8, 16,
        14, 30, 88, 68, 94, 83, 92, 59, 29, 31, 20, 20, 4, 36, 0, 20, 41, 32, 23, 27, 43, 35, 45, 57, 43, 53,
        37, 97, 123, 103, 104, 101, 28, 52, 52, 61, 59, 45, 15, 41, 51, 48, 59, 14, 4, 50, 56, 52, 222, 194, 222, 204,
        241, 255, 205, 217, 202, 131, 157, 129, 138, 135, 244, 196, 200, 222, 214, 205, 158, 130, 156, 145, 146, 227, 209, 195, 211, 217,
        192, 234, 195, 239, 168, 180, 174, 163, 172, 221, 227, 241, 229, 239, 242, 216, 208, 252, 234, 254, 184, 164, 190, 220, 201, 206,
        198, 220, 221, 206, 215, 219, 221, 212, 185, 168, 183, 173, 171, 188, 175, 191, 171, 179, 180, 162, 147, 148, 144, 138, 151, 175,
        153, 155, 146, 154, 205, 173, 147, 129, 149, 159, 130, 198, 189, 145, 137, 155, 137, 155, 139, 129, 152, 146, 131, 143, 137, 128,
        149, 132, 177, 182, 174, 180, 181, 141, 191, 189, 176, 184, 224, 131, 177, 163, 179, 185, 160, 228, 99, 79, 8, 20, 14, 127,
        77, 95, 71, 77, 84, 19, 111, 67, 103, 98, 104, 122, 118, 125, 110, 126, 110, 120, 124, 103, 111, 112, 122, 126, 117, 102,
        73, 126, 123, 125, 97, 98, 88, 108, 96, 111, 101, 50, 42, 39, 84, 100, 104, 126, 118, 109, 44, 86, 120, 61, 47, 51,
        29, 27, 27, 29, 103, 112, 6, 14, 11, 29, 99, 101, 76, 77, 66, 67, 74, 108, 108, 1, 22, 10, 23, 118, 114, 89,
        94, 95, 92, 48, 58, 52, 34, 62, 35, 39, 90, 37, 24, 4, 2, 12, 13, 27, 31, 64, 72, 52, 40, 36, 52, 34,
        73, 79, 122, 123, 120, 121, 14, 13, 22, 2, 27, 23, 112, 108, 118, 16, 49, 33, 236, 196, 196, 205, 203, 221, 254, 200,
        209, 214, 204, 213, 246, 198, 208, 205, 154, 134, 152, 149, 158, 243, 211, 222, 211, 199, 217, 222, 216, 151, 137, 149, 170, 243,
        168
      };
      // Each byte is XORed with its own index and with 170, and the cast keeps only the low 8
      // bits. For example, index 0 uses mask 170 and index 5 uses 5 ^ 170 = 175. Index 300
      // contributes only its low byte, 44, so its mask is 44 ^ 170 = 134. XOR undoes itself, so a
      // second pass would mask the bytes again. The loop must run exactly once, which the single
      // type initialization provides.
      for (int index = 0; index < StringTable.Data.Length; ++index)
        StringTable.Data[index] = (byte) ((uint) StringTable.Data[index] ^ (uint) index ^ 170U);
    }
  }
}
