/*
 * Maps each of 364 fixed indices to a slice of one shared UTF-8 byte array and turns that slice
 * into a string the first time it is requested. Each accessor StringN checks slot N of Cache. When
 * that slot is null, it calls Decode with a hard-coded byte offset and length. Decode converts
 * those bytes, stores the string in the same slot and returns it, so later calls skip decoding.
 * Bytes and Cache are shared static state and must both be assigned before the first accessor
 * runs: Cache needs at least 364 slots and Bytes at least 5472 bytes. Slices are laid end to end
 * in index order, so each offset is the previous offset plus the previous length.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Lazily decoded table of UTF-8 text entries.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal partial class StringTable
{
    /// <summary>
    /// Holds every entry back to back with no separators or terminators. Only the offset and length
    /// pairs written into the accessors mark where one entry ends and the next begins. The last
    /// slice, read by String363, ends at byte 5472 (5463 + 9). With a shorter array, GetString
    /// throws ArgumentOutOfRangeException for every accessor whose slice reaches past the end. A
    /// null array makes any uncached accessor throw ArgumentNullException.
    /// </summary>
    internal static byte[] Bytes;

    /// <summary>
    /// Slot N holds the decoded text of entry N once StringN has run, and null before that; null is
    /// the only marker of an undecoded slot. Indices run from 0 to 363, so the array needs at least
    /// 364 elements, or String363 throws IndexOutOfRangeException when it reads Cache[363]. A null
    /// array makes every accessor throw NullReferenceException before Bytes is touched. Resetting a
    /// slot to null makes the next call decode it again from Bytes.
    /// </summary>
    internal static string[] Cache;

    /// <summary>
    /// Every accessor funnels into this method. The index selects the cache slot, while offset and
    /// length are byte positions in Bytes, not character counts. A caller must pass the index that
    /// matches its own slot, because a different index would put this text into another entry's
    /// slot.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
        // Length counts bytes, so an entry containing multi-byte characters yields fewer chars
        // than its length. For example, a 3-byte slice holding one three-byte UTF-8 sequence
        // decodes to a single char. Encoding.UTF8 replaces malformed or split sequences with
        // U+FFFD instead of throwing, so a slice boundary that cuts through a character produces
        // replacement characters rather than an error.
        String value = Encoding.UTF8.GetString(Bytes, offset, length);
        // The string is stored before returning so that the next call for this index finds a
        // non-null slot and skips decoding. Two threads that both see null may each decode and
        // store; each gets equal text, and the later write replaces the earlier one.
        Cache[index] = value;
        // Returns the very instance just stored, so later cached reads hand back the same object
        // unless a concurrent decode replaced the slot in between.
        return value;
    }

    /// <summary>
    /// Each accessor takes no arguments, so callers never handle indices. In this one, the number
    /// in the name, the slot read and the index passed to Decode are all 0. Keeping these three
    /// equal in any added accessor keeps two entries from sharing a slot.
    /// </summary>
    public static String String0()
    {
        // Null-coalescing folds the cache check and the fill into one expression. A non-null
        // Cache[0] is returned as is; otherwise bytes 0 through 13 are decoded. Entry 0 opens the
        // table at offset 0.
        return Cache[0] ?? Decode(0, 0, 14);
    }

    public static String String1()
    {
        // Offset 14 is String0's offset 0 plus its length 14. Later accessors follow the same
        // chaining, so resizing or inserting an entry shifts the offsets of every entry after it.
        return Cache[1] ?? Decode(1, 14, 2);
    }

    public static String String2()
    {
        // Starts at 16 (14 + 2) and reads 7 bytes, stopping just before byte 23, where String3
        // begins.
        return Cache[2] ?? Decode(2, 16, 7);
    }

    public static String String3()
    {
        // 16 + 7 = 23. These three bytes may decode to one, two or three characters, depending on
        // how many multi-byte sequences they contain.
        return Cache[3] ?? Decode(3, 23, 3);
    }

    public static String String4()
    {
        // 23 + 3 = 26; the slice covers bytes 26 through 34.
        return Cache[4] ?? Decode(4, 26, 9);
    }

    public static String String5()
    {
        return Cache[5] ?? Decode(5, 35, 4);
    }

    public static String String6()
    {
        // 35 + 4 = 39; seven bytes end at byte 45, one before String7.
        return Cache[6] ?? Decode(6, 39, 7);
    }

    public static String String7()
    {
        // A one-byte slice at 46 decodes to a single char. A byte of 0x80 or above cannot form a
        // complete UTF-8 sequence alone and therefore comes out as U+FFFD.
        return Cache[7] ?? Decode(7, 46, 1);
    }

    public static String String8()
    {
        // 46 + 1 = 47. The 26 bytes run through byte 72, and String9 picks up at 73.
        return Cache[8] ?? Decode(8, 47, 26);
    }

    public static String String9()
    {
        // 47 + 26 = 73; thirteen bytes take the running offset to 86.
        return Cache[9] ?? Decode(9, 73, 13);
    }

    public static String String10()
    {
        // Starts at 86 (73 + 13) and reads 20 bytes, so String11 begins at 106.
        return Cache[10] ?? Decode(10, 86, 20);
    }

    public static String String11()
    {
        // Another single-byte entry, at 106 = 86 + 20.
        return Cache[11] ?? Decode(11, 106, 1);
    }

    public static String String12()
    {
        // 106 + 1 = 107; 22 bytes end before 129, String13's offset.
        return Cache[12] ?? Decode(12, 107, 22);
    }

    public static String String13()
    {
        return Cache[13] ?? Decode(13, 129, 20);
    }

    public static String String14()
    {
        return Cache[14] ?? Decode(14, 149, 16);
    }

    public static String String15()
    {
        return Cache[15] ?? Decode(15, 165, 12);
    }

    public static String String16()
    {
        // 165 + 12 = 177. At 35 bytes this slice runs through byte 211, leaving String17 at 212.
        return Cache[16] ?? Decode(16, 177, 35);
    }

    public static String String17()
    {
        return Cache[17] ?? Decode(17, 212, 16);
    }

    public static String String18()
    {
        // 212 + 16 = 228; 31 bytes bring the next offset to 259.
        return Cache[18] ?? Decode(18, 228, 31);
    }

    public static String String19()
    {
        return Cache[19] ?? Decode(19, 259, 34);
    }

    public static String String20()
    {
        // 259 + 34 = 293; a 37-byte slice ending before 330.
        return Cache[20] ?? Decode(20, 293, 37);
    }

    public static String String21()
    {
        return Cache[21] ?? Decode(21, 330, 16);
    }

    public static String String22()
    {
        // 330 + 16 = 346; two bytes, so String23 starts at 348.
        return Cache[22] ?? Decode(22, 346, 2);
    }

    public static String String23()
    {
        return Cache[23] ?? Decode(23, 348, 25);
    }

    public static String String24()
    {
        return Cache[24] ?? Decode(24, 373, 25);
    }

    public static String String25()
    {
        // 373 + 25 = 398; 38 bytes carry the offset to 436.
        return Cache[25] ?? Decode(25, 398, 38);
    }

    public static String String26()
    {
        // Entries 26, 27 and 29 are each one byte long, at 436, 437 and 441, with the 3-byte
        // String28 at 438 between them.
        return Cache[26] ?? Decode(26, 436, 1);
    }

    public static String String27()
    {
        return Cache[27] ?? Decode(27, 437, 1);
    }

    public static String String28()
    {
        return Cache[28] ?? Decode(28, 438, 3);
    }

    public static String String29()
    {
        return Cache[29] ?? Decode(29, 441, 1);
    }

    public static String String30()
    {
        return Cache[30] ?? Decode(30, 442, 4);
    }

    public static String String31()
    {
        return Cache[31] ?? Decode(31, 446, 6);
    }

    public static String String32()
    {
        return Cache[32] ?? Decode(32, 452, 10);
    }

    public static String String33()
    {
        // Length 0 reads no bytes, so GetString returns an empty string. That result is non-null,
        // so it is cached on the first call like any other entry.
        return Cache[33] ?? Decode(33, 462, 0);
    }

    public static String String34()
    {
        // Shares offset 462 with String33 because a zero-length slice advances the running offset
        // by nothing.
        return Cache[34] ?? Decode(34, 462, 1);
    }

    public static String String35()
    {
        return Cache[35] ?? Decode(35, 463, 2);
    }

    public static String String36()
    {
        return Cache[36] ?? Decode(36, 465, 13);
    }

    public static String String37()
    {
        return Cache[37] ?? Decode(37, 478, 12);
    }

    public static String String38()
    {
        return Cache[38] ?? Decode(38, 490, 16);
    }

    public static String String39()
    {
        return Cache[39] ?? Decode(39, 506, 12);
    }

    public static String String40()
    {
        return Cache[40] ?? Decode(40, 518, 11);
    }

    public static String String41()
    {
        // 518 + 11 = 529; fourteen bytes end before 543.
        return Cache[41] ?? Decode(41, 529, 14);
    }

    public static String String42()
    {
        return Cache[42] ?? Decode(42, 543, 16);
    }

    public static String String43()
    {
        return Cache[43] ?? Decode(43, 559, 3);
    }

    public static String String44()
    {
        return Cache[44] ?? Decode(44, 562, 7);
    }

    public static String String45()
    {
        return Cache[45] ?? Decode(45, 569, 1);
    }

    public static String String46()
    {
        return Cache[46] ?? Decode(46, 570, 8);
    }

    public static String String47()
    {
        return Cache[47] ?? Decode(47, 578, 3);
    }

    public static String String48()
    {
        // 578 + 3 = 581; another three-byte slice, followed by String49 at 584.
        return Cache[48] ?? Decode(48, 581, 3);
    }

    public static String String49()
    {
        return Cache[49] ?? Decode(49, 584, 10);
    }

    public static String String50()
    {
        return Cache[50] ?? Decode(50, 594, 4);
    }

    public static String String51()
    {
        return Cache[51] ?? Decode(51, 598, 6);
    }

    public static String String52()
    {
        return Cache[52] ?? Decode(52, 604, 5);
    }

    public static String String53()
    {
        // 604 + 5 = 609; seventeen bytes carry the offset to 626.
        return Cache[53] ?? Decode(53, 609, 17);
    }

    public static String String54()
    {
        return Cache[54] ?? Decode(54, 626, 14);
    }

    public static String String55()
    {
        return Cache[55] ?? Decode(55, 640, 15);
    }

    public static String String56()
    {
        return Cache[56] ?? Decode(56, 655, 10);
    }

    public static String String57()
    {
        return Cache[57] ?? Decode(57, 665, 17);
    }

    public static String String58()
    {
        return Cache[58] ?? Decode(58, 682, 6);
    }

    public static String String59()
    {
        return Cache[59] ?? Decode(59, 688, 9);
    }

    public static String String60()
    {
        return Cache[60] ?? Decode(60, 697, 16);
    }

    public static String String61()
    {
        return Cache[61] ?? Decode(61, 713, 11);
    }

    public static String String62()
    {
        return Cache[62] ?? Decode(62, 724, 13);
    }

    public static String String63()
    {
        // 724 + 13 = 737; String64 follows at 751.
        return Cache[63] ?? Decode(63, 737, 14);
    }

    public static String String64()
    {
        return Cache[64] ?? Decode(64, 751, 10);
    }

    public static String String65()
    {
        return Cache[65] ?? Decode(65, 761, 14);
    }

    public static String String66()
    {
        return Cache[66] ?? Decode(66, 775, 8);
    }

    public static String String67()
    {
        return Cache[67] ?? Decode(67, 783, 9);
    }

    public static String String68()
    {
        return Cache[68] ?? Decode(68, 792, 7);
    }

    public static String String69()
    {
        return Cache[69] ?? Decode(69, 799, 6);
    }

    public static String String70()
    {
        return Cache[70] ?? Decode(70, 805, 6);
    }

    public static String String71()
    {
        // 805 + 6 = 811; eight bytes, next offset 819.
        return Cache[71] ?? Decode(71, 811, 8);
    }

    public static String String72()
    {
        return Cache[72] ?? Decode(72, 819, 9);
    }

    public static String String73()
    {
        return Cache[73] ?? Decode(73, 828, 6);
    }

    public static String String74()
    {
        return Cache[74] ?? Decode(74, 834, 11);
    }

    public static String String75()
    {
        return Cache[75] ?? Decode(75, 845, 5);
    }

    public static String String76()
    {
        return Cache[76] ?? Decode(76, 850, 17);
    }

    public static String String77()
    {
        // From here through String98, entries are 3 or 4 bytes long, so offsets advance in small
        // steps: 867, 870, 874, 877 and so on.
        return Cache[77] ?? Decode(77, 867, 3);
    }

    public static String String78()
    {
        return Cache[78] ?? Decode(78, 870, 4);
    }

    public static String String79()
    {
        return Cache[79] ?? Decode(79, 874, 3);
    }

    public static String String80()
    {
        return Cache[80] ?? Decode(80, 877, 3);
    }

    public static String String81()
    {
        return Cache[81] ?? Decode(81, 880, 3);
    }

    public static String String82()
    {
        return Cache[82] ?? Decode(82, 883, 4);
    }

    public static String String83()
    {
        return Cache[83] ?? Decode(83, 887, 3);
    }

    public static String String84()
    {
        return Cache[84] ?? Decode(84, 890, 3);
    }

    public static String String85()
    {
        return Cache[85] ?? Decode(85, 893, 3);
    }

    public static String String86()
    {
        return Cache[86] ?? Decode(86, 896, 3);
    }

    public static String String87()
    {
        return Cache[87] ?? Decode(87, 899, 3);
    }

    public static String String88()
    {
        return Cache[88] ?? Decode(88, 902, 3);
    }

    public static String String89()
    {
        return Cache[89] ?? Decode(89, 905, 3);
    }

    public static String String90()
    {
        // 905 + 3 = 908; this 4-byte entry pushes String91 to 912.
        return Cache[90] ?? Decode(90, 908, 4);
    }

    public static String String91()
    {
        return Cache[91] ?? Decode(91, 912, 3);
    }

    public static String String92()
    {
        return Cache[92] ?? Decode(92, 915, 3);
    }

    public static String String93()
    {
        return Cache[93] ?? Decode(93, 918, 3);
    }

    public static String String94()
    {
        return Cache[94] ?? Decode(94, 921, 3);
    }

    public static String String95()
    {
        return Cache[95] ?? Decode(95, 924, 4);
    }

    public static String String96()
    {
        return Cache[96] ?? Decode(96, 928, 3);
    }

    public static String String97()
    {
        return Cache[97] ?? Decode(97, 931, 4);
    }

    public static String String98()
    {
        return Cache[98] ?? Decode(98, 935, 3);
    }

    public static String String99()
    {
        // 935 + 3 = 938; seven bytes end the run of short entries at 945.
        return Cache[99] ?? Decode(99, 938, 7);
    }

    public static String String100()
    {
        return Cache[100] ?? Decode(100, 945, 3);
    }

    public static String String101()
    {
        return Cache[101] ?? Decode(101, 948, 13);
    }

    public static String String102()
    {
        return Cache[102] ?? Decode(102, 961, 6);
    }

    public static String String103()
    {
        return Cache[103] ?? Decode(103, 967, 10);
    }

    public static String String104()
    {
        return Cache[104] ?? Decode(104, 977, 14);
    }

    public static String String105()
    {
        return Cache[105] ?? Decode(105, 991, 16);
    }

    public static String String106()
    {
        // 991 + 16 = 1007. Offsets are int values, so a span of 5472 bytes stays far from any
        // overflow of offset + length.
        return Cache[106] ?? Decode(106, 1007, 12);
    }

    public static String String107()
    {
        return Cache[107] ?? Decode(107, 1019, 9);
    }

    public static String String108()
    {
        return Cache[108] ?? Decode(108, 1028, 9);
    }

    public static String String109()
    {
        return Cache[109] ?? Decode(109, 1037, 10);
    }

    public static String String110()
    {
        return Cache[110] ?? Decode(110, 1047, 6);
    }

    public static String String111()
    {
        return Cache[111] ?? Decode(111, 1053, 11);
    }

    public static String String112()
    {
        return Cache[112] ?? Decode(112, 1064, 7);
    }

    public static String String113()
    {
        // 1064 + 7 = 1071; a 24-byte slice ending before 1095.
        return Cache[113] ?? Decode(113, 1071, 24);
    }

    public static String String114()
    {
        return Cache[114] ?? Decode(114, 1095, 8);
    }

    public static String String115()
    {
        // A single byte at 1103 (1095 + 8).
        return Cache[115] ?? Decode(115, 1103, 1);
    }

    public static String String116()
    {
        return Cache[116] ?? Decode(116, 1104, 21);
    }

    public static String String117()
    {
        return Cache[117] ?? Decode(117, 1125, 8);
    }

    public static String String118()
    {
        return Cache[118] ?? Decode(118, 1133, 20);
    }

    public static String String119()
    {
        return Cache[119] ?? Decode(119, 1153, 8);
    }

    public static String String120()
    {
        return Cache[120] ?? Decode(120, 1161, 23);
    }

    public static String String121()
    {
        return Cache[121] ?? Decode(121, 1184, 2);
    }

    public static String String122()
    {
        // 1184 + 2 = 1186; fifteen bytes, next offset 1201.
        return Cache[122] ?? Decode(122, 1186, 15);
    }

    public static String String123()
    {
        return Cache[123] ?? Decode(123, 1201, 9);
    }

    public static String String124()
    {
        return Cache[124] ?? Decode(124, 1210, 7);
    }

    public static String String125()
    {
        return Cache[125] ?? Decode(125, 1217, 10);
    }

    public static String String126()
    {
        return Cache[126] ?? Decode(126, 1227, 11);
    }

    public static String String127()
    {
        // 1227 + 11 = 1238; 22 bytes bring the offset to 1260.
        return Cache[127] ?? Decode(127, 1238, 22);
    }

    public static String String128()
    {
        return Cache[128] ?? Decode(128, 1260, 8);
    }

    public static String String129()
    {
        return Cache[129] ?? Decode(129, 1268, 9);
    }

    public static String String130()
    {
        return Cache[130] ?? Decode(130, 1277, 18);
    }

    public static String String131()
    {
        return Cache[131] ?? Decode(131, 1295, 17);
    }

    public static String String132()
    {
        return Cache[132] ?? Decode(132, 1312, 10);
    }

    public static String String133()
    {
        return Cache[133] ?? Decode(133, 1322, 12);
    }

    public static String String134()
    {
        return Cache[134] ?? Decode(134, 1334, 9);
    }

    public static String String135()
    {
        // 1334 + 9 = 1343; twenty bytes, so String136 starts at 1363.
        return Cache[135] ?? Decode(135, 1343, 20);
    }

    public static String String136()
    {
        return Cache[136] ?? Decode(136, 1363, 16);
    }

    public static String String137()
    {
        return Cache[137] ?? Decode(137, 1379, 10);
    }

    public static String String138()
    {
        return Cache[138] ?? Decode(138, 1389, 10);
    }

    /// <summary>
    /// From here on, the return type is written as the string keyword rather than String. Both name
    /// System.String, so callers see no difference.
    /// </summary>
    public static string String139()
    {
        return Cache[139] ?? Decode(139, 1399, 12);
    }

    public static string String140()
    {
        // 1399 + 12 = 1411. This 46-byte slice ends at byte 1456, with String141 at 1457.
        return Cache[140] ?? Decode(140, 1411, 46);
    }

    public static string String141()
    {
        return Cache[141] ?? Decode(141, 1457, 42);
    }

    public static string String142()
    {
        // 1457 + 42 = 1499; 44 bytes carry the offset to 1543.
        return Cache[142] ?? Decode(142, 1499, 44);
    }

    public static string String143()
    {
        return Cache[143] ?? Decode(143, 1543, 42);
    }

    public static string String144()
    {
        return Cache[144] ?? Decode(144, 1585, 14);
    }

    public static string String145()
    {
        return Cache[145] ?? Decode(145, 1599, 5);
    }

    public static string String146()
    {
        // 1599 + 5 = 1604; two bytes, then the one-byte String147 at 1606.
        return Cache[146] ?? Decode(146, 1604, 2);
    }

    public static string String147()
    {
        return Cache[147] ?? Decode(147, 1606, 1);
    }

    public static string String148()
    {
        return Cache[148] ?? Decode(148, 1607, 6);
    }

    public static string String149()
    {
        return Cache[149] ?? Decode(149, 1613, 5);
    }

    public static string String150()
    {
        return Cache[150] ?? Decode(150, 1618, 6);
    }

    public static string String151()
    {
        return Cache[151] ?? Decode(151, 1624, 20);
    }

    public static string String152()
    {
        return Cache[152] ?? Decode(152, 1644, 10);
    }

    public static string String153()
    {
        return Cache[153] ?? Decode(153, 1654, 5);
    }

    public static string String154()
    {
        return Cache[154] ?? Decode(154, 1659, 3);
    }

    public static string String155()
    {
        // 1659 + 3 = 1662; seven bytes end before 1669.
        return Cache[155] ?? Decode(155, 1662, 7);
    }

    public static string String156()
    {
        return Cache[156] ?? Decode(156, 1669, 17);
    }

    public static string String157()
    {
        return Cache[157] ?? Decode(157, 1686, 5);
    }

    public static string String158()
    {
        return Cache[158] ?? Decode(158, 1691, 3);
    }

    public static string String159()
    {
        return Cache[159] ?? Decode(159, 1694, 4);
    }

    public static string String160()
    {
        return Cache[160] ?? Decode(160, 1698, 6);
    }

    public static string String161()
    {
        return Cache[161] ?? Decode(161, 1704, 3);
    }

    public static string String162()
    {
        return Cache[162] ?? Decode(162, 1707, 3);
    }

    public static string String163()
    {
        return Cache[163] ?? Decode(163, 1710, 9);
    }

    public static string String164()
    {
        return Cache[164] ?? Decode(164, 1719, 2);
    }

    public static string String165()
    {
        // A single byte at 1721 (1719 + 2).
        return Cache[165] ?? Decode(165, 1721, 1);
    }

    public static string String166()
    {
        return Cache[166] ?? Decode(166, 1722, 4);
    }

    public static string String167()
    {
        return Cache[167] ?? Decode(167, 1726, 15);
    }

    public static string String168()
    {
        return Cache[168] ?? Decode(168, 1741, 8);
    }

    public static string String169()
    {
        return Cache[169] ?? Decode(169, 1749, 16);
    }

    public static string String170()
    {
        return Cache[170] ?? Decode(170, 1765, 25);
    }

    public static string String171()
    {
        return Cache[171] ?? Decode(171, 1790, 6);
    }

    public static string String172()
    {
        return Cache[172] ?? Decode(172, 1796, 16);
    }

    public static string String173()
    {
        return Cache[173] ?? Decode(173, 1812, 9);
    }

    public static string String174()
    {
        // 1812 + 9 = 1821; ten bytes, next offset 1831.
        return Cache[174] ?? Decode(174, 1821, 10);
    }

    public static string String175()
    {
        return Cache[175] ?? Decode(175, 1831, 11);
    }

    public static string String176()
    {
        return Cache[176] ?? Decode(176, 1842, 8);
    }

    public static string String177()
    {
        return Cache[177] ?? Decode(177, 1850, 13);
    }

    public static string String178()
    {
        return Cache[178] ?? Decode(178, 1863, 11);
    }

    public static string String179()
    {
        return Cache[179] ?? Decode(179, 1874, 10);
    }

    public static string String180()
    {
        return Cache[180] ?? Decode(180, 1884, 11);
    }

    public static string String181()
    {
        return Cache[181] ?? Decode(181, 1895, 6);
    }

    public static string String182()
    {
        return Cache[182] ?? Decode(182, 1901, 6);
    }

    public static string String183()
    {
        return Cache[183] ?? Decode(183, 1907, 6);
    }

    public static string String184()
    {
        return Cache[184] ?? Decode(184, 1913, 8);
    }

    public static string String185()
    {
        return Cache[185] ?? Decode(185, 1921, 7);
    }

    public static string String186()
    {
        // 1921 + 7 = 1928; 33 bytes run through 1960, so String187 starts at 1961.
        return Cache[186] ?? Decode(186, 1928, 33);
    }

    public static string String187()
    {
        return Cache[187] ?? Decode(187, 1961, 13);
    }

    public static string String188()
    {
        return Cache[188] ?? Decode(188, 1974, 26);
    }

    public static string String189()
    {
        return Cache[189] ?? Decode(189, 2000, 11);
    }

    public static string String190()
    {
        return Cache[190] ?? Decode(190, 2011, 26);
    }

    public static string String191()
    {
        return Cache[191] ?? Decode(191, 2037, 25);
    }

    public static string String192()
    {
        return Cache[192] ?? Decode(192, 2062, 9);
    }

    public static string String193()
    {
        // 2062 + 9 = 2071; a 47-byte slice ending before 2118.
        return Cache[193] ?? Decode(193, 2071, 47);
    }

    public static string String194()
    {
        return Cache[194] ?? Decode(194, 2118, 20);
    }

    public static string String195()
    {
        return Cache[195] ?? Decode(195, 2138, 13);
    }

    public static string String196()
    {
        return Cache[196] ?? Decode(196, 2151, 19);
    }

    public static string String197()
    {
        return Cache[197] ?? Decode(197, 2170, 27);
    }

    public static string String198()
    {
        return Cache[198] ?? Decode(198, 2197, 14);
    }

    public static string String199()
    {
        // 2197 + 14 = 2211; two bytes, then String200 at 2213.
        return Cache[199] ?? Decode(199, 2211, 2);
    }

    public static string String200()
    {
        return Cache[200] ?? Decode(200, 2213, 25);
    }

    public static string String201()
    {
        return Cache[201] ?? Decode(201, 2238, 32);
    }

    public static string String202()
    {
        return Cache[202] ?? Decode(202, 2270, 24);
    }

    public static string String203()
    {
        return Cache[203] ?? Decode(203, 2294, 20);
    }

    public static string String204()
    {
        return Cache[204] ?? Decode(204, 2314, 19);
    }

    public static string String205()
    {
        return Cache[205] ?? Decode(205, 2333, 17);
    }

    public static string String206()
    {
        return Cache[206] ?? Decode(206, 2350, 32);
    }

    public static string String207()
    {
        return Cache[207] ?? Decode(207, 2382, 31);
    }

    public static string String208()
    {
        return Cache[208] ?? Decode(208, 2413, 24);
    }

    public static string String209()
    {
        return Cache[209] ?? Decode(209, 2437, 32);
    }

    public static string String210()
    {
        // 2437 + 32 = 2469; 37 bytes carry the offset to 2506.
        return Cache[210] ?? Decode(210, 2469, 37);
    }

    public static string String211()
    {
        return Cache[211] ?? Decode(211, 2506, 25);
    }

    public static string String212()
    {
        return Cache[212] ?? Decode(212, 2531, 15);
    }

    public static string String213()
    {
        return Cache[213] ?? Decode(213, 2546, 24);
    }

    public static string String214()
    {
        return Cache[214] ?? Decode(214, 2570, 31);
    }

    public static string String215()
    {
        return Cache[215] ?? Decode(215, 2601, 29);
    }

    public static string String216()
    {
        return Cache[216] ?? Decode(216, 2630, 28);
    }

    public static string String217()
    {
        return Cache[217] ?? Decode(217, 2658, 7);
    }

    public static string String218()
    {
        return Cache[218] ?? Decode(218, 2665, 27);
    }

    public static string String219()
    {
        // 2665 + 27 = 2692; 45 bytes end before 2737.
        return Cache[219] ?? Decode(219, 2692, 45);
    }

    public static string String220()
    {
        return Cache[220] ?? Decode(220, 2737, 32);
    }

    public static string String221()
    {
        return Cache[221] ?? Decode(221, 2769, 22);
    }

    public static string String222()
    {
        return Cache[222] ?? Decode(222, 2791, 34);
    }

    public static string String223()
    {
        return Cache[223] ?? Decode(223, 2825, 34);
    }

    public static string String224()
    {
        return Cache[224] ?? Decode(224, 2859, 25);
    }

    public static string String225()
    {
        return Cache[225] ?? Decode(225, 2884, 39);
    }

    public static string String226()
    {
        return Cache[226] ?? Decode(226, 2923, 32);
    }

    public static string String227()
    {
        return Cache[227] ?? Decode(227, 2955, 19);
    }

    public static string String228()
    {
        return Cache[228] ?? Decode(228, 2974, 15);
    }

    public static string String229()
    {
        return Cache[229] ?? Decode(229, 2989, 21);
    }

    public static string String230()
    {
        // 2989 + 21 = 3010; twenty bytes, next offset 3030.
        return Cache[230] ?? Decode(230, 3010, 20);
    }

    public static string String231()
    {
        return Cache[231] ?? Decode(231, 3030, 29);
    }

    public static string String232()
    {
        return Cache[232] ?? Decode(232, 3059, 17);
    }

    public static string String233()
    {
        return Cache[233] ?? Decode(233, 3076, 17);
    }

    public static string String234()
    {
        return Cache[234] ?? Decode(234, 3093, 32);
    }

    public static string String235()
    {
        return Cache[235] ?? Decode(235, 3125, 23);
    }

    public static string String236()
    {
        return Cache[236] ?? Decode(236, 3148, 29);
    }

    public static string String237()
    {
        return Cache[237] ?? Decode(237, 3177, 14);
    }

    public static string String238()
    {
        return Cache[238] ?? Decode(238, 3191, 22);
    }

    public static string String239()
    {
        return Cache[239] ?? Decode(239, 3213, 25);
    }

    public static string String240()
    {
        return Cache[240] ?? Decode(240, 3238, 24);
    }

    public static string String241()
    {
        return Cache[241] ?? Decode(241, 3262, 23);
    }

    public static string String242()
    {
        return Cache[242] ?? Decode(242, 3285, 29);
    }

    public static string String243()
    {
        return Cache[243] ?? Decode(243, 3314, 38);
    }

    public static string String244()
    {
        return Cache[244] ?? Decode(244, 3352, 32);
    }

    public static string String245()
    {
        return Cache[245] ?? Decode(245, 3384, 21);
    }

    public static string String246()
    {
        return Cache[246] ?? Decode(246, 3405, 24);
    }

    public static string String247()
    {
        // 3405 + 24 = 3429; a 41-byte slice ending before 3470.
        return Cache[247] ?? Decode(247, 3429, 41);
    }

    public static string String248()
    {
        return Cache[248] ?? Decode(248, 3470, 20);
    }

    public static string String249()
    {
        return Cache[249] ?? Decode(249, 3490, 20);
    }

    public static string String250()
    {
        return Cache[250] ?? Decode(250, 3510, 20);
    }

    public static string String251()
    {
        return Cache[251] ?? Decode(251, 3530, 29);
    }

    public static string String252()
    {
        return Cache[252] ?? Decode(252, 3559, 20);
    }

    public static string String253()
    {
        return Cache[253] ?? Decode(253, 3579, 27);
    }

    public static string String254()
    {
        return Cache[254] ?? Decode(254, 3606, 30);
    }

    public static string String255()
    {
        return Cache[255] ?? Decode(255, 3636, 35);
    }

    public static string String256()
    {
        return Cache[256] ?? Decode(256, 3671, 33);
    }

    public static string String257()
    {
        return Cache[257] ?? Decode(257, 3704, 29);
    }

    public static string String258()
    {
        return Cache[258] ?? Decode(258, 3733, 22);
    }

    public static string String259()
    {
        // 3733 + 22 = 3755. At 52 bytes this is longer than any other slice here, and String260
        // starts at 3807.
        return Cache[259] ?? Decode(259, 3755, 52);
    }

    public static string String260()
    {
        return Cache[260] ?? Decode(260, 3807, 30);
    }

    public static string String261()
    {
        return Cache[261] ?? Decode(261, 3837, 25);
    }

    public static string String262()
    {
        return Cache[262] ?? Decode(262, 3862, 20);
    }

    public static string String263()
    {
        return Cache[263] ?? Decode(263, 3882, 38);
    }

    public static string String264()
    {
        return Cache[264] ?? Decode(264, 3920, 23);
    }

    public static string String265()
    {
        return Cache[265] ?? Decode(265, 3943, 15);
    }

    public static string String266()
    {
        return Cache[266] ?? Decode(266, 3958, 19);
    }

    public static string String267()
    {
        return Cache[267] ?? Decode(267, 3977, 15);
    }

    public static string String268()
    {
        // 3977 + 15 = 3992; eight bytes bring the offset to exactly 4000.
        return Cache[268] ?? Decode(268, 3992, 8);
    }

    public static string String269()
    {
        return Cache[269] ?? Decode(269, 4000, 16);
    }

    public static string String270()
    {
        return Cache[270] ?? Decode(270, 4016, 10);
    }

    public static string String271()
    {
        return Cache[271] ?? Decode(271, 4026, 20);
    }

    public static string String272()
    {
        return Cache[272] ?? Decode(272, 4046, 19);
    }

    public static string String273()
    {
        return Cache[273] ?? Decode(273, 4065, 20);
    }

    public static string String274()
    {
        return Cache[274] ?? Decode(274, 4085, 13);
    }

    public static string String275()
    {
        // 4085 + 13 = 4098; 22 bytes end before 4120.
        return Cache[275] ?? Decode(275, 4098, 22);
    }

    public static string String276()
    {
        return Cache[276] ?? Decode(276, 4120, 18);
    }

    public static string String277()
    {
        return Cache[277] ?? Decode(277, 4138, 19);
    }

    public static string String278()
    {
        return Cache[278] ?? Decode(278, 4157, 20);
    }

    public static string String279()
    {
        return Cache[279] ?? Decode(279, 4177, 21);
    }

    public static string String280()
    {
        return Cache[280] ?? Decode(280, 4198, 18);
    }

    public static string String281()
    {
        return Cache[281] ?? Decode(281, 4216, 7);
    }

    public static string String282()
    {
        return Cache[282] ?? Decode(282, 4223, 15);
    }

    public static string String283()
    {
        return Cache[283] ?? Decode(283, 4238, 20);
    }

    public static string String284()
    {
        return Cache[284] ?? Decode(284, 4258, 10);
    }

    public static string String285()
    {
        return Cache[285] ?? Decode(285, 4268, 17);
    }

    public static string String286()
    {
        return Cache[286] ?? Decode(286, 4285, 15);
    }

    public static string String287()
    {
        return Cache[287] ?? Decode(287, 4300, 23);
    }

    public static string String288()
    {
        // 4300 + 23 = 4323; 25 bytes, next offset 4348.
        return Cache[288] ?? Decode(288, 4323, 25);
    }

    public static string String289()
    {
        return Cache[289] ?? Decode(289, 4348, 23);
    }

    public static string String290()
    {
        return Cache[290] ?? Decode(290, 4371, 25);
    }

    public static string String291()
    {
        return Cache[291] ?? Decode(291, 4396, 13);
    }

    public static string String292()
    {
        return Cache[292] ?? Decode(292, 4409, 16);
    }

    public static string String293()
    {
        return Cache[293] ?? Decode(293, 4425, 12);
    }

    public static string String294()
    {
        return Cache[294] ?? Decode(294, 4437, 20);
    }

    public static string String295()
    {
        return Cache[295] ?? Decode(295, 4457, 20);
    }

    public static string String296()
    {
        return Cache[296] ?? Decode(296, 4477, 14);
    }

    public static string String297()
    {
        return Cache[297] ?? Decode(297, 4491, 17);
    }

    public static string String298()
    {
        return Cache[298] ?? Decode(298, 4508, 23);
    }

    public static string String299()
    {
        return Cache[299] ?? Decode(299, 4531, 19);
    }

    public static string String300()
    {
        return Cache[300] ?? Decode(300, 4550, 24);
    }

    public static string String301()
    {
        return Cache[301] ?? Decode(301, 4574, 21);
    }

    public static string String302()
    {
        return Cache[302] ?? Decode(302, 4595, 23);
    }

    public static string String303()
    {
        return Cache[303] ?? Decode(303, 4618, 22);
    }

    public static string String304()
    {
        return Cache[304] ?? Decode(304, 4640, 19);
    }

    public static string String305()
    {
        // 4640 + 19 = 4659; three bytes, then String306 at 4662.
        return Cache[305] ?? Decode(305, 4659, 3);
    }

    public static string String306()
    {
        return Cache[306] ?? Decode(306, 4662, 11);
    }

    public static string String307()
    {
        return Cache[307] ?? Decode(307, 4673, 8);
    }

    public static string String308()
    {
        return Cache[308] ?? Decode(308, 4681, 7);
    }

    public static string String309()
    {
        return Cache[309] ?? Decode(309, 4688, 8);
    }

    public static string String310()
    {
        return Cache[310] ?? Decode(310, 4696, 5);
    }

    public static string String311()
    {
        return Cache[311] ?? Decode(311, 4701, 12);
    }

    public static string String312()
    {
        return Cache[312] ?? Decode(312, 4713, 11);
    }

    public static string String313()
    {
        return Cache[313] ?? Decode(313, 4724, 11);
    }

    public static string String314()
    {
        return Cache[314] ?? Decode(314, 4735, 20);
    }

    public static string String315()
    {
        return Cache[315] ?? Decode(315, 4755, 13);
    }

    public static string String316()
    {
        // 4755 + 13 = 4768; eight bytes end before 4776.
        return Cache[316] ?? Decode(316, 4768, 8);
    }

    public static string String317()
    {
        return Cache[317] ?? Decode(317, 4776, 9);
    }

    public static string String318()
    {
        return Cache[318] ?? Decode(318, 4785, 15);
    }

    public static string String319()
    {
        return Cache[319] ?? Decode(319, 4800, 20);
    }

    public static string String320()
    {
        return Cache[320] ?? Decode(320, 4820, 21);
    }

    public static string String321()
    {
        return Cache[321] ?? Decode(321, 4841, 22);
    }

    public static string String322()
    {
        return Cache[322] ?? Decode(322, 4863, 26);
    }

    public static string String323()
    {
        return Cache[323] ?? Decode(323, 4889, 20);
    }

    public static string String324()
    {
        return Cache[324] ?? Decode(324, 4909, 23);
    }

    public static string String325()
    {
        return Cache[325] ?? Decode(325, 4932, 19);
    }

    public static string String326()
    {
        return Cache[326] ?? Decode(326, 4951, 15);
    }

    public static string String327()
    {
        return Cache[327] ?? Decode(327, 4966, 17);
    }

    public static string String328()
    {
        return Cache[328] ?? Decode(328, 4983, 11);
    }

    public static string String329()
    {
        return Cache[329] ?? Decode(329, 4994, 19);
    }

    public static string String330()
    {
        // 4994 + 19 = 5013; eight bytes, next offset 5021.
        return Cache[330] ?? Decode(330, 5013, 8);
    }

    public static string String331()
    {
        return Cache[331] ?? Decode(331, 5021, 19);
    }

    public static string String332()
    {
        return Cache[332] ?? Decode(332, 5040, 16);
    }

    public static string String333()
    {
        return Cache[333] ?? Decode(333, 5056, 20);
    }

    public static string String334()
    {
        return Cache[334] ?? Decode(334, 5076, 19);
    }

    public static string String335()
    {
        return Cache[335] ?? Decode(335, 5095, 6);
    }

    public static string String336()
    {
        return Cache[336] ?? Decode(336, 5101, 14);
    }

    public static string String337()
    {
        return Cache[337] ?? Decode(337, 5115, 15);
    }

    public static string String338()
    {
        return Cache[338] ?? Decode(338, 5130, 12);
    }

    public static string String339()
    {
        return Cache[339] ?? Decode(339, 5142, 15);
    }

    public static string String340()
    {
        return Cache[340] ?? Decode(340, 5157, 10);
    }

    public static string String341()
    {
        return Cache[341] ?? Decode(341, 5167, 15);
    }

    public static string String342()
    {
        // 5167 + 15 = 5182; sixteen bytes bring the offset to 5198.
        return Cache[342] ?? Decode(342, 5182, 16);
    }

    public static string String343()
    {
        return Cache[343] ?? Decode(343, 5198, 11);
    }

    public static string String344()
    {
        return Cache[344] ?? Decode(344, 5209, 12);
    }

    public static string String345()
    {
        return Cache[345] ?? Decode(345, 5221, 10);
    }

    public static string String346()
    {
        return Cache[346] ?? Decode(346, 5231, 14);
    }

    public static string String347()
    {
        return Cache[347] ?? Decode(347, 5245, 21);
    }

    public static string String348()
    {
        return Cache[348] ?? Decode(348, 5266, 10);
    }

    public static string String349()
    {
        return Cache[349] ?? Decode(349, 5276, 10);
    }

    public static string String350()
    {
        // 5276 + 10 = 5286; five bytes, then String351 at 5291.
        return Cache[350] ?? Decode(350, 5286, 5);
    }

    public static string String351()
    {
        return Cache[351] ?? Decode(351, 5291, 16);
    }

    public static string String352()
    {
        return Cache[352] ?? Decode(352, 5307, 17);
    }

    public static string String353()
    {
        return Cache[353] ?? Decode(353, 5324, 17);
    }

    public static string String354()
    {
        return Cache[354] ?? Decode(354, 5341, 14);
    }

    public static string String355()
    {
        return Cache[355] ?? Decode(355, 5355, 8);
    }

    public static string String356()
    {
        // 5355 + 8 = 5363; seven bytes end before 5370.
        return Cache[356] ?? Decode(356, 5363, 7);
    }

    public static string String357()
    {
        return Cache[357] ?? Decode(357, 5370, 17);
    }

    public static string String358()
    {
        return Cache[358] ?? Decode(358, 5387, 10);
    }

    public static string String359()
    {
        return Cache[359] ?? Decode(359, 5397, 19);
    }

    public static string String360()
    {
        return Cache[360] ?? Decode(360, 5416, 17);
    }

    public static string String361()
    {
        return Cache[361] ?? Decode(361, 5433, 13);
    }

    public static string String362()
    {
        return Cache[362] ?? Decode(362, 5446, 17);
    }

    public static string String363()
    {
        // This is the final entry. 5463 + 9 = 5472 is the smallest Bytes length that lets every
        // accessor succeed, and 363 is the highest Cache index any accessor reads or writes.
        return Cache[363] ?? Decode(363, 5463, 9);
    }
}
