/*
 * Lazily turns slices of one shared UTF-8 byte buffer into strings and caches them. Each public
 * accessor owns one slot of the ahr cache and one fixed byte range of ahq. On the first call the
 * slot is null, so the accessor passes its index, offset and byte count to Decode, which decodes
 * that range, stores the string in the slot and returns it; later calls return the stored string.
 * The ranges run back to back from byte 0 to byte 9396 with no gaps or overlaps, and the slot
 * indices run 0 through 352 in declaration order. So ahq must hold at least 9397 bytes, ahr at
 * least 353 entries, and both arrays must be assigned before the first accessor runs.
 */
namespace a;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
internal partial class bm
{
    /// <summary>
    /// Source buffer for every accessor, read only through Decode and never written here. Its
    /// length must reach 9397, the end of the last range used by avi, or the final decodes throw
    /// ArgumentOutOfRangeException from GetString. Changing a byte after its slot is cached has no
    /// effect on later results, because accessors check ahr before they touch ahq.
    /// </summary>
    internal static byte[] ahq;

    /// <summary>
    /// Cache of decoded strings with one slot per accessor, indexed 0 to 352. A null slot means the
    /// range has not been decoded yet, and a filled slot short-circuits the ?? in its accessor. If
    /// the array is shorter than 353, the accessors past its end throw IndexOutOfRangeException on
    /// the read, before Decode runs. Setting a slot back to null makes the next call decode its
    /// bytes again.
    /// </summary>
    internal static string[] ahr;

    /// <summary>
    /// Decodes length bytes of ahq starting at offset, then stores the result in ahr[index] so that
    /// the calling accessor's ?? finds it next time. Offset and length count bytes, not characters,
    /// so a range holding multi-byte sequences yields fewer characters than its length. Byte runs
    /// that are not valid UTF-8 come back as replacement characters rather than throwing. No lock
    /// guards the write, so two threads decoding the same slot at once each build an equal string,
    /// and the later assignment stays.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
        // GetString checks the range against ahq.Length first. An offset plus length past the end
        // throws before anything is assigned, so the slot stays null and the next call tries
        // again.
        string value = System.Text.Encoding.UTF8.GetString(ahq, offset, length);
        // Storing before returning is what limits decoding to once per slot. Without this
        // assignment every accessor call would decode its range again and allocate a new string.
        ahr[index] = value;
        return value;
    }

    public static string aht()
    {
        // First range, bytes 0 to 14, in slot 0. Every accessor reads its slot and calls Decode
        // only when that slot is null. On the first call ahr[0] is null, so Decode(0, 0, 15) fills
        // it; the second call returns ahr[0] directly.
        return ahr[0] ?? Decode(0, 0, 15);
    }

    public static string ahu()
    {
        // Offset 15 equals the previous offset 0 plus length 15. Every later accessor keeps the
        // rule offset = previous offset + previous length, so resizing one range means shifting
        // the offsets of all ranges after it.
        return ahr[1] ?? Decode(1, 15, 26);
    }

    public static string ahv()
    {
        // 41 = 15 + 26, so this range covers bytes 41 to 53.
        return ahr[2] ?? Decode(2, 41, 13);
    }

    public static string ahw()
    {
        // Zero-length range at offset 54 that consumes no bytes, which is why ahx also starts at
        // 54. Slot 3 is still filled on the first call, because Decode assigns whatever GetString
        // returns and GetString does not return null.
        return ahr[3] ?? Decode(3, 54, 0);
    }

    public static string ahx()
    {
        // Starts at 54 + 0, covering bytes 54 to 56.
        return ahr[4] ?? Decode(4, 54, 3);
    }

    public static string ahy()
    {
        // A single byte, byte 57; the next range starts at 58.
        return ahr[5] ?? Decode(5, 57, 1);
    }

    public static string ahz()
    {
        return ahr[6] ?? Decode(6, 58, 4);
    }

    public static string aia()
    {
        return ahr[7] ?? Decode(7, 62, 12);
    }

    public static string aib()
    {
        return ahr[8] ?? Decode(8, 74, 16);
    }

    public static string aic()
    {
        // Slot 9 covers bytes 90 to 113, 24 bytes. Slot numbers and method order advance together,
        // one per accessor.
        return ahr[9] ?? Decode(9, 90, 24);
    }

    public static string aid()
    {
        return ahr[10] ?? Decode(10, 114, 25);
    }

    public static string aie()
    {
        return ahr[11] ?? Decode(11, 139, 24);
    }

    public static string aif()
    {
        return ahr[12] ?? Decode(12, 163, 17);
    }

    public static string aig()
    {
        return ahr[13] ?? Decode(13, 180, 11);
    }

    public static string aih()
    {
        return ahr[14] ?? Decode(14, 191, 15);
    }

    public static string aii()
    {
        return ahr[15] ?? Decode(15, 206, 17);
    }

    public static string aij()
    {
        return ahr[16] ?? Decode(16, 223, 17);
    }

    public static string aik()
    {
        return ahr[17] ?? Decode(17, 240, 14);
    }

    public static string ail()
    {
        return ahr[18] ?? Decode(18, 254, 9);
    }

    public static string aim()
    {
        return ahr[19] ?? Decode(19, 263, 22);
    }

    public static string ain()
    {
        // Three bytes, 285 to 287; aio then takes just two, 288 and 289.
        return ahr[20] ?? Decode(20, 285, 3);
    }

    public static string aio()
    {
        return ahr[21] ?? Decode(21, 288, 2);
    }

    public static string aip()
    {
        return ahr[22] ?? Decode(22, 290, 15);
    }

    public static string aiq()
    {
        return ahr[23] ?? Decode(23, 305, 25);
    }

    public static string air()
    {
        return ahr[24] ?? Decode(24, 330, 25);
    }

    public static string ais()
    {
        return ahr[25] ?? Decode(25, 355, 19);
    }

    public static string ait()
    {
        // 38 bytes from 374. After the first call a caller gets the same string reference every
        // time, because the slot holds that reference and the accessor returns it unchanged.
        return ahr[26] ?? Decode(26, 374, 38);
    }

    public static string aiu()
    {
        return ahr[27] ?? Decode(27, 412, 36);
    }

    public static string aiv()
    {
        return ahr[28] ?? Decode(28, 448, 20);
    }

    public static string aiw()
    {
        return ahr[29] ?? Decode(29, 468, 24);
    }

    public static string aix()
    {
        return ahr[30] ?? Decode(30, 492, 34);
    }

    public static string aiy()
    {
        return ahr[31] ?? Decode(31, 526, 32);
    }

    public static string aiz()
    {
        return ahr[32] ?? Decode(32, 558, 31);
    }

    public static string aja()
    {
        return ahr[33] ?? Decode(33, 589, 33);
    }

    public static string ajb()
    {
        return ahr[34] ?? Decode(34, 622, 30);
    }

    public static string ajc()
    {
        return ahr[35] ?? Decode(35, 652, 41);
    }

    public static string ajd()
    {
        return ahr[36] ?? Decode(36, 693, 36);
    }

    public static string aje()
    {
        return ahr[37] ?? Decode(37, 729, 19);
    }

    public static string ajf()
    {
        return ahr[38] ?? Decode(38, 748, 36);
    }

    public static string ajg()
    {
        return ahr[39] ?? Decode(39, 784, 23);
    }

    public static string ajh()
    {
        return ahr[40] ?? Decode(40, 807, 24);
    }

    public static string aji()
    {
        return ahr[41] ?? Decode(41, 831, 40);
    }

    public static string ajj()
    {
        return ahr[42] ?? Decode(42, 871, 35);
    }

    public static string ajk()
    {
        return ahr[43] ?? Decode(43, 906, 22);
    }

    public static string ajl()
    {
        return ahr[44] ?? Decode(44, 928, 36);
    }

    public static string ajm()
    {
        return ahr[45] ?? Decode(45, 964, 25);
    }

    public static string ajn()
    {
        return ahr[46] ?? Decode(46, 989, 28);
    }

    public static string ajo()
    {
        return ahr[47] ?? Decode(47, 1017, 24);
    }

    public static string ajp()
    {
        return ahr[48] ?? Decode(48, 1041, 34);
    }

    public static string ajq()
    {
        // 60 bytes from 1075, ending at 1134, so ajr starts at 1135.
        return ahr[49] ?? Decode(49, 1075, 60);
    }

    public static string ajr()
    {
        return ahr[50] ?? Decode(50, 1135, 26);
    }

    public static string ajs()
    {
        return ahr[51] ?? Decode(51, 1161, 40);
    }

    public static string ajt()
    {
        return ahr[52] ?? Decode(52, 1201, 39);
    }

    public static string aju()
    {
        return ahr[53] ?? Decode(53, 1240, 43);
    }

    public static string ajv()
    {
        return ahr[54] ?? Decode(54, 1283, 22);
    }

    public static string ajw()
    {
        return ahr[55] ?? Decode(55, 1305, 36);
    }

    public static string ajx()
    {
        return ahr[56] ?? Decode(56, 1341, 35);
    }

    public static string ajy()
    {
        return ahr[57] ?? Decode(57, 1376, 36);
    }

    public static string ajz()
    {
        return ahr[58] ?? Decode(58, 1412, 25);
    }

    public static string aka()
    {
        return ahr[59] ?? Decode(59, 1437, 39);
    }

    public static string akb()
    {
        return ahr[60] ?? Decode(60, 1476, 38);
    }

    public static string akc()
    {
        return ahr[61] ?? Decode(61, 1514, 26);
    }

    public static string akd()
    {
        return ahr[62] ?? Decode(62, 1540, 40);
    }

    public static string ake()
    {
        return ahr[63] ?? Decode(63, 1580, 39);
    }

    public static string akf()
    {
        return ahr[64] ?? Decode(64, 1619, 43);
    }

    public static string akg()
    {
        return ahr[65] ?? Decode(65, 1662, 46);
    }

    public static string akh()
    {
        return ahr[66] ?? Decode(66, 1708, 51);
    }

    public static string aki()
    {
        // Six bytes, 1759 to 1764, after 51 bytes used by akh from 1708.
        return ahr[67] ?? Decode(67, 1759, 6);
    }

    public static string akj()
    {
        // Two bytes, 1765 and 1766. Because the length counts bytes, the result holds at most two
        // characters, and fewer if the two bytes form one multi-byte sequence.
        return ahr[68] ?? Decode(68, 1765, 2);
    }

    public static string akk()
    {
        return ahr[69] ?? Decode(69, 1767, 7);
    }

    public static string akl()
    {
        return ahr[70] ?? Decode(70, 1774, 15);
    }

    public static string akm()
    {
        return ahr[71] ?? Decode(71, 1789, 13);
    }

    public static string akn()
    {
        return ahr[72] ?? Decode(72, 1802, 10);
    }

    public static string ako()
    {
        return ahr[73] ?? Decode(73, 1812, 10);
    }

    public static string akp()
    {
        return ahr[74] ?? Decode(74, 1822, 35);
    }

    public static string akq()
    {
        return ahr[75] ?? Decode(75, 1857, 8);
    }

    public static string akr()
    {
        return ahr[76] ?? Decode(76, 1865, 9);
    }

    public static string aks()
    {
        return ahr[77] ?? Decode(77, 1874, 15);
    }

    public static string akt()
    {
        return ahr[78] ?? Decode(78, 1889, 13);
    }

    public static string aku()
    {
        return ahr[79] ?? Decode(79, 1902, 15);
    }

    public static string akv()
    {
        return ahr[80] ?? Decode(80, 1917, 15);
    }

    public static string akw()
    {
        return ahr[81] ?? Decode(81, 1932, 5);
    }

    public static string akx()
    {
        // 35 bytes from 1937, ending at 1971; the 8-byte range of aky begins at 1972.
        return ahr[82] ?? Decode(82, 1937, 35);
    }

    public static string aky()
    {
        return ahr[83] ?? Decode(83, 1972, 8);
    }

    public static string akz()
    {
        return ahr[84] ?? Decode(84, 1980, 10);
    }

    public static string ala()
    {
        return ahr[85] ?? Decode(85, 1990, 11);
    }

    public static string alb()
    {
        return ahr[86] ?? Decode(86, 2001, 11);
    }

    public static string alc()
    {
        return ahr[87] ?? Decode(87, 2012, 10);
    }

    public static string ald()
    {
        return ahr[88] ?? Decode(88, 2022, 8);
    }

    public static string ale()
    {
        return ahr[89] ?? Decode(89, 2030, 7);
    }

    public static string alf()
    {
        return ahr[90] ?? Decode(90, 2037, 9);
    }

    public static string alg()
    {
        return ahr[91] ?? Decode(91, 2046, 9);
    }

    public static string alh()
    {
        return ahr[92] ?? Decode(92, 2055, 11);
    }

    public static string ali()
    {
        return ahr[93] ?? Decode(93, 2066, 32);
    }

    public static string alj()
    {
        return ahr[94] ?? Decode(94, 2098, 13);
    }

    public static string alk()
    {
        return ahr[95] ?? Decode(95, 2111, 16);
    }

    public static string all()
    {
        return ahr[96] ?? Decode(96, 2127, 14);
    }

    public static string alm()
    {
        return ahr[97] ?? Decode(97, 2141, 14);
    }

    public static string aln()
    {
        return ahr[98] ?? Decode(98, 2155, 11);
    }

    public static string alo()
    {
        return ahr[99] ?? Decode(99, 2166, 13);
    }

    public static string alp()
    {
        return ahr[100] ?? Decode(100, 2179, 14);
    }

    public static string alq()
    {
        return ahr[101] ?? Decode(101, 2193, 15);
    }

    public static string alr()
    {
        return ahr[102] ?? Decode(102, 2208, 5);
    }

    public static string als()
    {
        return ahr[103] ?? Decode(103, 2213, 8);
    }

    public static string alt()
    {
        return ahr[104] ?? Decode(104, 2221, 5);
    }

    public static string alu()
    {
        return ahr[105] ?? Decode(105, 2226, 4);
    }

    public static string alv()
    {
        return ahr[106] ?? Decode(106, 2230, 12);
    }

    public static string alw()
    {
        return ahr[107] ?? Decode(107, 2242, 6);
    }

    public static string alx()
    {
        return ahr[108] ?? Decode(108, 2248, 7);
    }

    public static string aly()
    {
        return ahr[109] ?? Decode(109, 2255, 4);
    }

    public static string alz()
    {
        return ahr[110] ?? Decode(110, 2259, 12);
    }

    public static string ama()
    {
        return ahr[111] ?? Decode(111, 2271, 12);
    }

    public static string amb()
    {
        return ahr[112] ?? Decode(112, 2283, 15);
    }

    public static string amc()
    {
        return ahr[113] ?? Decode(113, 2298, 17);
    }

    public static string amd()
    {
        return ahr[114] ?? Decode(114, 2315, 9);
    }

    public static string ame()
    {
        return ahr[115] ?? Decode(115, 2324, 12);
    }

    public static string amf()
    {
        // 34 bytes, 2336 to 2369, with amg starting at 2370.
        return ahr[116] ?? Decode(116, 2336, 34);
    }

    public static string amg()
    {
        return ahr[117] ?? Decode(117, 2370, 13);
    }

    public static string amh()
    {
        return ahr[118] ?? Decode(118, 2383, 7);
    }

    public static string ami()
    {
        return ahr[119] ?? Decode(119, 2390, 11);
    }

    public static string amj()
    {
        return ahr[120] ?? Decode(120, 2401, 12);
    }

    public static string amk()
    {
        return ahr[121] ?? Decode(121, 2413, 13);
    }

    public static string aml()
    {
        return ahr[122] ?? Decode(122, 2426, 17);
    }

    public static string amm()
    {
        return ahr[123] ?? Decode(123, 2443, 20);
    }

    public static string amn()
    {
        return ahr[124] ?? Decode(124, 2463, 17);
    }

    public static string amo()
    {
        return ahr[125] ?? Decode(125, 2480, 20);
    }

    public static string amp()
    {
        return ahr[126] ?? Decode(126, 2500, 12);
    }

    public static string amq()
    {
        return ahr[127] ?? Decode(127, 2512, 17);
    }

    public static string amr()
    {
        return ahr[128] ?? Decode(128, 2529, 18);
    }

    public static string ams()
    {
        return ahr[129] ?? Decode(129, 2547, 13);
    }

    public static string amt()
    {
        return ahr[130] ?? Decode(130, 2560, 16);
    }

    public static string amu()
    {
        return ahr[131] ?? Decode(131, 2576, 15);
    }

    public static string amv()
    {
        return ahr[132] ?? Decode(132, 2591, 32);
    }

    public static string amw()
    {
        return ahr[133] ?? Decode(133, 2623, 12);
    }

    public static string amx()
    {
        return ahr[134] ?? Decode(134, 2635, 26);
    }

    public static string amy()
    {
        return ahr[135] ?? Decode(135, 2661, 30);
    }

    public static string amz()
    {
        return ahr[136] ?? Decode(136, 2691, 31);
    }

    public static string ana()
    {
        return ahr[137] ?? Decode(137, 2722, 29);
    }

    public static string anb()
    {
        return ahr[138] ?? Decode(138, 2751, 16);
    }

    public static string anc()
    {
        return ahr[139] ?? Decode(139, 2767, 31);
    }

    /// <summary>
    /// Slot 140 follows slot 139 used by anc. The slot numbers have no gap here even though the
    /// method names skip a step, so the indices follow declaration order rather than the names.
    /// </summary>
    public static string ane()
    {
        return ahr[140] ?? Decode(140, 2798, 24);
    }

    public static string anf()
    {
        return ahr[141] ?? Decode(141, 2822, 19);
    }

    public static string ang()
    {
        return ahr[142] ?? Decode(142, 2841, 24);
    }

    public static string anh()
    {
        return ahr[143] ?? Decode(143, 2865, 32);
    }

    public static string ani()
    {
        return ahr[144] ?? Decode(144, 2897, 17);
    }

    public static string anj()
    {
        return ahr[145] ?? Decode(145, 2914, 35);
    }

    public static string ank()
    {
        return ahr[146] ?? Decode(146, 2949, 23);
    }

    public static string anl()
    {
        return ahr[147] ?? Decode(147, 2972, 55);
    }

    public static string anm()
    {
        return ahr[148] ?? Decode(148, 3027, 16);
    }

    public static string ann()
    {
        return ahr[149] ?? Decode(149, 3043, 48);
    }

    public static string ano()
    {
        return ahr[150] ?? Decode(150, 3091, 48);
    }

    public static string anp()
    {
        // The longest range in the table, 80 bytes, 3139 to 3218.
        return ahr[151] ?? Decode(151, 3139, 80);
    }

    public static string anq()
    {
        return ahr[152] ?? Decode(152, 3219, 43);
    }

    public static string anr()
    {
        return ahr[153] ?? Decode(153, 3262, 75);
    }

    public static string ans()
    {
        return ahr[154] ?? Decode(154, 3337, 19);
    }

    public static string ant()
    {
        return ahr[155] ?? Decode(155, 3356, 51);
    }

    public static string anu()
    {
        return ahr[156] ?? Decode(156, 3407, 24);
    }

    public static string anv()
    {
        return ahr[157] ?? Decode(157, 3431, 56);
    }

    public static string anw()
    {
        return ahr[158] ?? Decode(158, 3487, 47);
    }

    public static string anx()
    {
        // 79 bytes from 3534, ending at 3612; any starts at 3613.
        return ahr[159] ?? Decode(159, 3534, 79);
    }

    public static string any()
    {
        return ahr[160] ?? Decode(160, 3613, 30);
    }

    public static string anz()
    {
        return ahr[161] ?? Decode(161, 3643, 23);
    }

    public static string aoa()
    {
        return ahr[162] ?? Decode(162, 3666, 55);
    }

    public static string aob()
    {
        return ahr[163] ?? Decode(163, 3721, 28);
    }

    public static string aoc()
    {
        return ahr[164] ?? Decode(164, 3749, 60);
    }

    public static string aod()
    {
        return ahr[165] ?? Decode(165, 3809, 23);
    }

    public static string aoe()
    {
        return ahr[166] ?? Decode(166, 3832, 19);
    }

    public static string aof()
    {
        return ahr[167] ?? Decode(167, 3851, 24);
    }

    public static string aog()
    {
        return ahr[168] ?? Decode(168, 3875, 32);
    }

    public static string aoh()
    {
        return ahr[169] ?? Decode(169, 3907, 18);
    }

    public static string aoi()
    {
        return ahr[170] ?? Decode(170, 3925, 48);
    }

    public static string aoj()
    {
        return ahr[171] ?? Decode(171, 3973, 54);
    }

    public static string aok()
    {
        return ahr[172] ?? Decode(172, 4027, 48);
    }

    public static string aol()
    {
        return ahr[173] ?? Decode(173, 4075, 38);
    }

    public static string aom()
    {
        return ahr[174] ?? Decode(174, 4113, 49);
    }

    public static string aon()
    {
        return ahr[175] ?? Decode(175, 4162, 51);
    }

    public static string aoo()
    {
        return ahr[176] ?? Decode(176, 4213, 57);
    }

    public static string aop()
    {
        return ahr[177] ?? Decode(177, 4270, 51);
    }

    public static string aoq()
    {
        return ahr[178] ?? Decode(178, 4321, 41);
    }

    public static string aor()
    {
        return ahr[179] ?? Decode(179, 4362, 52);
    }

    public static string aos()
    {
        return ahr[180] ?? Decode(180, 4414, 33);
    }

    public static string aot()
    {
        return ahr[181] ?? Decode(181, 4447, 28);
    }

    public static string aou()
    {
        return ahr[182] ?? Decode(182, 4475, 18);
    }

    public static string aov()
    {
        return ahr[183] ?? Decode(183, 4493, 38);
    }

    public static string aow()
    {
        return ahr[184] ?? Decode(184, 4531, 24);
    }

    public static string aox()
    {
        return ahr[185] ?? Decode(185, 4555, 30);
    }

    public static string aoy()
    {
        return ahr[186] ?? Decode(186, 4585, 27);
    }

    public static string aoz()
    {
        return ahr[187] ?? Decode(187, 4612, 24);
    }

    public static string apa()
    {
        return ahr[188] ?? Decode(188, 4636, 29);
    }

    public static string apb()
    {
        return ahr[189] ?? Decode(189, 4665, 35);
    }

    public static string apc()
    {
        return ahr[190] ?? Decode(190, 4700, 18);
    }

    public static string apd()
    {
        return ahr[191] ?? Decode(191, 4718, 25);
    }

    public static string ape()
    {
        return ahr[192] ?? Decode(192, 4743, 18);
    }

    public static string apf()
    {
        return ahr[193] ?? Decode(193, 4761, 23);
    }

    public static string apg()
    {
        return ahr[194] ?? Decode(194, 4784, 13);
    }

    public static string aph()
    {
        return ahr[195] ?? Decode(195, 4797, 13);
    }

    public static string api()
    {
        return ahr[196] ?? Decode(196, 4810, 15);
    }

    public static string apj()
    {
        // 51 bytes, 4825 to 4875.
        return ahr[197] ?? Decode(197, 4825, 51);
    }

    public static string apk()
    {
        return ahr[198] ?? Decode(198, 4876, 22);
    }

    public static string apl()
    {
        return ahr[199] ?? Decode(199, 4898, 46);
    }

    public static string apm()
    {
        // apm and apn both read 45 bytes, but from disjoint ranges, 4944 to 4988 and 4989 to 5033,
        // so equal lengths tie nothing together.
        return ahr[200] ?? Decode(200, 4944, 45);
    }

    public static string apn()
    {
        return ahr[201] ?? Decode(201, 4989, 45);
    }

    public static string apo()
    {
        return ahr[202] ?? Decode(202, 5034, 22);
    }

    public static string app()
    {
        return ahr[203] ?? Decode(203, 5056, 16);
    }

    public static string apq()
    {
        return ahr[204] ?? Decode(204, 5072, 23);
    }

    public static string apr()
    {
        return ahr[205] ?? Decode(205, 5095, 30);
    }

    public static string aps()
    {
        return ahr[206] ?? Decode(206, 5125, 24);
    }

    public static string apt()
    {
        return ahr[207] ?? Decode(207, 5149, 40);
    }

    public static string apu()
    {
        return ahr[208] ?? Decode(208, 5189, 47);
    }

    public static string apv()
    {
        return ahr[209] ?? Decode(209, 5236, 44);
    }

    public static string apw()
    {
        return ahr[210] ?? Decode(210, 5280, 37);
    }

    public static string apx()
    {
        return ahr[211] ?? Decode(211, 5317, 17);
    }

    public static string apy()
    {
        return ahr[212] ?? Decode(212, 5334, 20);
    }

    public static string apz()
    {
        return ahr[213] ?? Decode(213, 5354, 34);
    }

    public static string aqa()
    {
        return ahr[214] ?? Decode(214, 5388, 19);
    }

    public static string aqb()
    {
        return ahr[215] ?? Decode(215, 5407, 18);
    }

    public static string aqc()
    {
        return ahr[216] ?? Decode(216, 5425, 21);
    }

    public static string aqd()
    {
        return ahr[217] ?? Decode(217, 5446, 21);
    }

    public static string aqe()
    {
        return ahr[218] ?? Decode(218, 5467, 21);
    }

    public static string aqf()
    {
        return ahr[219] ?? Decode(219, 5488, 19);
    }

    public static string aqg()
    {
        return ahr[220] ?? Decode(220, 5507, 28);
    }

    public static string aqh()
    {
        return ahr[221] ?? Decode(221, 5535, 23);
    }

    public static string aqi()
    {
        return ahr[222] ?? Decode(222, 5558, 14);
    }

    public static string aqj()
    {
        return ahr[223] ?? Decode(223, 5572, 43);
    }

    public static string aqk()
    {
        return ahr[224] ?? Decode(224, 5615, 37);
    }

    public static string aql()
    {
        return ahr[225] ?? Decode(225, 5652, 22);
    }

    public static string aqm()
    {
        return ahr[226] ?? Decode(226, 5674, 22);
    }

    public static string aqn()
    {
        return ahr[227] ?? Decode(227, 5696, 11);
    }

    public static string aqo()
    {
        return ahr[228] ?? Decode(228, 5707, 24);
    }

    public static string aqp()
    {
        return ahr[229] ?? Decode(229, 5731, 36);
    }

    public static string aqq()
    {
        return ahr[230] ?? Decode(230, 5767, 27);
    }

    public static string aqr()
    {
        return ahr[231] ?? Decode(231, 5794, 15);
    }

    public static string aqs()
    {
        return ahr[232] ?? Decode(232, 5809, 35);
    }

    public static string aqt()
    {
        return ahr[233] ?? Decode(233, 5844, 38);
    }

    public static string aqu()
    {
        return ahr[234] ?? Decode(234, 5882, 27);
    }

    public static string aqv()
    {
        return ahr[235] ?? Decode(235, 5909, 22);
    }

    public static string aqw()
    {
        return ahr[236] ?? Decode(236, 5931, 16);
    }

    public static string aqx()
    {
        return ahr[237] ?? Decode(237, 5947, 18);
    }

    public static string aqy()
    {
        return ahr[238] ?? Decode(238, 5965, 23);
    }

    public static string aqz()
    {
        return ahr[239] ?? Decode(239, 5988, 31);
    }

    public static string ara()
    {
        return ahr[240] ?? Decode(240, 6019, 35);
    }

    public static string arb()
    {
        return ahr[241] ?? Decode(241, 6054, 24);
    }

    public static string arc()
    {
        return ahr[242] ?? Decode(242, 6078, 18);
    }

    public static string ard()
    {
        return ahr[243] ?? Decode(243, 6096, 46);
    }

    public static string are()
    {
        // are, arf and arg each take 40 bytes in a row: 6142, 6182 and 6222, each start being the
        // last plus 40.
        return ahr[244] ?? Decode(244, 6142, 40);
    }

    public static string arf()
    {
        return ahr[245] ?? Decode(245, 6182, 40);
    }

    public static string arg()
    {
        return ahr[246] ?? Decode(246, 6222, 40);
    }

    public static string arh()
    {
        return ahr[247] ?? Decode(247, 6262, 13);
    }

    public static string ari()
    {
        return ahr[248] ?? Decode(248, 6275, 57);
    }

    public static string arj()
    {
        return ahr[249] ?? Decode(249, 6332, 24);
    }

    public static string ark()
    {
        return ahr[250] ?? Decode(250, 6356, 26);
    }

    public static string arl()
    {
        return ahr[251] ?? Decode(251, 6382, 30);
    }

    public static string arm()
    {
        // 62 bytes from 6412, ending at 6473.
        return ahr[252] ?? Decode(252, 6412, 62);
    }

    public static string arn()
    {
        return ahr[253] ?? Decode(253, 6474, 25);
    }

    public static string aro()
    {
        return ahr[254] ?? Decode(254, 6499, 19);
    }

    public static string arp()
    {
        return ahr[255] ?? Decode(255, 6518, 25);
    }

    public static string arq()
    {
        return ahr[256] ?? Decode(256, 6543, 41);
    }

    public static string arr()
    {
        return ahr[257] ?? Decode(257, 6584, 15);
    }

    public static string ars()
    {
        return ahr[258] ?? Decode(258, 6599, 35);
    }

    public static string art()
    {
        return ahr[259] ?? Decode(259, 6634, 20);
    }

    public static string aru()
    {
        return ahr[260] ?? Decode(260, 6654, 27);
    }

    public static string arv()
    {
        return ahr[261] ?? Decode(261, 6681, 22);
    }

    public static string arw()
    {
        return ahr[262] ?? Decode(262, 6703, 34);
    }

    public static string arx()
    {
        return ahr[263] ?? Decode(263, 6737, 14);
    }

    public static string ary()
    {
        return ahr[264] ?? Decode(264, 6751, 53);
    }

    public static string arz()
    {
        return ahr[265] ?? Decode(265, 6804, 37);
    }

    public static string asa()
    {
        return ahr[266] ?? Decode(266, 6841, 34);
    }

    public static string asb()
    {
        return ahr[267] ?? Decode(267, 6875, 33);
    }

    public static string asc()
    {
        return ahr[268] ?? Decode(268, 6908, 39);
    }

    public static string asd()
    {
        return ahr[269] ?? Decode(269, 6947, 33);
    }

    public static string ase()
    {
        return ahr[270] ?? Decode(270, 6980, 29);
    }

    public static string asf()
    {
        return ahr[271] ?? Decode(271, 7009, 31);
    }

    public static string asg()
    {
        return ahr[272] ?? Decode(272, 7040, 62);
    }

    public static string ash()
    {
        return ahr[273] ?? Decode(273, 7102, 36);
    }

    public static string asi()
    {
        return ahr[274] ?? Decode(274, 7138, 31);
    }

    public static string asj()
    {
        return ahr[275] ?? Decode(275, 7169, 36);
    }

    public static string ask()
    {
        // 66 bytes, 7205 to 7270, the second longest range after anp.
        return ahr[276] ?? Decode(276, 7205, 66);
    }

    public static string asl()
    {
        return ahr[277] ?? Decode(277, 7271, 15);
    }

    public static string asm()
    {
        return ahr[278] ?? Decode(278, 7286, 12);
    }

    public static string asn()
    {
        return ahr[279] ?? Decode(279, 7298, 24);
    }

    public static string aso()
    {
        return ahr[280] ?? Decode(280, 7322, 23);
    }

    public static string asp()
    {
        return ahr[281] ?? Decode(281, 7345, 45);
    }

    public static string asq()
    {
        return ahr[282] ?? Decode(282, 7390, 27);
    }

    public static string asr()
    {
        return ahr[283] ?? Decode(283, 7417, 42);
    }

    public static string ass()
    {
        return ahr[284] ?? Decode(284, 7459, 52);
    }

    public static string ast()
    {
        return ahr[285] ?? Decode(285, 7511, 25);
    }

    public static string asu()
    {
        return ahr[286] ?? Decode(286, 7536, 20);
    }

    public static string asv()
    {
        return ahr[287] ?? Decode(287, 7556, 50);
    }

    public static string asw()
    {
        return ahr[288] ?? Decode(288, 7606, 43);
    }

    public static string asx()
    {
        return ahr[289] ?? Decode(289, 7649, 53);
    }

    public static string asy()
    {
        return ahr[290] ?? Decode(290, 7702, 39);
    }

    public static string asz()
    {
        return ahr[291] ?? Decode(291, 7741, 46);
    }

    public static string ata()
    {
        return ahr[292] ?? Decode(292, 7787, 43);
    }

    public static string atb()
    {
        return ahr[293] ?? Decode(293, 7830, 51);
    }

    public static string atc()
    {
        return ahr[294] ?? Decode(294, 7881, 37);
    }

    public static string atd()
    {
        return ahr[295] ?? Decode(295, 7918, 51);
    }

    public static string ate()
    {
        return ahr[296] ?? Decode(296, 7969, 42);
    }

    public static string atf()
    {
        return ahr[297] ?? Decode(297, 8011, 43);
    }

    public static string atg()
    {
        return ahr[298] ?? Decode(298, 8054, 42);
    }

    public static string ath()
    {
        return ahr[299] ?? Decode(299, 8096, 60);
    }

    public static string ati()
    {
        // Example of the ahr length rule: with a 300-element ahr, ath at slot 299 still works, but
        // this read of slot 300 throws IndexOutOfRangeException, and so does every accessor after
        // it.
        return ahr[300] ?? Decode(300, 8156, 43);
    }

    public static string atj()
    {
        return ahr[301] ?? Decode(301, 8199, 47);
    }

    public static string atk()
    {
        return ahr[302] ?? Decode(302, 8246, 29);
    }

    public static string atl()
    {
        return ahr[303] ?? Decode(303, 8275, 38);
    }

    public static string atm()
    {
        return ahr[304] ?? Decode(304, 8313, 38);
    }

    public static string atn()
    {
        return ahr[305] ?? Decode(305, 8351, 36);
    }

    public static string ato()
    {
        return ahr[306] ?? Decode(306, 8387, 34);
    }

    public static string atp()
    {
        return ahr[307] ?? Decode(307, 8421, 13);
    }

    public static string atq()
    {
        return ahr[308] ?? Decode(308, 8434, 18);
    }

    public static string atr()
    {
        return ahr[309] ?? Decode(309, 8452, 38);
    }

    public static string ats()
    {
        return ahr[310] ?? Decode(310, 8490, 35);
    }

    public static string att()
    {
        return ahr[311] ?? Decode(311, 8525, 19);
    }

    public static string atu()
    {
        return ahr[312] ?? Decode(312, 8544, 34);
    }

    public static string atv()
    {
        return ahr[313] ?? Decode(313, 8578, 17);
    }

    public static string atw()
    {
        // 52 bytes from 8595, ending at 8646.
        return ahr[314] ?? Decode(314, 8595, 52);
    }

    public static string atx()
    {
        return ahr[315] ?? Decode(315, 8647, 19);
    }

    public static string aty()
    {
        return ahr[316] ?? Decode(316, 8666, 24);
    }

    public static string atz()
    {
        return ahr[317] ?? Decode(317, 8690, 23);
    }

    public static string aua()
    {
        return ahr[318] ?? Decode(318, 8713, 18);
    }

    public static string aub()
    {
        return ahr[319] ?? Decode(319, 8731, 18);
    }

    public static string auc()
    {
        return ahr[320] ?? Decode(320, 8749, 16);
    }

    public static string aud()
    {
        return ahr[321] ?? Decode(321, 8765, 22);
    }

    public static string aue()
    {
        return ahr[322] ?? Decode(322, 8787, 20);
    }

    public static string auf()
    {
        return ahr[323] ?? Decode(323, 8807, 10);
    }

    public static string aug()
    {
        return ahr[324] ?? Decode(324, 8817, 27);
    }

    public static string auh()
    {
        return ahr[325] ?? Decode(325, 8844, 19);
    }

    public static string aui()
    {
        return ahr[326] ?? Decode(326, 8863, 24);
    }

    public static string auj()
    {
        return ahr[327] ?? Decode(327, 8887, 21);
    }

    public static string auk()
    {
        return ahr[328] ?? Decode(328, 8908, 28);
    }

    public static string aul()
    {
        return ahr[329] ?? Decode(329, 8936, 22);
    }

    public static string aum()
    {
        return ahr[330] ?? Decode(330, 8958, 14);
    }

    public static string aun()
    {
        return ahr[331] ?? Decode(331, 8972, 26);
    }

    public static string auo()
    {
        // Example of the ahq length rule: with a 9000-byte ahq, aun (8972 + 26 = 8998) still
        // decodes. This range needs 8998 + 26 = 9024 bytes, so GetString throws here, and every
        // later accessor throws too.
        return ahr[332] ?? Decode(332, 8998, 26);
    }

    public static string aup()
    {
        return ahr[333] ?? Decode(333, 9024, 33);
    }

    public static string auq()
    {
        return ahr[334] ?? Decode(334, 9057, 38);
    }

    public static string aur()
    {
        return ahr[335] ?? Decode(335, 9095, 20);
    }

    public static string aus()
    {
        return ahr[336] ?? Decode(336, 9115, 25);
    }

    public static string aut()
    {
        return ahr[337] ?? Decode(337, 9140, 32);
    }

    public static string auu()
    {
        return ahr[338] ?? Decode(338, 9172, 30);
    }

    public static string auv()
    {
        return ahr[339] ?? Decode(339, 9202, 22);
    }

    public static string auw()
    {
        return ahr[340] ?? Decode(340, 9224, 29);
    }

    public static string aux()
    {
        // Nine bytes, 9253 to 9261.
        return ahr[341] ?? Decode(341, 9253, 9);
    }

    public static string auy()
    {
        return ahr[342] ?? Decode(342, 9262, 12);
    }

    public static string auz()
    {
        return ahr[343] ?? Decode(343, 9274, 20);
    }

    public static string ava()
    {
        // Accessors may be called in any order; each depends only on its own slot and range.
        // Calling this before aht decodes just bytes 9294 to 9309 and leaves slot 0 null.
        return ahr[344] ?? Decode(344, 9294, 16);
    }

    public static string avb()
    {
        return ahr[345] ?? Decode(345, 9310, 16);
    }

    public static string avc()
    {
        return ahr[346] ?? Decode(346, 9326, 21);
    }

    public static string avd()
    {
        return ahr[347] ?? Decode(347, 9347, 5);
    }

    public static string ave()
    {
        return ahr[348] ?? Decode(348, 9352, 12);
    }

    public static string avf()
    {
        // Four bytes, 9364 to 9367.
        return ahr[349] ?? Decode(349, 9364, 4);
    }

    public static string avg()
    {
        return ahr[350] ?? Decode(350, 9368, 8);
    }

    public static string avh()
    {
        return ahr[351] ?? Decode(351, 9376, 10);
    }

    public static string avi()
    {
        // Last range: 9386 + 11 = 9397, so bytes 9386 to 9396 close the table. An accessor
        // appended after this one would take slot 353 and offset 9397, and ahr would then need a
        // 354th element.
        return ahr[352] ?? Decode(352, 9386, 11);
    }
}
