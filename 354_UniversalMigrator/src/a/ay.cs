/*
 * Holds 422 strings packed as back-to-back UTF-8 byte runs in one byte array, and hands each one
 * out through its own parameterless accessor. The static constructor allocates the cache, fills
 * the array, and then rewrites every byte in place by XOR with its own position and the constant
 * 170. The runs can only be read as text after that loop. Each accessor checks its own cache slot
 * first. On a miss it calls Load with a fixed slot, byte offset and byte count, and Load decodes
 * that slice and stores the result, so later calls return the stored string. Slots go from 0 to
 * 421 in declaration order, and their byte runs follow each other with no gaps from offset 0 up to
 * 5583.
 */
namespace a
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class ay
    {
        /// <summary>
        /// Starts as the stored table from the static constructor and is rewritten in place there,
        /// so every Load reads the rewritten bytes. The field is internal and its contents can be
        /// changed. A write to it after initialization changes what later cache misses return.
        /// Strings already cached keep their text, because GetString builds a new string rather
        /// than viewing the array.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// Has one slot per accessor, indexed 0 to 421 in declaration order, and a null slot means
        /// that run has not been decoded yet. Because the field is internal, any non-null value
        /// another caller puts in a slot is returned by that accessor as is, and Load is never
        /// reached for it. The length set in the static constructor must stay at least one more
        /// than the highest slot an accessor uses. Otherwise that accessor throws
        /// IndexOutOfRangeException on its first call.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Decodes count bytes from offset as UTF-8 and records the result in slot index before
        /// returning it, so the caller's ?? test finds a non-null value next time. It does no range
        /// checks of its own; all three arguments are literals written in the accessors. If offset
        /// plus count went past the end of data, GetString would throw ArgumentOutOfRangeException
        /// before the cache was touched, and the slot would stay null.
        /// </summary>
        private static string Load(int index, int offset, int count)
        {
            // count is a number of bytes, not characters. A run that contains multi-byte UTF-8
            // sequences gives fewer chars than count. Encoding.UTF8 replaces a malformed sequence
            // with U+FFFD instead of throwing. A count of 0 gives an empty string without reading
            // any byte of data.
            string text = System.Text.Encoding.UTF8.GetString(data, offset, count);
            // Storing the string before returning it is what limits each slot to one decode when
            // calls come in one at a time. If two threads miss the same slot together, each one
            // decodes and each one stores an equal string, and whichever store lands last stays in
            // the slot. Callers can get two different instances with the same text.
            cache[index] = text;
            return text;
        }

        /// <summary>
        /// Slot 0 covers bytes 0 to 21, which is offset 0 and count 22. Like every accessor below,
        /// the first call goes through Load, and later calls return the cached reference without
        /// reading data again. The type initializer has finished before this method can read cache,
        /// so the bytes are already rewritten when Load reads them.
        /// </summary>
        public static string ui() { return cache[0] ?? Load(0, 0, 22); }

        /// <summary>
        /// Offset 22 is ui's offset 0 plus its count 22. Every accessor here follows this rule, so
        /// the runs never overlap and leave no gaps. Changing one count means moving the offset of
        /// every later accessor by the same amount, along with the bytes in the table.
        /// </summary>
        public static string uj() { return cache[1] ?? Load(1, 22, 19); }

        /// <summary>
        /// Covers bytes 41 through 66. The start is uj's 22 + 19, and 41 + 26 = 67 is where ul
        /// begins.
        /// </summary>
        public static string uk() { return cache[2] ?? Load(2, 41, 26); }

        /// <summary>
        /// Slot 3, bytes 67 to 87. Slot numbers run in the same order as the byte runs, so the nth
        /// accessor uses slot n - 1 and the nth run. Keeping the two in step means the cache index
        /// and the offset can be checked against each other line by line.
        /// </summary>
        public static string ul() { return cache[3] ?? Load(3, 67, 21); }

        /// <summary>
        /// On a hit this returns the stored reference itself, so repeated calls give the very same
        /// string instance, equal by reference as well as by value, unless two threads raced on the
        /// first call.
        /// </summary>
        public static string um() { return cache[4] ?? Load(4, 88, 17); }

        /// <summary>
        /// Bytes 105 to 130, 26 of them. The next accessor, uo, starts at 131 because 105 + 26 =
        /// 131.
        /// </summary>
        public static string un() { return cache[5] ?? Load(5, 105, 26); }

        /// <summary>
        /// Takes 13 bytes from 131. It does not depend on any other accessor having run, because
        /// the type initializer rewrote all of data at once, so slots can be filled in any order.
        /// </summary>
        public static string uo() { return cache[6] ?? Load(6, 131, 13); }

        /// <summary>
        /// A 3-byte run, 144 to 146. Depending on how those bytes form UTF-8 sequences, it decodes
        /// to between one and three chars.
        /// </summary>
        public static string up() { return cache[7] ?? Load(7, 144, 3); }

        /// <summary>
        /// 18 bytes from 147, which is up's 144 plus its 3. Short runs like up move later offsets
        /// by exactly their byte count, so a short run is no different from a long one here.
        /// </summary>
        public static string uq() { return cache[8] ?? Load(8, 147, 18); }

        public static string ur() { return cache[9] ?? Load(9, 165, 20); }

        public static string us() { return cache[10] ?? Load(10, 185, 7); }

        public static string ut() { return cache[11] ?? Load(11, 192, 15); }

        public static string uu() { return cache[12] ?? Load(12, 207, 12); }

        /// <summary>
        /// 31 bytes, 219 to 249. The resulting string is 31 chars long only if every byte decodes
        /// on its own; each multi-byte sequence makes it shorter.
        /// </summary>
        public static string uv() { return cache[13] ?? Load(13, 219, 31); }

        /// <summary>
        /// Starts at 250, which is uv's 219 + 31, and ends at 276. Its neighbour ux begins at 277.
        /// </summary>
        public static string uw() { return cache[14] ?? Load(14, 250, 27); }

        public static string ux() { return cache[15] ?? Load(15, 277, 28); }

        /// <summary>
        /// 37 bytes from 305 to 341, the longest run in the first fifty slots. Length makes no
        /// difference to how a slot is decoded or cached.
        /// </summary>
        public static string uy() { return cache[16] ?? Load(16, 305, 37); }

        public static string uz() { return cache[17] ?? Load(17, 342, 20); }

        public static string va() { return cache[18] ?? Load(18, 362, 5); }

        public static string vb() { return cache[19] ?? Load(19, 367, 7); }

        /// <summary>
        /// vc and vd take 13 bytes each, at 374 and 387. Equal counts mean equal byte lengths only,
        /// not equal text.
        /// </summary>
        public static string vc() { return cache[20] ?? Load(20, 374, 13); }

        public static string vd() { return cache[21] ?? Load(21, 387, 13); }

        public static string ve() { return cache[22] ?? Load(22, 400, 9); }

        public static string vf() { return cache[23] ?? Load(23, 409, 7); }

        public static string vg() { return cache[24] ?? Load(24, 416, 8); }

        public static string vh() { return cache[25] ?? Load(25, 424, 11); }

        public static string vi() { return cache[26] ?? Load(26, 435, 5); }

        public static string vj() { return cache[27] ?? Load(27, 440, 22); }

        public static string vk() { return cache[28] ?? Load(28, 462, 10); }

        public static string vl() { return cache[29] ?? Load(29, 472, 15); }

        /// <summary>
        /// Count 0 makes GetString return an empty string without reading data. That empty string
        /// is not null, so it is cached like any other result, and Load runs only on the first
        /// call. Offset 487 is also the offset vn uses. That is consistent because a zero-length
        /// run uses up no bytes.
        /// </summary>
        public static string vm() { return cache[30] ?? Load(30, 487, 0); }

        /// <summary>
        /// Starts at 487, the same offset as vm, because vm's zero count moves the position by
        /// nothing. Its run covers bytes 487 to 508.
        /// </summary>
        public static string vn() { return cache[31] ?? Load(31, 487, 22); }

        /// <summary>
        /// 3 bytes, 509 to 511, straight after vn's 22 bytes that end at 508.
        /// </summary>
        public static string vo() { return cache[32] ?? Load(32, 509, 3); }

        /// <summary>
        /// Only 2 bytes, 512 and 513. Depending on whether they form one valid two-byte sequence,
        /// the result has one or two chars.
        /// </summary>
        public static string vp() { return cache[33] ?? Load(33, 512, 2); }

        /// <summary>
        /// 25 bytes from 514, which is vp's 512 + 2. vr then starts at 539.
        /// </summary>
        public static string vq() { return cache[34] ?? Load(34, 514, 25); }

        public static string vr() { return cache[35] ?? Load(35, 539, 11); }

        public static string vs() { return cache[36] ?? Load(36, 550, 8); }

        public static string vt() { return cache[37] ?? Load(37, 558, 9); }

        public static string vu() { return cache[38] ?? Load(38, 567, 8); }

        public static string vv() { return cache[39] ?? Load(39, 575, 11); }

        public static string vw() { return cache[40] ?? Load(40, 586, 16); }

        public static string vx() { return cache[41] ?? Load(41, 602, 9); }

        public static string vy() { return cache[42] ?? Load(42, 611, 13); }

        public static string vz() { return cache[43] ?? Load(43, 624, 12); }

        public static string wa() { return cache[44] ?? Load(44, 636, 10); }

        /// <summary>
        /// A 4-byte run at 646. Four bytes can be one four-byte sequence, and .NET holds that as a
        /// surrogate pair, so even the char count does not map simply onto count.
        /// </summary>
        public static string wb() { return cache[45] ?? Load(45, 646, 4); }

        public static string wc() { return cache[46] ?? Load(46, 650, 13); }

        public static string wd() { return cache[47] ?? Load(47, 663, 20); }

        public static string we() { return cache[48] ?? Load(48, 683, 18); }

        public static string wf() { return cache[49] ?? Load(49, 701, 23); }

        /// <summary>
        /// 28 bytes, 724 to 751. The slot index 50 and the offset are independent literals, and
        /// only their agreement with the other lines keeps slots and runs lined up.
        /// </summary>
        public static string wg() { return cache[50] ?? Load(50, 724, 28); }

        public static string wh() { return cache[51] ?? Load(51, 752, 15); }

        public static string wi() { return cache[52] ?? Load(52, 767, 9); }

        public static string wj() { return cache[53] ?? Load(53, 776, 18); }

        public static string wk() { return cache[54] ?? Load(54, 794, 25); }

        public static string wl() { return cache[55] ?? Load(55, 819, 15); }

        public static string wm() { return cache[56] ?? Load(56, 834, 15); }

        public static string wn() { return cache[57] ?? Load(57, 849, 10); }

        /// <summary>
        /// wo and wp both take 15 bytes, at 859 and 874. 859 + 15 = 874 shows the chaining holds
        /// across same-sized runs.
        /// </summary>
        public static string wo() { return cache[58] ?? Load(58, 859, 15); }

        public static string wp() { return cache[59] ?? Load(59, 874, 15); }

        public static string wq() { return cache[60] ?? Load(60, 889, 14); }

        public static string wr() { return cache[61] ?? Load(61, 903, 19); }

        public static string ws() { return cache[62] ?? Load(62, 922, 13); }

        public static string wt() { return cache[63] ?? Load(63, 935, 5); }

        public static string wu() { return cache[64] ?? Load(64, 940, 10); }

        public static string wv() { return cache[65] ?? Load(65, 950, 11); }

        public static string ww() { return cache[66] ?? Load(66, 961, 20); }

        public static string wx() { return cache[67] ?? Load(67, 981, 14); }

        /// <summary>
        /// 22 bytes from 995, ending at 1016. wz picks up at 1017.
        /// </summary>
        public static string wy() { return cache[68] ?? Load(68, 995, 22); }

        public static string wz() { return cache[69] ?? Load(69, 1017, 13); }

        public static string xa() { return cache[70] ?? Load(70, 1030, 17); }

        public static string xb() { return cache[71] ?? Load(71, 1047, 17); }

        public static string xc() { return cache[72] ?? Load(72, 1064, 18); }

        public static string xd() { return cache[73] ?? Load(73, 1082, 13); }

        public static string xe() { return cache[74] ?? Load(74, 1095, 13); }

        public static string xf() { return cache[75] ?? Load(75, 1108, 14); }

        public static string xg() { return cache[76] ?? Load(76, 1122, 9); }

        public static string xh() { return cache[77] ?? Load(77, 1131, 12); }

        public static string xi() { return cache[78] ?? Load(78, 1143, 8); }

        public static string xj() { return cache[79] ?? Load(79, 1151, 12); }

        public static string xk() { return cache[80] ?? Load(80, 1163, 11); }

        public static string xl() { return cache[81] ?? Load(81, 1174, 12); }

        /// <summary>
        /// 28 bytes, 1186 to 1213, among the longest in the table; xn starts right after at 1214.
        /// </summary>
        public static string xm() { return cache[82] ?? Load(82, 1186, 28); }

        /// <summary>
        /// Only 5 bytes, 1214 to 1218. Short runs sit among long ones in no particular size order,
        /// so no offset can be worked out from slot number alone.
        /// </summary>
        public static string xn() { return cache[83] ?? Load(83, 1214, 5); }

        public static string xo() { return cache[84] ?? Load(84, 1219, 9); }

        public static string xp() { return cache[85] ?? Load(85, 1228, 17); }

        public static string xq() { return cache[86] ?? Load(86, 1245, 10); }

        public static string xr() { return cache[87] ?? Load(87, 1255, 24); }

        public static string xs() { return cache[88] ?? Load(88, 1279, 9); }

        public static string xt() { return cache[89] ?? Load(89, 1288, 7); }

        public static string xu() { return cache[90] ?? Load(90, 1295, 15); }

        public static string xv() { return cache[91] ?? Load(91, 1310, 9); }

        /// <summary>
        /// 6 bytes from 1319 to 1324. Slot 92 lines up with the 93rd run counted from ui.
        /// </summary>
        public static string xw() { return cache[92] ?? Load(92, 1319, 6); }

        public static string xx() { return cache[93] ?? Load(93, 1325, 12); }

        public static string xy() { return cache[94] ?? Load(94, 1337, 13); }

        public static string xz() { return cache[95] ?? Load(95, 1350, 11); }

        public static string ya() { return cache[96] ?? Load(96, 1361, 9); }

        public static string yb() { return cache[97] ?? Load(97, 1370, 18); }

        public static string yc() { return cache[98] ?? Load(98, 1388, 20); }

        public static string yd() { return cache[99] ?? Load(99, 1408, 9); }

        public static string ye() { return cache[100] ?? Load(100, 1417, 10); }

        public static string yf() { return cache[101] ?? Load(101, 1427, 16); }

        public static string yg() { return cache[102] ?? Load(102, 1443, 9); }

        /// <summary>
        /// 6 bytes at 1452, directly after yg's 9 bytes from 1443.
        /// </summary>
        public static string yh() { return cache[103] ?? Load(103, 1452, 6); }

        public static string yi() { return cache[104] ?? Load(104, 1458, 17); }

        public static string yj() { return cache[105] ?? Load(105, 1475, 7); }

        public static string yk() { return cache[106] ?? Load(106, 1482, 17); }

        public static string yl() { return cache[107] ?? Load(107, 1499, 8); }

        public static string ym() { return cache[108] ?? Load(108, 1507, 7); }

        public static string yn() { return cache[109] ?? Load(109, 1514, 15); }

        public static string yo() { return cache[110] ?? Load(110, 1529, 12); }

        public static string yp() { return cache[111] ?? Load(111, 1541, 7); }

        public static string yq() { return cache[112] ?? Load(112, 1548, 11); }

        public static string yr() { return cache[113] ?? Load(113, 1559, 9); }

        public static string ys() { return cache[114] ?? Load(114, 1568, 14); }

        public static string yt() { return cache[115] ?? Load(115, 1582, 12); }

        public static string yu() { return cache[116] ?? Load(116, 1594, 14); }

        public static string yv() { return cache[117] ?? Load(117, 1608, 16); }

        public static string yw() { return cache[118] ?? Load(118, 1624, 12); }

        public static string yx() { return cache[119] ?? Load(119, 1636, 15); }

        public static string yy() { return cache[120] ?? Load(120, 1651, 12); }

        public static string yz() { return cache[121] ?? Load(121, 1663, 16); }

        public static string za() { return cache[122] ?? Load(122, 1679, 16); }

        public static string zb() { return cache[123] ?? Load(123, 1695, 13); }

        public static string zc() { return cache[124] ?? Load(124, 1708, 15); }

        public static string zd() { return cache[125] ?? Load(125, 1723, 9); }

        public static string ze() { return cache[126] ?? Load(126, 1732, 10); }

        /// <summary>
        /// 24 bytes, 1742 to 1765. A cache miss here costs only this one slice; no other slot is
        /// decoded along with it.
        /// </summary>
        public static string zf() { return cache[127] ?? Load(127, 1742, 24); }

        public static string zg() { return cache[128] ?? Load(128, 1766, 13); }

        public static string zh() { return cache[129] ?? Load(129, 1779, 11); }

        public static string zi() { return cache[130] ?? Load(130, 1790, 11); }

        public static string zj() { return cache[131] ?? Load(131, 1801, 13); }

        public static string zk() { return cache[132] ?? Load(132, 1814, 9); }

        public static string zl() { return cache[133] ?? Load(133, 1823, 10); }

        public static string zm() { return cache[134] ?? Load(134, 1833, 13); }

        public static string zn() { return cache[135] ?? Load(135, 1846, 12); }

        public static string zo() { return cache[136] ?? Load(136, 1858, 17); }

        public static string zp() { return cache[137] ?? Load(137, 1875, 10); }

        public static string zq() { return cache[138] ?? Load(138, 1885, 8); }

        public static string zr() { return cache[139] ?? Load(139, 1893, 12); }

        public static string zs() { return cache[140] ?? Load(140, 1905, 12); }

        public static string zt() { return cache[141] ?? Load(141, 1917, 13); }

        public static string zu() { return cache[142] ?? Load(142, 1930, 15); }

        public static string zv() { return cache[143] ?? Load(143, 1945, 11); }

        public static string zw() { return cache[144] ?? Load(144, 1956, 19); }

        public static string zx() { return cache[145] ?? Load(145, 1975, 11); }

        public static string zy() { return cache[146] ?? Load(146, 1986, 11); }

        /// <summary>
        /// Slot 147, 12 bytes from 1997, ending at 2008, which is the last of the two-letter names.
        /// </summary>
        public static string zz() { return cache[147] ?? Load(147, 1997, 12); }

        /// <summary>
        /// The move from two-letter to three-letter method names does not break the sequence. aaa
        /// takes slot 148 and offset 2009, which is 1997 + 12 from zz.
        /// </summary>
        public static string aaa() { return cache[148] ?? Load(148, 2009, 10); }

        public static string aab() { return cache[149] ?? Load(149, 2019, 10); }

        public static string aac() { return cache[150] ?? Load(150, 2029, 12); }

        /// <summary>
        /// 25 bytes, 2041 to 2065. The offset comes from aac's 2029 + 12.
        /// </summary>
        public static string aad() { return cache[151] ?? Load(151, 2041, 25); }

        public static string aae() { return cache[152] ?? Load(152, 2066, 16); }

        public static string aaf() { return cache[153] ?? Load(153, 2082, 15); }

        public static string aag() { return cache[154] ?? Load(154, 2097, 17); }

        /// <summary>
        /// 39 bytes, 2114 to 2152, one of the two longest runs before agb. aai begins at 2153.
        /// </summary>
        public static string aah() { return cache[155] ?? Load(155, 2114, 39); }

        public static string aai() { return cache[156] ?? Load(156, 2153, 24); }

        public static string aaj() { return cache[157] ?? Load(157, 2177, 11); }

        public static string aak() { return cache[158] ?? Load(158, 2188, 20); }

        public static string aal() { return cache[159] ?? Load(159, 2208, 15); }

        public static string aam() { return cache[160] ?? Load(160, 2223, 15); }

        public static string aan() { return cache[161] ?? Load(161, 2238, 15); }

        /// <summary>
        /// 34 bytes from 2253, ending at 2286. aap follows at 2287.
        /// </summary>
        public static string aao() { return cache[162] ?? Load(162, 2253, 34); }

        public static string aap() { return cache[163] ?? Load(163, 2287, 13); }

        public static string aaq() { return cache[164] ?? Load(164, 2300, 16); }

        public static string aar() { return cache[165] ?? Load(165, 2316, 7); }

        public static string aas() { return cache[166] ?? Load(166, 2323, 11); }

        public static string aat() { return cache[167] ?? Load(167, 2334, 9); }

        public static string aau() { return cache[168] ?? Load(168, 2343, 13); }

        public static string aav() { return cache[169] ?? Load(169, 2356, 18); }

        public static string aaw() { return cache[170] ?? Load(170, 2374, 16); }

        public static string aax() { return cache[171] ?? Load(171, 2390, 12); }

        public static string aay() { return cache[172] ?? Load(172, 2402, 13); }

        public static string aaz() { return cache[173] ?? Load(173, 2415, 18); }

        public static string aba() { return cache[174] ?? Load(174, 2433, 7); }

        public static string abb() { return cache[175] ?? Load(175, 2440, 19); }

        public static string abc() { return cache[176] ?? Load(176, 2459, 10); }

        public static string abd() { return cache[177] ?? Load(177, 2469, 13); }

        public static string abe() { return cache[178] ?? Load(178, 2482, 8); }

        public static string abf() { return cache[179] ?? Load(179, 2490, 8); }

        public static string abg() { return cache[180] ?? Load(180, 2498, 12); }

        public static string abh() { return cache[181] ?? Load(181, 2510, 11); }

        public static string abi() { return cache[182] ?? Load(182, 2521, 15); }

        public static string abj() { return cache[183] ?? Load(183, 2536, 13); }

        public static string abk() { return cache[184] ?? Load(184, 2549, 17); }

        public static string abl() { return cache[185] ?? Load(185, 2566, 16); }

        public static string abm() { return cache[186] ?? Load(186, 2582, 17); }

        public static string abn() { return cache[187] ?? Load(187, 2599, 13); }

        public static string abo() { return cache[188] ?? Load(188, 2612, 11); }

        public static string abp() { return cache[189] ?? Load(189, 2623, 19); }

        public static string abq() { return cache[190] ?? Load(190, 2642, 15); }

        public static string abr() { return cache[191] ?? Load(191, 2657, 17); }

        public static string abs() { return cache[192] ?? Load(192, 2674, 8); }

        public static string abt() { return cache[193] ?? Load(193, 2682, 16); }

        /// <summary>
        /// 30 bytes, 2698 to 2727. abv continues at 2728.
        /// </summary>
        public static string abu() { return cache[194] ?? Load(194, 2698, 30); }

        public static string abv() { return cache[195] ?? Load(195, 2728, 15); }

        public static string abw() { return cache[196] ?? Load(196, 2743, 19); }

        public static string abx() { return cache[197] ?? Load(197, 2762, 14); }

        public static string aby() { return cache[198] ?? Load(198, 2776, 22); }

        public static string abz() { return cache[199] ?? Load(199, 2798, 22); }

        /// <summary>
        /// aby, abz and aca each span 22 bytes, starting at 2776, 2798 and 2820, each 22 past the
        /// one before.
        /// </summary>
        public static string aca() { return cache[200] ?? Load(200, 2820, 22); }

        public static string acb() { return cache[201] ?? Load(201, 2842, 17); }

        public static string acc() { return cache[202] ?? Load(202, 2859, 14); }

        /// <summary>
        /// 27 bytes from 2873, ending at 2899. ace then takes the 26 bytes from 2900 to 2925.
        /// </summary>
        public static string acd() { return cache[203] ?? Load(203, 2873, 27); }

        public static string ace() { return cache[204] ?? Load(204, 2900, 26); }

        public static string acf() { return cache[205] ?? Load(205, 2926, 13); }

        public static string acg() { return cache[206] ?? Load(206, 2939, 17); }

        public static string ach() { return cache[207] ?? Load(207, 2956, 10); }

        public static string aci() { return cache[208] ?? Load(208, 2966, 16); }

        public static string acj() { return cache[209] ?? Load(209, 2982, 16); }

        public static string ack() { return cache[210] ?? Load(210, 2998, 16); }

        public static string acl() { return cache[211] ?? Load(211, 3014, 13); }

        public static string acm() { return cache[212] ?? Load(212, 3027, 18); }

        public static string acn() { return cache[213] ?? Load(213, 3045, 15); }

        public static string aco() { return cache[214] ?? Load(214, 3060, 20); }

        public static string acp() { return cache[215] ?? Load(215, 3080, 12); }

        public static string acq() { return cache[216] ?? Load(216, 3092, 14); }

        public static string acr() { return cache[217] ?? Load(217, 3106, 11); }

        public static string acs() { return cache[218] ?? Load(218, 3117, 15); }

        public static string act() { return cache[219] ?? Load(219, 3132, 14); }

        public static string acu() { return cache[220] ?? Load(220, 3146, 8); }

        public static string acv() { return cache[221] ?? Load(221, 3154, 10); }

        public static string acw() { return cache[222] ?? Load(222, 3164, 9); }

        public static string acx() { return cache[223] ?? Load(223, 3173, 13); }

        public static string acy() { return cache[224] ?? Load(224, 3186, 9); }

        public static string acz() { return cache[225] ?? Load(225, 3195, 11); }

        public static string ada() { return cache[226] ?? Load(226, 3206, 12); }

        public static string adb() { return cache[227] ?? Load(227, 3218, 15); }

        public static string adc() { return cache[228] ?? Load(228, 3233, 15); }

        public static string ade() { return cache[229] ?? Load(229, 3248, 10); }

        public static string adf() { return cache[230] ?? Load(230, 3258, 14); }

        public static string adg() { return cache[231] ?? Load(231, 3272, 15); }

        /// <summary>
        /// 22 bytes, 3287 to 3308. The slot is 232, and adi follows at 3309.
        /// </summary>
        public static string adh() { return cache[232] ?? Load(232, 3287, 22); }

        public static string adi() { return cache[233] ?? Load(233, 3309, 12); }

        public static string adj() { return cache[234] ?? Load(234, 3321, 13); }

        public static string adk() { return cache[235] ?? Load(235, 3334, 9); }

        public static string adl() { return cache[236] ?? Load(236, 3343, 16); }

        public static string adm() { return cache[237] ?? Load(237, 3359, 24); }

        public static string adn() { return cache[238] ?? Load(238, 3383, 14); }

        public static string ado() { return cache[239] ?? Load(239, 3397, 12); }

        public static string adp() { return cache[240] ?? Load(240, 3409, 13); }

        public static string adq() { return cache[241] ?? Load(241, 3422, 16); }

        public static string adr() { return cache[242] ?? Load(242, 3438, 18); }

        public static string ads() { return cache[243] ?? Load(243, 3456, 11); }

        public static string adt() { return cache[244] ?? Load(244, 3467, 18); }

        public static string adu() { return cache[245] ?? Load(245, 3485, 9); }

        public static string adv() { return cache[246] ?? Load(246, 3494, 14); }

        public static string adw() { return cache[247] ?? Load(247, 3508, 23); }

        public static string adx() { return cache[248] ?? Load(248, 3531, 13); }

        public static string ady() { return cache[249] ?? Load(249, 3544, 13); }

        public static string adz() { return cache[250] ?? Load(250, 3557, 14); }

        public static string aea() { return cache[251] ?? Load(251, 3571, 8); }

        public static string aeb() { return cache[252] ?? Load(252, 3579, 7); }

        public static string aec() { return cache[253] ?? Load(253, 3586, 11); }

        public static string aed() { return cache[254] ?? Load(254, 3597, 10); }

        public static string aee() { return cache[255] ?? Load(255, 3607, 5); }

        public static string aef() { return cache[256] ?? Load(256, 3612, 12); }

        public static string aeg() { return cache[257] ?? Load(257, 3624, 13); }

        public static string aeh() { return cache[258] ?? Load(258, 3637, 7); }

        /// <summary>
        /// 39 bytes, 3644 to 3682, matching aah for the second-longest count in the table.
        /// </summary>
        public static string aei() { return cache[259] ?? Load(259, 3644, 39); }

        public static string aej() { return cache[260] ?? Load(260, 3683, 22); }

        public static string aek() { return cache[261] ?? Load(261, 3705, 10); }

        /// <summary>
        /// 32 bytes from 3715 to 3746. aem starts at 3747.
        /// </summary>
        public static string ael() { return cache[262] ?? Load(262, 3715, 32); }

        public static string aem() { return cache[263] ?? Load(263, 3747, 15); }

        /// <summary>
        /// The first of four 1-byte runs in a row, at 3762. A single byte gives one char if it is
        /// below 0x80. Otherwise it cannot stand alone as UTF-8, and Encoding.UTF8 gives U+FFFD.
        /// </summary>
        public static string aen() { return cache[264] ?? Load(264, 3762, 1); }

        /// <summary>
        /// 1 byte at 3763. The same one-char rule as aen applies, and the result is still cached,
        /// so Load runs once for it.
        /// </summary>
        public static string aeo() { return cache[265] ?? Load(265, 3763, 1); }

        /// <summary>
        /// 1 byte at 3764, the third in the run of single-byte slots.
        /// </summary>
        public static string aep() { return cache[266] ?? Load(266, 3764, 1); }

        /// <summary>
        /// 1 byte at 3765. It ends the group of four.
        /// </summary>
        public static string aeq() { return cache[267] ?? Load(267, 3765, 1); }

        /// <summary>
        /// Goes back to a longer run at 3766, four positions after aen's 3762, one for each
        /// single-byte slot. It covers 8 bytes, through 3773.
        /// </summary>
        public static string aer() { return cache[268] ?? Load(268, 3766, 8); }

        public static string aes() { return cache[269] ?? Load(269, 3774, 7); }

        public static string aet() { return cache[270] ?? Load(270, 3781, 4); }

        public static string aeu() { return cache[271] ?? Load(271, 3785, 12); }

        public static string aev() { return cache[272] ?? Load(272, 3797, 18); }

        public static string aew() { return cache[273] ?? Load(273, 3815, 10); }

        public static string aex() { return cache[274] ?? Load(274, 3825, 4); }

        public static string aey() { return cache[275] ?? Load(275, 3829, 7); }

        public static string aez() { return cache[276] ?? Load(276, 3836, 19); }

        public static string afa() { return cache[277] ?? Load(277, 3855, 10); }

        public static string afb() { return cache[278] ?? Load(278, 3865, 9); }

        /// <summary>
        /// 3 bytes, 3874 to 3876. afd takes the next single byte.
        /// </summary>
        public static string afc() { return cache[279] ?? Load(279, 3874, 3); }

        /// <summary>
        /// 1 byte at 3877, the fifth and last single-byte run in the table. afe continues at 3878.
        /// </summary>
        public static string afd() { return cache[280] ?? Load(280, 3877, 1); }

        /// <summary>
        /// 10 bytes from 3878, which is afd's 3877 + 1.
        /// </summary>
        public static string afe() { return cache[281] ?? Load(281, 3878, 10); }

        public static string aff() { return cache[282] ?? Load(282, 3888, 10); }

        public static string afg() { return cache[283] ?? Load(283, 3898, 5); }

        public static string afh() { return cache[284] ?? Load(284, 3903, 8); }

        public static string afi() { return cache[285] ?? Load(285, 3911, 13); }

        public static string afj() { return cache[286] ?? Load(286, 3924, 8); }

        public static string afk() { return cache[287] ?? Load(287, 3932, 8); }

        public static string afl() { return cache[288] ?? Load(288, 3940, 4); }

        public static string afm() { return cache[289] ?? Load(289, 3944, 5); }

        public static string afn() { return cache[290] ?? Load(290, 3949, 8); }

        public static string afo() { return cache[291] ?? Load(291, 3957, 7); }

        public static string afp() { return cache[292] ?? Load(292, 3964, 14); }

        public static string afq() { return cache[293] ?? Load(293, 3978, 10); }

        public static string afr() { return cache[294] ?? Load(294, 3988, 10); }

        public static string afs() { return cache[295] ?? Load(295, 3998, 13); }

        public static string aft() { return cache[296] ?? Load(296, 4011, 13); }

        public static string afu() { return cache[297] ?? Load(297, 4024, 7); }

        public static string afv() { return cache[298] ?? Load(298, 4031, 18); }

        public static string afw() { return cache[299] ?? Load(299, 4049, 18); }

        public static string afx() { return cache[300] ?? Load(300, 4067, 11); }

        public static string afy() { return cache[301] ?? Load(301, 4078, 22); }

        public static string afz() { return cache[302] ?? Load(302, 4100, 21); }

        public static string aga() { return cache[303] ?? Load(303, 4121, 12); }

        /// <summary>
        /// 42 bytes, 4133 to 4174, the longest run of all. Its length affects only the GetString
        /// call, not how it is cached.
        /// </summary>
        public static string agb() { return cache[304] ?? Load(304, 4133, 42); }

        /// <summary>
        /// Starts at 4175, which is agb's 4133 + 42, and takes 15 bytes.
        /// </summary>
        public static string agc() { return cache[305] ?? Load(305, 4175, 15); }

        public static string agd() { return cache[306] ?? Load(306, 4190, 8); }

        public static string age() { return cache[307] ?? Load(307, 4198, 19); }

        public static string agf() { return cache[308] ?? Load(308, 4217, 7); }

        public static string agg() { return cache[309] ?? Load(309, 4224, 10); }

        /// <summary>
        /// 2 bytes at 4234 and 4235, which decode to one or two chars in the same way as vp.
        /// </summary>
        public static string agh() { return cache[310] ?? Load(310, 4234, 2); }

        public static string agi() { return cache[311] ?? Load(311, 4236, 9); }

        public static string agj() { return cache[312] ?? Load(312, 4245, 5); }

        public static string agk() { return cache[313] ?? Load(313, 4250, 10); }

        public static string agl() { return cache[314] ?? Load(314, 4260, 13); }

        public static string agm() { return cache[315] ?? Load(315, 4273, 17); }

        public static string agn() { return cache[316] ?? Load(316, 4290, 16); }

        public static string ago() { return cache[317] ?? Load(317, 4306, 7); }

        public static string agp() { return cache[318] ?? Load(318, 4313, 10); }

        public static string agq() { return cache[319] ?? Load(319, 4323, 13); }

        public static string agr() { return cache[320] ?? Load(320, 4336, 24); }

        public static string ags() { return cache[321] ?? Load(321, 4360, 13); }

        public static string agt() { return cache[322] ?? Load(322, 4373, 11); }

        public static string agu() { return cache[323] ?? Load(323, 4384, 8); }

        public static string agv() { return cache[324] ?? Load(324, 4392, 10); }

        /// <summary>
        /// 4 bytes, 4402 to 4405. agx follows at 4406.
        /// </summary>
        public static string agw() { return cache[325] ?? Load(325, 4402, 4); }

        public static string agx() { return cache[326] ?? Load(326, 4406, 5); }

        public static string agy() { return cache[327] ?? Load(327, 4411, 15); }

        public static string agz() { return cache[328] ?? Load(328, 4426, 4); }

        public static string aha() { return cache[329] ?? Load(329, 4430, 5); }

        /// <summary>
        /// 3 bytes at 4435, after aha's 5 bytes from 4430.
        /// </summary>
        public static string ahb() { return cache[330] ?? Load(330, 4435, 3); }

        public static string ahc() { return cache[331] ?? Load(331, 4438, 7); }

        public static string ahd() { return cache[332] ?? Load(332, 4445, 7); }

        public static string ahe() { return cache[333] ?? Load(333, 4452, 8); }

        public static string ahf() { return cache[334] ?? Load(334, 4460, 20); }

        public static string ahg() { return cache[335] ?? Load(335, 4480, 7); }

        public static string ahh() { return cache[336] ?? Load(336, 4487, 21); }

        public static string ahi() { return cache[337] ?? Load(337, 4508, 10); }

        public static string ahj() { return cache[338] ?? Load(338, 4518, 5); }

        public static string ahk() { return cache[339] ?? Load(339, 4523, 7); }

        public static string ahl() { return cache[340] ?? Load(340, 4530, 16); }

        public static string ahm() { return cache[341] ?? Load(341, 4546, 5); }

        public static string ahn() { return cache[342] ?? Load(342, 4551, 7); }

        public static string aho() { return cache[343] ?? Load(343, 4558, 12); }

        public static string ahp() { return cache[344] ?? Load(344, 4570, 19); }

        public static string ahq() { return cache[345] ?? Load(345, 4589, 14); }

        public static string ahr() { return cache[346] ?? Load(346, 4603, 8); }

        public static string ahs() { return cache[347] ?? Load(347, 4611, 22); }

        public static string aht() { return cache[348] ?? Load(348, 4633, 11); }

        public static string ahu() { return cache[349] ?? Load(349, 4644, 10); }

        public static string ahv() { return cache[350] ?? Load(350, 4654, 12); }

        /// <summary>
        /// 28 bytes from 4666, ending at 4693, and ahx continues at 4694.
        /// </summary>
        public static string ahw() { return cache[351] ?? Load(351, 4666, 28); }

        public static string ahx() { return cache[352] ?? Load(352, 4694, 15); }

        public static string ahy() { return cache[353] ?? Load(353, 4709, 5); }

        public static string ahz() { return cache[354] ?? Load(354, 4714, 23); }

        public static string aia() { return cache[355] ?? Load(355, 4737, 10); }

        public static string aib() { return cache[356] ?? Load(356, 4747, 24); }

        public static string aic() { return cache[357] ?? Load(357, 4771, 22); }

        public static string aid() { return cache[358] ?? Load(358, 4793, 16); }

        public static string aie() { return cache[359] ?? Load(359, 4809, 4); }

        public static string aif() { return cache[360] ?? Load(360, 4813, 8); }

        public static string aig() { return cache[361] ?? Load(361, 4821, 13); }

        public static string aih() { return cache[362] ?? Load(362, 4834, 19); }

        public static string aii() { return cache[363] ?? Load(363, 4853, 7); }

        public static string aij() { return cache[364] ?? Load(364, 4860, 22); }

        public static string aik() { return cache[365] ?? Load(365, 4882, 12); }

        public static string ail() { return cache[366] ?? Load(366, 4894, 13); }

        public static string aim() { return cache[367] ?? Load(367, 4907, 11); }

        public static string ain() { return cache[368] ?? Load(368, 4918, 6); }

        public static string aio() { return cache[369] ?? Load(369, 4924, 11); }

        public static string aip() { return cache[370] ?? Load(370, 4935, 11); }

        public static string aiq() { return cache[371] ?? Load(371, 4946, 15); }

        public static string air() { return cache[372] ?? Load(372, 4961, 23); }

        public static string ais() { return cache[373] ?? Load(373, 4984, 20); }

        public static string ait() { return cache[374] ?? Load(374, 5004, 13); }

        /// <summary>
        /// 28 bytes, 5017 to 5044. aiv's 25 bytes then run to 5069.
        /// </summary>
        public static string aiu() { return cache[375] ?? Load(375, 5017, 28); }

        public static string aiv() { return cache[376] ?? Load(376, 5045, 25); }

        public static string aiw() { return cache[377] ?? Load(377, 5070, 20); }

        public static string aix() { return cache[378] ?? Load(378, 5090, 9); }

        public static string aiy() { return cache[379] ?? Load(379, 5099, 12); }

        public static string aiz() { return cache[380] ?? Load(380, 5111, 16); }

        public static string aja() { return cache[381] ?? Load(381, 5127, 9); }

        public static string ajb() { return cache[382] ?? Load(382, 5136, 18); }

        /// <summary>
        /// 2 bytes, 5154 and 5155. ajd starts at 5156.
        /// </summary>
        public static string ajc() { return cache[383] ?? Load(383, 5154, 2); }

        public static string ajd() { return cache[384] ?? Load(384, 5156, 11); }

        public static string aje() { return cache[385] ?? Load(385, 5167, 18); }

        public static string ajf() { return cache[386] ?? Load(386, 5185, 17); }

        public static string ajg() { return cache[387] ?? Load(387, 5202, 9); }

        public static string ajh() { return cache[388] ?? Load(388, 5211, 16); }

        public static string aji() { return cache[389] ?? Load(389, 5227, 7); }

        /// <summary>
        /// 4 bytes, 5234 to 5237. Slot 390 is one of several 4-byte runs near the end, such as ajl,
        /// ajx and akk.
        /// </summary>
        public static string ajj() { return cache[390] ?? Load(390, 5234, 4); }

        public static string ajk() { return cache[391] ?? Load(391, 5238, 8); }

        public static string ajl() { return cache[392] ?? Load(392, 5246, 4); }

        public static string ajm() { return cache[393] ?? Load(393, 5250, 6); }

        public static string ajn() { return cache[394] ?? Load(394, 5256, 7); }

        public static string ajo() { return cache[395] ?? Load(395, 5263, 11); }

        public static string ajp() { return cache[396] ?? Load(396, 5274, 19); }

        public static string ajq() { return cache[397] ?? Load(397, 5293, 12); }

        public static string ajr() { return cache[398] ?? Load(398, 5305, 8); }

        public static string ajs() { return cache[399] ?? Load(399, 5313, 8); }

        public static string ajt() { return cache[400] ?? Load(400, 5321, 9); }

        public static string aju() { return cache[401] ?? Load(401, 5330, 16); }

        public static string ajv() { return cache[402] ?? Load(402, 5346, 17); }

        public static string ajw() { return cache[403] ?? Load(403, 5363, 14); }

        public static string ajx() { return cache[404] ?? Load(404, 5377, 4); }

        public static string ajy() { return cache[405] ?? Load(405, 5381, 5); }

        public static string ajz() { return cache[406] ?? Load(406, 5386, 22); }

        public static string aka() { return cache[407] ?? Load(407, 5408, 10); }

        public static string akb() { return cache[408] ?? Load(408, 5418, 11); }

        public static string akc() { return cache[409] ?? Load(409, 5429, 9); }

        public static string akd() { return cache[410] ?? Load(410, 5438, 9); }

        /// <summary>
        /// ake, akf and akg each take 17 bytes, starting at 5447, 5464 and 5481.
        /// </summary>
        public static string ake() { return cache[411] ?? Load(411, 5447, 17); }

        public static string akf() { return cache[412] ?? Load(412, 5464, 17); }

        public static string akg() { return cache[413] ?? Load(413, 5481, 17); }

        public static string akh() { return cache[414] ?? Load(414, 5498, 13); }

        public static string aki() { return cache[415] ?? Load(415, 5511, 16); }

        public static string akj() { return cache[416] ?? Load(416, 5527, 8); }

        /// <summary>
        /// 4 bytes, 5535 to 5538.
        /// </summary>
        public static string akk() { return cache[417] ?? Load(417, 5535, 4); }

        public static string akl() { return cache[418] ?? Load(418, 5539, 5); }

        public static string akm() { return cache[419] ?? Load(419, 5544, 19); }

        /// <summary>
        /// 11 bytes from 5563, ending at 5573.
        /// </summary>
        public static string akn() { return cache[420] ?? Load(420, 5563, 11); }

        /// <summary>
        /// Slot 421, the highest index, which is why cache has 422 slots. Its 9 bytes from 5574 to
        /// 5582 are the last run any accessor reads.
        /// </summary>
        public static string ako() { return cache[421] ?? Load(421, 5574, 9); }

        /// <summary>
        /// The runtime runs this type initializer once, before the first access to any static
        /// member of ay, so every accessor sees an allocated cache and fully rewritten data. If it
        /// threw, the type could not be used, and every later access would raise
        /// TypeInitializationException.
        /// </summary>
        static ay()
        {
            // Sized to 422 so that there are slots 0 to 421, one per accessor. All slots start out
            // null, and that is what sends the first call of each accessor into Load.
            cache = new string[422];
            // The literal holds the runs in their stored form; they become UTF-8 only after the
            // loop below. Bytes are laid out in accessor order, with ui's 22 bytes first and ako's
            // 9 bytes ending at position 5582. Adding or removing a byte here moves every later
            // offset.
            data = new byte[] {
            209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 223, 135,
            153, 133, 193, 138, 197, 153, 195, 194, 199, 198, 146, 208, 220, 216,
            211, 217, 192, 198, 170, 182, 168, 242, 190, 242, 172, 240, 255, 248,
            251, 161, 239, 227, 164, 184, 186, 224, 168, 228, 178, 191, 238, 242, 254,
            246, 176, 172, 182, 236, 165, 232, 202, 150, 149, 146, 149, 207, 143, 130,
            143, 147, 129, 143, 143, 130, 151, 197, 199, 219, 131, 201, 131, 223, 129, 128,
            137, 136, 208, 130, 130, 150, 146, 147, 234, 246, 232, 178, 254, 178, 236, 176,
            191, 242, 241, 238, 244, 247, 235, 247, 234, 233, 238, 249, 239, 233, 230, 236,
            226, 233, 224, 230, 246, 250, 228, 227, 16, 27, 24, 27, 24, 1, 29, 28,
            12, 17, 16, 15, 23, 17, 21, 21, 26, 123, 24, 22, 93, 80, 82, 73,
            83, 80, 68, 66, 25, 84, 88, 92, 111, 101, 124, 122, 33, 32, 111, 98,
            108, 119, 97, 98, 114, 116, 43, 102, 117, 118, 104, 120, 112, 118, 121, 110,
            61, 60, 124, 116, 119, 115, 103, 58, 69, 8, 7, 7, 26, 14, 15, 25,
            61, 4, 18, 14, 19, 23, 23, 74, 25, 26, 11, 28, 33, 12, 8, 28,
            21, 22, 3, 94, 21, 2, 7, 1, 37, 38, 23, 47, 39, 42, 32, 41,
            49, 124, 39, 51, 41, 50, 52, 120, 57, 52, 45, 43, 42, 0, 63, 60,
            33, 54, 127, 50, 35, 36, 32, 58, 199, 244, 206, 192, 203, 195, 200, 222,
            157, 196, 210, 206, 211, 215, 153, 198, 214, 210, 221, 215, 202, 144, 223, 200,
            193, 199, 223, 220, 233, 209, 221, 208, 230, 239, 251, 182, 233, 253, 227, 248,
            242, 190, 227, 238, 235, 247, 229, 235, 227, 180, 251, 236, 237, 235, 243, 240,
            205, 245, 249, 244, 250, 243, 231, 170, 141, 153, 135, 156, 158, 210, 152, 132,
            143, 134, 191, 128, 136, 131, 187, 128, 130, 139, 157, 151, 141, 154, 211, 158,
            157, 157, 132, 144, 149, 131, 135, 218, 171, 191, 188, 166, 188, 161, 169, 180,
            177, 236, 239, 168, 168, 161, 171, 234, 174, 186, 171, 178, 173, 240, 243, 190,
            189, 166, 162, 165, 137, 180, 181, 166, 79, 88, 7, 6, 90, 70, 65, 72,
            125, 70, 78, 85, 84, 78, 65, 86, 21, 94, 64, 73, 91, 81, 79, 88,
            65, 28, 82, 88, 90, 91, 71, 26, 37, 110, 126, 108, 96, 123, 127, 34,
            45, 103, 111, 98, 115, 106, 97, 107, 110, 104, 55, 54, 104, 118, 121, 106,
            61, 119, 127, 114, 99, 122, 113, 123, 30, 24, 75, 13, 1, 12, 25, 0,
            7, 13, 20, 18, 73, 1, 75, 9, 21, 24, 25, 13, 23, 16, 18, 14,
            93, 3, 2, 16, 21, 3, 29, 22, 47, 20, 41, 59, 43, 46, 63, 12,
            50, 42, 3, 45, 47, 34, 42, 49, 25, 52, 54, 63, 55, 56, 41, 47,
            51, 39, 57, 62, 56, 119, 47, 117, 134, 139, 235, 198, 192, 204, 217, 223,
            208, 198, 206, 213, 238, 211, 208, 213, 232, 222, 201, 204, 219, 204, 200, 206,
            146, 142, 144, 240, 198, 199, 216, 220, 233, 234, 252, 224, 225, 225, 223, 229,
            227, 241, 228, 161, 187, 167, 168, 165, 212, 250, 245, 252, 190, 162, 188, 177,
            178, 216, 245, 232, 182, 170, 180, 185, 202, 184, 141, 138, 156, 138, 152, 205,
            223, 195, 204, 193, 180, 130, 128, 140, 136, 158, 155, 141, 171, 141, 149, 221,
            207, 211, 147, 157, 159, 146, 154, 129, 149, 162, 172, 170, 162, 166, 169, 163,
            182, 156, 179, 164, 165, 181, 161, 177, 168, 190, 188, 176, 172, 186, 191, 169,
            141, 166, 162, 184, 177, 165, 181, 187, 94, 116, 92, 80, 94, 74, 79, 66,
            70, 70, 82, 68, 64, 85, 65, 86, 82, 100, 76, 86, 85, 90, 82, 124,
            71, 71, 88, 94, 68, 94, 78, 84, 126, 98, 103, 103, 92, 106, 125, 120,
            103, 112, 116, 64, 118, 119, 104, 108, 121, 122, 108, 112, 113, 113, 67, 86,
            119, 106, 48, 44, 54, 59, 52, 84, 26, 27, 4, 0, 13, 14, 24, 4,
            13, 13, 63, 50, 3, 4, 22, 0, 14, 91, 69, 89, 82, 95, 61, 13,
            2, 31, 25, 18, 23, 3, 29, 26, 36, 20, 26, 44, 42, 38, 62, 40,
            33, 55, 21, 51, 47, 103, 121, 101, 118, 123, 31, 43, 63, 49, 40, 2,
            6, 42, 32, 52, 118, 106, 116, 121, 138, 232, 199, 205, 203, 143, 145, 141,
            142, 131, 242, 196, 192, 213, 193, 214, 210, 228, 236, 214, 213, 218, 210, 157,
            143, 147, 241, 196, 194, 223, 219, 199, 227, 241, 233, 253, 231, 224, 226, 223,
            231, 240, 240, 238, 232, 244, 225, 207, 233, 244, 246, 216, 253, 252, 249, 238,
            225, 204, 196, 254, 253, 242, 250, 181, 215, 203, 196, 201, 186, 128, 135, 136,
            140, 188, 180, 152, 150, 130, 196, 216, 218, 215, 216, 170, 157, 144, 140, 152,
            210, 206, 208, 221, 214, 178, 140, 133, 163, 185, 173, 186, 145, 134, 162, 237,
            255, 227, 236, 225, 131, 191, 180, 172, 168, 190, 171, 134, 159, 171, 252, 224,
            242, 255, 240, 151, 191, 165, 185, 138, 127, 94, 65, 77, 14, 18, 12, 2,
            78, 76, 71, 72, 72, 120, 87, 64, 73, 72, 81, 86, 80, 76, 19, 83,
            87, 68, 66, 84, 69, 71, 91, 91, 121, 110, 87, 125, 119, 127, 105, 126,
            118, 98, 116, 100, 41, 113, 53, 42, 127, 109, 125, 119, 106, 108, 51, 107,
            35, 60, 117, 103, 115, 121, 96, 102, 69, 68, 26, 12, 2, 14, 24, 4,
            13, 13, 19, 9, 15, 23, 23, 74, 9, 15, 25, 31, 24, 80, 10, 76,
            93, 16, 31, 28, 6, 22, 26, 28, 47, 56, 103, 102, 60, 42, 32, 44,
            54, 42, 47, 47, 53, 47, 45, 53, 41, 116, 59, 53, 55, 58, 50, 41,
            33, 124, 38, 96, 121, 52, 59, 56, 218, 202, 198, 192, 203, 220, 131, 219,
            147, 140, 208, 196, 201, 215, 200, 192, 229, 220, 202, 214, 203, 207, 207, 146,
            196, 130, 159, 210, 195, 196, 192, 218, 231, 212, 238, 224, 235, 227, 232, 254,
            173, 245, 177, 174, 229, 242, 247, 241, 245, 246, 199, 255, 247, 250, 240, 249,
            225, 188, 191, 253, 255, 228, 224, 202, 133, 155, 156, 128, 129, 129, 159, 194,
            148, 210, 207, 133, 137, 132, 145, 136, 159, 149, 140, 138, 209, 137, 205, 210,
            150, 156, 147, 132, 155, 146, 154, 129, 185, 228, 231, 191, 171, 189, 191, 164,
            173, 173, 179, 238, 176, 246, 235, 160, 162, 171, 189, 183, 173, 186, 175, 242,
            164, 226, 255, 183, 191, 165, 185, 250, 92, 26, 7, 79, 65, 67, 72, 72,
            80, 80, 15, 14, 85, 82, 70, 67, 85, 87, 92, 92, 76, 76, 19, 75,
            3, 28, 89, 95, 64, 88, 93, 86, 111, 120, 103, 103, 98, 118, 83, 108,
            110, 111, 111, 118, 99, 99, 91, 106, 116, 119, 113, 119, 123, 64, 108, 124,
            107, 126, 117, 127, 98, 100, 114, 116, 6, 24, 13, 70, 24, 94, 67, 1,
            7, 2, 4, 18, 73, 17, 85, 74, 8, 30, 20, 24, 10, 22, 19, 19,
            1, 27, 25, 1, 5, 88, 2, 68, 101, 40, 41, 58, 43, 60, 99, 98,
            48, 38, 44, 32, 50, 46, 43, 43, 41, 51, 49, 41, 45, 112, 63, 50,
            63, 35, 49, 63, 63, 50, 39, 122, 220, 154, 135, 202, 207, 220, 201, 222,
            141, 197, 207, 205, 194, 194, 214, 138, 204, 138, 151, 218, 223, 204, 217, 226,
            193, 199, 209, 214, 211, 196, 155, 195, 187, 164, 230, 230, 250, 234, 255, 162,
            236, 236, 244, 228, 245, 168, 242, 180, 181, 248, 244, 240, 251, 241, 232, 238,
            189, 188, 230, 160, 185, 251, 251, 246, 139, 159, 129, 134, 128, 156, 195, 155,
            211, 204, 131, 141, 143, 130, 138, 145, 137, 212, 142, 200, 209, 156, 157, 145,
            158, 128, 223, 135, 199, 216, 132, 135, 171, 168, 188, 160, 173, 170, 147, 172,
            176, 166, 161, 178, 233, 177, 245, 234, 168, 190, 190, 188, 172, 173, 189, 177,
            141, 160, 191, 164, 164, 180, 177, 166, 5, 93, 25, 6, 90, 78, 95, 70,
            81, 12, 86, 16, 9, 83, 69, 86, 81, 72, 23, 22, 72, 14, 19, 73,
            91, 94, 85, 110, 83, 89, 64, 71, 99, 110, 123, 38, 120, 62, 35, 126,
            118, 98, 102, 103, 41, 113, 53, 42, 119, 126, 95, 117, 113, 125, 125, 113,
            83, 99, 96, 125, 127, 116, 117, 97, 3, 4, 6, 39, 15, 2, 9, 77,
            95, 67, 76, 65, 39, 23, 20, 9, 19, 24, 25, 13, 23, 16, 18, 14,
            82, 78, 80, 53, 23, 3, 21, 63, 57, 36, 38, 13, 47, 59, 45, 109,
            127, 99, 9, 37, 20, 34, 34, 32, 40, 62, 54, 58, 59, 21, 47, 50,
            60, 1, 53, 34, 38, 56, 58, 38, 207, 225, 219, 198, 192, 226, 201, 217,
            195, 131, 157, 129, 138, 135, 225, 215, 200, 212, 202, 202, 158, 130, 156, 248,
            192, 193, 223, 195, 252, 196, 219, 219, 206, 238, 251, 234, 252, 230, 252, 249,
            235, 236, 238, 161, 187, 167, 168, 165, 202, 244, 241, 247, 234, 250, 238, 189,
            175, 179, 188, 177, 198, 246, 230, 244, 135, 142, 156, 140, 156, 207, 209, 205,
            176, 134, 147, 145, 137, 137, 151, 128, 183, 158, 140, 152, 180, 140, 147, 147,
            188, 150, 136, 133, 169, 167, 149, 146, 175, 235, 245, 233, 226, 239, 133, 185,
            167, 174, 159, 130, 169, 178, 170, 177, 250, 230, 248, 152, 189, 171, 181, 171,
            187, 167, 169, 155, 165, 184, 186, 148, 73, 95, 65, 95, 71, 91, 85, 114,
            108, 66, 77, 68, 6, 26, 4, 9, 26, 127, 93, 74, 93, 77, 85, 77,
            70, 90, 95, 95, 22, 10, 20, 25, 42, 73, 97, 101, 98, 110, 110, 97,
            103, 35, 61, 33, 42, 39, 65, 107, 110, 105, 97, 70, 90, 126, 104, 120,
            50, 46, 48, 61, 54, 84, 117, 102, 15, 75, 85, 73, 66, 79, 63, 25,
            3, 5, 6, 65, 91, 71, 72, 69, 57, 14, 11, 13, 17, 18, 35, 59,
            27, 22, 28, 21, 41, 33, 21, 25, 63, 46, 59, 105, 115, 111, 96, 109,
            11, 45, 54, 46, 47, 36, 33, 54, 122, 102, 120, 24, 58, 59, 46, 56,
            33, 32, 26, 34, 57, 57, 21, 49, 206, 217, 205, 218, 221, 158, 140, 144,
            130, 143, 128, 224, 194, 195, 214, 192, 201, 200, 138, 153, 131, 159, 144, 157,
            241, 218, 196, 200, 150, 138, 148, 153, 170, 216, 252, 232, 250, 234, 172, 176,
            162, 175, 160, 219, 239, 247, 219, 198, 245, 255, 253, 185, 163, 191, 176, 189,
            209, 252, 229, 255, 226, 229, 237, 181, 215, 203, 171, 136, 130, 138, 130, 137,
            131, 145, 165, 143, 146, 149, 157, 175, 137, 148, 150, 213, 222, 172, 136, 156,
            128, 135, 208, 204, 214, 219, 212, 176, 164, 175, 232, 244, 238, 227, 236, 140,
            174, 175, 159, 133, 167, 190, 228, 248, 250, 247, 248, 137, 172, 182, 170, 188,
            166, 182, 240, 236, 246, 251, 244, 153, 69, 72, 73, 93, 71, 64, 66, 13,
            31, 3, 12, 1, 99, 81, 65, 75, 78, 100, 108, 64, 78, 90, 28, 0,
            18, 112, 95, 92, 91, 86, 90, 81, 72, 106, 123, 108, 77, 96, 98, 121,
            99, 96, 116, 66, 103, 115, 97, 98, 117, 105, 97, 83, 109, 112, 114, 94,
            125, 125, 100, 112, 117, 99, 94, 102, 5, 5, 41, 27, 13, 7, 5, 27,
            7, 7, 64, 92, 70, 75, 68, 50, 31, 25, 11, 16, 10, 26, 92, 64,
            82, 95, 80, 52, 27, 22, 29, 25, 106, 118, 104, 101, 110, 1, 35, 57,
            39, 48, 96, 124, 102, 107, 100, 4, 62, 63, 42, 60, 45, 44, 124, 96,
            114, 16, 37, 34, 34, 56, 57, 19, 195, 206, 196, 205, 234, 202, 202, 196,
            204, 202, 212, 200, 201, 201, 238, 214, 213, 213, 148, 153, 238, 222, 206, 216,
            220, 199, 239, 229, 207, 199, 209, 149, 183, 171, 164, 169, 200, 230, 233, 225,
            230, 220, 212, 248, 246, 226, 164, 184, 186, 183, 184, 213, 247, 236, 232, 194,
            221, 227, 228, 248, 249, 249, 231, 181, 215, 203, 171, 156, 157, 155, 131, 128,
            164, 138, 133, 141, 130, 163, 129, 131, 147, 149, 145, 141, 151, 144, 146, 173,
            155, 144, 155, 157, 159, 132, 128, 186, 186, 191, 161, 166, 160, 133, 191, 162,
            172, 128, 181, 178, 178, 168, 169, 131, 179, 190, 180, 189, 154, 186, 186, 180,
            188, 186, 164, 184, 185, 185, 244, 232, 10, 7, 8, 102, 94, 91, 69, 66,
            76, 3, 29, 1, 101, 82, 87, 81, 85, 86, 126, 80, 91, 83, 88, 107,
            83, 95, 69, 84, 124, 68, 91, 91, 73, 126, 123, 125, 97, 98, 83, 75,
            107, 102, 108, 101, 38, 58, 36, 41, 58, 88, 106, 124, 127, 107, 121, 121,
            77, 82, 100, 49, 43, 55, 56, 53, 63, 27, 12, 8, 26, 10, 8, 50,
            35, 23, 64, 92, 70, 36, 17, 22, 14, 20, 21, 63, 23, 26, 16, 25,
            54, 22, 22, 24, 24, 30, 0, 28, 37, 37, 26, 44, 40, 42, 62, 40,
            44, 32, 37, 11, 53, 40, 42, 3, 51, 62, 52, 61, 1, 11, 37, 45,
            55, 115, 109, 113, 18, 56, 55, 32, 199, 206, 198, 221, 232, 198, 192, 200,
            232, 208, 207, 207, 229, 198, 215, 192, 154, 134, 152, 149, 158, 249, 211, 209,
            214, 214, 194, 145, 139, 151, 152, 149, 218, 234, 252, 225, 174, 178, 172, 161,
            162, 197, 233, 237, 227, 233, 229, 232, 255, 187, 165, 185, 178, 191, 221, 238,
            225, 250, 247, 255, 243, 243, 203, 209, 139, 159, 141, 201, 211, 207, 192, 205,
            178, 150, 148, 190, 174, 130, 133, 129, 159, 137, 139, 217, 195, 223, 208, 221,
            162, 134, 132, 174, 163, 133, 152, 213, 247, 235, 228, 233, 157, 170, 160, 171,
            157, 150, 178, 173, 230, 250, 228, 129, 181, 184, 173, 180, 187, 177, 168, 155,
            189, 191, 180, 180, 164, 157, 167, 186, 68, 125, 77, 91, 93, 70, 67, 67,
            102, 76, 67, 84, 75, 66, 74, 81, 108, 94, 74, 74, 87, 80, 82, 119,
            65, 92, 94, 103, 83, 69, 71, 92, 101, 101, 40, 52, 46, 35, 44, 73,
            109, 96, 117, 108, 99, 105, 112, 37, 39, 59, 94, 112, 108, 114, 86, 110,
            125, 125, 60, 49, 67, 101, 120, 53, 87, 75, 60, 6, 26, 14, 0, 50,
            35, 14, 15, 20, 8, 19, 45, 11, 12, 20, 17, 26, 27, 53, 15, 18,
            28, 58, 30, 7, 25, 30, 23, 16, 21, 15, 41, 61, 43, 111, 113, 109,
            110, 99, 4, 52, 35, 24, 0, 36, 46, 62, 120, 100, 126, 115, 124, 9,
            61, 39, 49, 61, 9, 22, 57, 58, 223, 197, 220, 137, 147, 143, 128, 141,
            242, 194, 201, 197, 249, 230, 201, 202, 207, 213, 204, 153, 131, 159, 144, 157,
            240, 210, 222, 218, 233, 246, 215, 214, 229, 254, 230, 253, 174, 178, 172, 161,
            162, 213, 233, 228, 241, 216, 209, 247, 246, 187, 165, 185, 178, 191, 207, 233,
            243, 231, 229, 226, 182, 170, 180, 185, 202, 162, 134, 159, 129, 134, 143, 136,
            189, 173, 149, 140, 132, 130, 150, 197, 199, 219, 186, 152, 144, 148, 189, 158,
            145, 156, 133, 159, 130, 189, 135, 154, 164, 231, 232, 136, 173, 172, 163, 184,
            172, 183, 159, 149, 191, 183, 161, 229, 231, 251, 148, 188, 191, 187, 150, 174,
            189, 189, 252, 241, 132, 178, 178, 176, 88, 89, 77, 77, 113, 109, 85, 13,
            31, 3, 12, 1, 116, 66, 66, 64, 72, 73, 89, 85, 97, 108, 83, 72,
            64, 80, 85, 110, 100, 82, 82, 80, 120, 110, 102, 106, 107, 47, 49, 45,
            46, 35, 70, 104, 116, 116, 112, 90, 84, 122, 117, 124, 62, 34, 60, 49,
            50, 94, 121, 117, 114, 123, 113, 74, 35, 5, 1, 29, 7, 14, 0, 77,
            95, 67, 76, 65, 42, 6, 23, 17, 37, 53, 25, 20, 27, 95, 65, 93,
            94, 83, 51, 20, 26, 27, 43, 37, 34, 36, 38, 44, 17, 1, 57, 32,
            32, 38, 50, 97, 123, 103, 104, 101, 13, 52, 42, 50, 1, 15, 52, 50,
            60, 54, 15, 31, 35, 58, 54, 48, 216, 139, 149, 137, 130, 143, 228, 194,
            207, 198, 255, 241, 206, 200, 202, 192, 229, 245, 205, 212, 220, 218, 206, 157,
            143, 147, 156, 145, 250, 210, 213, 209, 213, 207, 237, 253, 239, 230, 224, 254,
            162, 190, 160, 173, 166, 197, 237, 247, 238, 243, 252, 248, 234, 250, 188, 160,
            178, 191, 176, 213, 228, 254, 226, 240, 152, 152, 183, 165, 135, 140, 137, 131,
            145, 134, 191, 175, 147, 138, 134, 128, 136, 219, 197, 217, 210, 223, 184, 143,
            155, 133, 149, 131, 133, 168, 184, 156, 169, 174, 166, 186, 171, 144, 159, 185,
            163, 183, 165, 225, 251, 231, 232, 229, 155, 171, 168, 171, 177, 169, 185, 185,
            242, 238, 240, 156, 183, 163, 160, 176, 88, 104, 71, 71, 90, 78, 79, 89,
            104, 80, 79, 79, 107, 70, 80, 81, 95, 73, 114, 74, 81, 81, 16, 29,
            113, 82, 67, 84, 105, 121, 65, 88, 104, 110, 122, 41, 51, 47, 32, 45,
            77, 115, 101, 111, 99, 99, 91, 65, 123, 111, 125, 57, 35, 63, 48, 61,
            81, 127, 127, 98, 115, 115, 75, 81, 11, 31, 13, 73, 83, 79, 64, 77,
            49, 12, 12, 62, 34, 6, 16, 0, 90, 70, 88, 85, 94, 47, 14, 28,
            17, 7, 25, 18, 19, 40, 53, 7, 47, 42, 104, 116, 110, 99, 108, 14,
            35, 48, 37, 30, 21, 51, 37, 34, 63, 123, 101, 121, 114, 127, 30, 52,
            62, 63, 57, 63, 49, 8, 23, 58, 196, 223, 201, 202, 218, 143, 145, 141,
            142, 131, 227, 205, 207, 194, 202, 209, 201, 155, 133, 153, 146, 159, 255, 210,
            223, 195, 209, 223, 223, 210, 199, 149, 183, 171, 164, 169, 193, 233, 234, 228,
            225, 230, 160, 188, 166, 202, 229, 241, 238, 254, 234, 202, 234, 254, 251, 248,
            216, 224, 255, 255, 219, 246, 224, 225, 143, 153, 189, 154, 139, 157, 166, 158,
            141, 141, 174, 142, 146, 130, 174, 150, 149, 149, 171, 140, 156, 149, 153, 158,
            134, 211, 205, 209, 218, 215, 186, 154, 190, 174, 232, 244, 238, 227, 236, 140,
            176, 160, 168, 168, 176, 162, 160, 229, 231, 251, 244, 249, 154, 190, 168, 184,
            242, 238, 240, 253, 246, 148, 184, 188, 79, 69, 92, 9, 19, 15, 0, 13,
            97, 76, 77, 81, 71, 73, 93, 5, 7, 27, 20, 25, 125, 77, 89, 92,
            70, 86, 84, 110, 116, 78, 20, 8, 42, 39, 40, 92, 126, 107, 109, 121,
            103, 103, 95, 67, 127, 39, 57, 37, 85, 125, 126, 112, 125, 122, 86, 110,
            125, 125, 60, 49, 80, 118, 108, 74, 58, 3, 7, 7, 11, 79, 81, 77,
            78, 67, 45, 0, 15, 9, 59, 53, 18, 20, 22, 28, 94, 66, 92, 45,
            26, 28, 30, 20, 53, 24, 25, 24, 63, 37, 33, 42, 47, 59, 37, 34,
            44, 9, 51, 46, 40, 4, 37, 41, 54, 62, 60, 6, 31, 43, 124, 96,
            114, 127, 112, 18, 55, 59, 56, 10, 236, 196, 218, 137, 147, 143, 128, 141,
            238, 198, 193, 197, 134, 154, 132, 137, 154, 248, 217, 213, 210, 218, 206, 226,
            252, 210, 221, 212, 150, 138, 148, 153, 170, 200, 233, 229, 226, 234, 254, 210,
            210, 235, 239, 239, 227, 216, 202, 240, 247, 249, 253, 235, 190, 162, 188, 177,
            178, 208, 241, 253, 250, 200, 192, 236, 154, 142, 200, 212, 206, 195, 204, 160,
            135, 144, 147, 128, 129, 130, 196, 216, 218, 215, 216, 171, 155, 140, 147, 145,
            132, 150, 148, 209, 203, 215, 164, 135, 171, 168, 188, 160, 173, 170, 141, 191,
            167, 162, 138, 178, 169, 169, 150, 160, 188, 190, 170, 171, 191, 179, 143, 178,
            167, 161, 179, 180, 156, 164, 187, 187, 102, 78, 73, 77, 113, 99, 77, 90,
            91, 70, 82, 110, 84, 78, 67, 76, 84, 90, 76, 80, 80, 88, 99, 113,
            83, 68, 73, 84, 68, 100, 64, 84, 108, 109, 66, 122, 97, 97, 64, 104,
            99, 103, 95, 77, 103, 112, 125, 96, 104, 59, 37, 57, 50, 63, 83, 111,
            123, 116, 121, 127, 119, 99, 125, 123, 13, 52, 36, 8, 25, 22, 9, 31,
            66, 94, 64, 53, 7, 20, 15, 32, 20, 15, 10, 0, 52, 12, 19, 19,
            94, 83, 32, 3, 31, 24, 6, 28, 62, 50, 104, 116, 110, 99, 108, 14,
            45, 46, 48, 45, 35, 51, 33, 33, 122, 102, 120, 12, 45, 58, 46, 23,
            33, 60, 62, 5, 47, 39, 49, 117, 151, 139, 132, 137, 239, 204, 216, 196,
            212, 198, 128, 156, 134, 139, 132, 241, 211, 207, 212, 220, 158, 130, 156, 238,
            218, 210, 194, 213, 154, 151, 245, 197, 227, 195, 231, 250, 250, 175, 177, 173,
            174, 163, 193, 244, 242, 239, 204, 234, 233, 239, 184, 164, 190, 204, 232, 252,
            245, 250, 254, 246, 243, 239, 224, 240, 152, 133, 137, 133, 195, 134, 130, 153,
            135, 132, 146, 128, 146, 142, 139, 139, 137, 213, 149, 128, 157, 158, 143, 152,
            153, 150, 151, 150, 159, 153, 147, 219, 169, 164, 165, 168, 187, 187, 164, 227,
            175, 186, 163, 160, 181, 162, 175, 160, 189, 188, 177, 183, 185, 241, 191, 178,
            191, 131, 162, 190, 178, 162, 183, 161, 67, 68, 70, 76, 86, 91, 73, 95,
            76, 66, 76, 12, 79, 73, 80, 64, 93, 73, 89, 77, 87, 80, 82, 78,
            28, 94, 73, 82, 87, 68, 81, 27, 105, 100, 101, 104, 123, 123, 100, 35,
            111, 122, 99, 96, 117, 98, 42, 102, 117, 118, 36, 39, 37, 63, 116, 105,
            102, 99, 99, 43, 57, 56, 65, 123, 1, 5, 7, 30, 0, 58, 31, 8,
            16, 54, 14, 10, 8, 8, 19, 11, 90, 61, 17, 11, 19, 30, 9, 9,
            26, 28, 2, 24, 12, 22, 0, 28, 37, 37, 23, 42, 33, 43, 41, 4,
            54, 38, 45, 108, 5, 40, 49, 43, 46, 23, 49, 55, 53, 112, 40, 50,
            57, 54, 62, 34, 48, 62, 49, 57, 206, 240, 203, 220, 221, 219, 195, 192,
            253, 197, 201, 196, 202, 195, 249, 195, 211, 222, 212, 221, 225, 203, 197, 205,
            215, 195, 209, 214, 211, 232, 199, 220, 240, 238, 185, 185, 190, 160, 163, 233,
            237, 224, 245, 236, 227, 233, 240, 246, 181, 237, 253, 235, 237, 246, 243, 243,
            225, 188, 191, 245, 247, 227, 245, 223, 153, 132, 134, 171, 143, 156, 137, 174,
            144, 134, 129, 149, 131, 131, 187, 164, 142, 219, 197, 217, 191, 155, 152, 143,
            151, 128, 131, 192, 183, 147, 144, 135, 175, 184, 187, 251, 141, 166, 184, 180,
            145, 183, 161, 181, 163, 157, 173, 181, 133, 152, 183, 189, 187, 156, 179, 168,
            188, 167, 162, 168, 151, 179, 176, 167, 79, 88, 91, 106, 65, 66, 65, 76,
            76, 71, 99, 83, 67, 70, 80, 64, 94, 100, 121, 77, 107, 79, 88, 92,
            70, 86, 84, 110, 119, 67, 119, 71, 111, 106, 124, 108, 106, 80, 78, 116,
            93, 74, 100, 84, 118, 99, 101, 113, 127, 127, 71, 91, 103, 64, 85, 121,
            81, 124, 125, 124, 119, 121, 112, 57, 74, 40, 26, 12, 15, 27, 9, 9,
            61, 33, 25, 62, 47, 3, 68, 88, 90, 87, 88, 44, 14, 27, 29, 9,
            23, 23, 47, 51, 15, 40, 61, 17, 106, 118, 104, 10, 33, 34, 60, 44,
            44, 58, 10, 50, 41, 41, 104, 101, 23, 58, 49, 55, 1, 15, 52, 50,
            60, 54, 15, 31, 35, 58, 54, 48, 216, 139, 149, 137, 130, 143, 234, 204,
            218, 252, 240, 201, 201, 201, 193, 250, 244, 206, 213, 219, 219, 205, 156, 128,
            146, 252, 192, 197, 223, 216, 218, 234, 220, 234, 228, 252, 235, 204, 249, 254,
            246, 236, 237, 199, 239, 226, 232, 225, 222, 254, 254, 240, 240, 246, 232, 244,
            253, 253, 192, 248, 245, 252, 248, 252, 153, 159, 167, 153, 154, 134, 131, 131,
            161, 140, 141, 140, 135, 137, 128, 170, 138, 143, 145, 150, 144, 160, 170, 156,
            158, 134, 149, 209, 203, 215, 162, 148, 166, 190, 173, 233, 243, 239, 137, 181,
            178, 166, 174, 178, 163, 134, 167, 177, 179, 173, 177, 173, 167, 149, 175, 178,
            188, 144, 191, 162, 162, 247, 233, 245, 6, 11, 125, 71, 71, 91, 95, 13,
            31, 3, 105, 69, 111, 67, 103, 74, 87, 86, 89, 87, 90, 118, 88, 29,
            15, 19, 96, 84, 68, 68, 91, 91, 64, 120, 103, 103, 72, 102, 126, 126,
            118, 92, 78, 96, 107, 98, 36, 56, 58, 55, 56, 73, 123, 112, 108, 113,
            119, 76, 87, 99, 121, 98, 100, 53, 87, 75, 60, 0, 3, 10, 45, 14,
            22, 10, 22, 8, 18, 30, 46, 22, 21, 21, 42, 24, 10, 26, 92, 64,
            82, 95, 80, 57, 25, 2, 6, 6, 106, 118, 104, 101, 110, 9, 32, 44,
            54, 28, 6, 36, 35, 103, 121, 101, 59, 43, 40, 53, 55, 60, 61, 41,
            59, 60, 62, 126, 57, 52, 32, 48, 222, 134, 219, 221, 220, 202, 205, 192,
            227, 192, 212, 200, 208, 206, 208, 220, 229, 245, 217, 212, 219, 251, 217, 206,
            209, 193, 217, 193, 194, 222, 219, 219, 200, 226, 228, 229, 239, 237, 224, 232,
            199, 237, 244, 243, 255, 216, 192, 228, 238, 254, 219, 248, 237, 250, 207, 233,
            243, 245, 246, 208, 245, 227, 253, 227, 131, 159, 145, 170, 129, 130, 129, 140,
            140, 135, 174, 128, 139, 130, 183, 145, 155, 137, 140, 188, 144, 155, 189, 145,
            158, 172, 180, 144, 143, 167, 134, 156, 188, 170, 188, 172, 130, 160, 175, 172,
            182, 170, 175, 175, 133, 166, 168, 160, 180, 191, 185, 171, 155, 177, 168, 175,
            171, 144, 191, 188, 187, 182, 186, 177, 105, 71, 65, 76, 64, 91, 95, 110,
            77, 78, 80, 64, 72, 94, 103, 74, 84, 79, 89, 90, 74, 124, 83, 80,
            95, 82, 94, 85, 117, 91, 93, 80, 100, 127, 123, 41, 51, 47, 73, 96,
            99, 106, 108, 86, 99, 101, 119, 108, 110, 126, 94, 120, 102, 64, 76, 117,
            125, 125, 117, 78, 88, 98, 121, 119, 15, 25, 38, 6, 26, 10, 31, 44,
            6, 7, 18, 4, 21, 20, 52, 0, 21, 11, 20, 28, 33, 56, 14, 18,
            7, 3, 51, 4, 5, 3, 27, 24, 21, 13, 33, 44, 34, 43, 19, 27,
            35, 47, 53, 36, 53, 4, 43, 43, 46, 58, 59, 45, 29, 48, 49, 48,
            51, 61, 52, 20, 59, 54, 61, 57, 138, 150, 136, 234, 193, 193, 216, 204,
            193, 215, 227, 192, 210, 194, 195, 202, 200, 194, 251, 214, 211, 210, 221, 211,
            214, 227, 209, 195, 211, 217, 192, 234, 222, 242, 248, 236, 200, 230, 233, 225,
            230, 220, 212, 248, 246, 226, 200, 236, 233, 239, 199, 214, 238, 235, 245, 242,
            252, 224, 211, 228, 229, 227, 251, 248, 172, 130, 141, 133, 138, 171, 137, 139,
            139, 141, 137, 149, 143, 136, 138, 166, 149, 150, 149, 152, 144, 155, 159, 136,
            129, 135, 159, 156, 169, 145, 157, 144, 166, 175, 230, 160, 170, 185, 173, 161,
            183, 166, 131, 180, 181, 179, 171, 168, 156, 178, 189, 181, 186, 137, 189, 177,
            167, 182, 147, 190, 187, 186, 181, 187, 78, 7, 8, 127, 79, 67, 89, 72,
            2, 30, 0, 98, 83, 84, 80, 74, 87, 125, 81, 92, 82, 91, 106, 92,
            94, 70, 85, 66, 117, 88, 89, 88, 107, 101, 108, 74, 123, 124, 120, 98,
            111, 92, 70, 104, 99, 107, 96, 90, 76, 122, 116, 108, 123, 108, 60, 32,
            50, 80, 127, 99, 115, 81, 125, 112, 6, 15, 43, 6, 3, 2, 13, 3,
            6, 51, 1, 21, 14, 33, 13, 9, 31, 21, 25, 20, 27, 62, 15, 14,
            27, 20, 30, 20, 18, 40, 48, 20, 62, 46, 12, 38, 45, 58, 33, 40,
            44, 55, 6, 40, 42, 34, 7, 42, 55, 54, 57, 55, 58, 15, 61, 41,
            58, 115, 109, 113, 18, 56, 55, 32, 199, 206, 198, 221, 248, 202, 222, 222,
            203, 204, 206, 226, 201, 202, 201, 196, 212, 223, 253, 212, 223, 214, 208, 254,
            221, 222, 221, 208, 216, 211, 242, 218, 230, 239, 237, 251, 205, 224, 225, 224,
            227, 237, 228, 194, 231, 244, 225, 218, 212, 238, 245, 251, 251, 237, 207, 233,
            243, 231, 229, 226, 217, 231, 241, 251, 143, 143, 183, 173, 143, 155, 137, 174,
            142, 140, 147, 132, 130, 184, 160, 132, 142, 158, 186, 144, 146, 147, 149, 147,
            149, 172, 179, 158, 152, 131, 149, 150, 190, 155, 186, 168, 173, 187, 165, 174,
            167, 156, 129, 179, 163, 166, 155, 151, 191, 189, 189, 171, 187, 177, 191, 184,
            145, 178, 163, 180, 137, 132, 160, 180, 77, 78, 119, 123, 75, 73, 73, 95,
            71, 77, 67, 68, 107, 70, 80, 81, 95, 73, 123, 86, 83, 82, 93, 83,
            86, 31, 16, 97, 68, 86, 87, 65, 99, 104, 109, 86, 79, 125, 105, 108,
            93, 81, 101, 103, 99, 117, 97, 107, 121, 126, 56, 36, 62, 51, 60, 94,
            115, 96, 117, 78, 69, 99, 117, 114, 15, 52, 58, 12, 8, 10, 30, 8,
            12, 0, 5, 65, 91, 71, 41, 4, 14, 15, 29, 11, 61, 16, 18, 9,
            19, 16, 4, 50, 25, 26, 25, 20, 36, 47, 5, 40, 58, 59, 41, 63,
            98, 126, 96, 109, 102, 4, 43, 43, 46, 58, 59, 45, 126, 98, 124, 113,
            114, 16, 63, 63, 34, 54, 55, 33, 254, 210, 216, 204, 142, 146, 140, 129,
            130, 241, 207, 205, 195, 135, 153, 133, 247, 218, 204, 205, 219, 205, 239, 201,
            211, 212, 213, 242, 217, 218, 217, 212, 228, 239, 225, 237, 226, 234, 237, 233,
            221, 239, 225, 246, 255, 226, 246, 234, 232, 242, 255, 240, 240, 254, 232, 244,
            252, 244, 207, 253, 247, 224, 237, 240, 152, 166, 137, 157, 154, 138, 158, 184,
            145, 134, 146, 162, 137, 138, 137, 132, 148, 159, 212, 217, 171, 140, 153, 143,
            210, 206, 208, 221, 214, 187, 145, 148, 174, 148, 132, 168, 185, 182, 169, 191,
            226, 254, 224, 146, 179, 165, 174, 160, 185, 175, 150, 182, 170, 186, 157, 175,
            177, 187, 185, 167, 179, 179, 144, 180, 94, 78, 107, 69, 71, 74, 66, 89,
            97, 76, 77, 81, 71, 73, 93, 107, 85, 79, 93, 122, 81, 82, 81, 92,
            92, 87, 96, 67, 87, 84, 64, 92, 105, 110, 73, 123, 107, 110, 79, 98,
            111, 110, 97, 111, 98, 84, 112, 100, 124, 125, 91, 118, 115, 114, 125, 115,
            118, 67, 98, 120, 121, 101, 125, 97, 19, 47, 29, 12, 49, 43, 13, 25,
            7, 32, 15, 12, 22, 11, 1, 17, 31, 31, 44, 24, 13, 20, 57, 19,
            6, 1, 9, 50, 25, 26, 25, 20, 36, 47, 5, 40, 39, 33, 19, 29,
            42, 44, 46, 36, 25, 9, 49, 40, 56, 62, 42, 26, 49, 50, 44, 60,
            60, 42, 19, 62, 59, 58, 53, 59, 206, 232, 199, 218, 218, 250, 194, 196,
            214, 208, 229, 217, 214, 194, 202, 214, 223, 250, 219, 205, 215, 201, 213, 201,
            203, 240, 223, 220, 219, 214, 218, 209, 204, 226, 250, 250, 250, 208, 194, 236,
            239, 230, 205, 232, 226, 227, 232, 224, 197, 213, 249, 244, 251, 211, 253, 238,
            230, 204, 222, 240, 251, 242, 214, 252, 152, 159, 128, 141, 143, 155, 137, 174,
            135, 143, 140, 190, 182, 143, 139, 139, 159, 164, 182, 140, 147, 157, 153, 143,
            165, 156, 130, 154, 169, 167, 156, 154, 164, 174, 151, 135, 187, 162, 174, 168,
            176, 139, 175, 172, 163, 152, 148, 173, 181, 181, 189, 134, 144, 170, 177, 191,
            183, 161, 128, 180, 164, 164, 187, 187, 105, 68, 69, 68, 79, 65, 72, 1,
            2, 110, 73, 69, 66, 75, 65, 122, 116, 90, 85, 92, 30, 2, 28, 123,
            94, 82, 68, 110, 112, 82, 81, 103, 107, 127, 109, 65, 97, 122, 126, 126,
            86, 106, 109, 100, 71, 100, 112, 108, 108, 114, 108, 96, 93, 112, 113, 112,
            115, 125, 116, 87, 122, 118, 96, 74, 44, 14, 13, 73, 83, 79, 64, 77,
            48, 2, 20, 4, 70, 90, 68, };
            // Runs once, inside the type initializer, and it has to finish before any Load reads
            // data. XOR undoes itself, so running this loop a second time would bring back the
            // stored bytes instead of decoding them further. x is an int, but the cast to byte
            // keeps only the low 8 bits, so the position's share of the key repeats every 256
            // bytes. For example, positions 44 and 300 are both XORed with 44 and 170.
            for (int x = 0; x < data.Length; x++)
                data[x] = (byte) (data[x] ^ x ^ 170);
        }
    }
}
