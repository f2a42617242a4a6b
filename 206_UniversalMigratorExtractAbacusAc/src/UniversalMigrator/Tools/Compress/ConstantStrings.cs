/*
 * Serves 222 fixed strings from one byte table, each through its own numbered getter. The static
 * constructor fills StringBytes and rewrites every byte in place before any getter can run. From
 * then on the table holds plain UTF-8. Each getter returns its slot in Strings if it is already
 * set. Otherwise it passes ReadString its slot number plus a fixed offset and length, and
 * ReadString decodes that range and stores it in the slot, so each range is decoded on first use.
 * The ranges are laid end to end: each starts where the previous one stops, from offset 0 through
 * byte 3745 for slot 221.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Tools.Compress {
    /// <summary>
    /// ConstantStrings class.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class ConstantStrings {
        /// <summary>
        /// S bytes.
        /// </summary>
        internal static byte[] StringBytes;

        /// <summary>
        /// S array.
        /// </summary>
        internal static string[] Strings;

        /// <summary>
        /// Get s 0.
        /// </summary>
        public static string GetS0() {
            // The first call decodes bytes 0 to 29 into slot 0, and later calls take the cached
            // string. GetS1's range starts right after, at 30.
            return Strings[0] ?? ReadString(0, 0, 30);
        }

        /// <summary>
        /// Get s 1.
        /// </summary>
        public static string GetS1() {
            // Covers bytes 30 to 60, which is 31 bytes. The offset 30 is GetS0's offset 0 plus its
            // length 30.
            return Strings[1] ?? ReadString(1, 30, 31);
        }

        /// <summary>
        /// Get s 2.
        /// </summary>
        public static string GetS2() {
            // At 117 bytes this is the second-longest range, bytes 61 to 177. It yields at most
            // 117 characters, fewer if any character takes several UTF-8 bytes.
            return Strings[2] ?? ReadString(2, 61, 117);
        }

        /// <summary>
        /// Get s 3.
        /// </summary>
        public static string GetS3() {
            // Covers bytes 178 to 251, where 178 is 61 plus 117 from GetS2.
            return Strings[3] ?? ReadString(3, 178, 74);
        }

        /// <summary>
        /// Get s 4.
        /// </summary>
        public static string GetS4() {
            // Covers bytes 252 to 275. The next range opens at 276.
            return Strings[4] ?? ReadString(4, 252, 24);
        }

        /// <summary>
        /// Get s 5.
        /// </summary>
        public static string GetS5() {
            // Covers 52 bytes, positions 276 to 327, decoded once and then cached in slot 5.
            return Strings[5] ?? ReadString(5, 276, 52);
        }

        /// <summary>
        /// Get s 6.
        /// </summary>
        public static string GetS6() {
            // Covers bytes 328 to 355, starting at 276 plus 52.
            return Strings[6] ?? ReadString(6, 328, 28);
        }

        /// <summary>
        /// Get s 7.
        /// </summary>
        public static string GetS7() {
            // Covers bytes 356 to 400. Slot 7 stays null until this getter is first called.
            return Strings[7] ?? ReadString(7, 356, 45);
        }

        /// <summary>
        /// Get s 8.
        /// </summary>
        public static string GetS8() {
            // Covers bytes 401 to 426, which is 26 bytes.
            return Strings[8] ?? ReadString(8, 401, 26);
        }

        /// <summary>
        /// Get s 9.
        /// </summary>
        public static string GetS9() {
            // Covers bytes 427 to 439. The next range starts at 427 plus 13, which is 440.
            return Strings[9] ?? ReadString(9, 427, 13);
        }

        /// <summary>
        /// Get s 10.
        /// </summary>
        public static string GetS10() {
            // Covers bytes 440 to 462 and is cached in slot 10.
            return Strings[10] ?? ReadString(10, 440, 23);
        }

        /// <summary>
        /// Get s 11.
        /// </summary>
        public static string GetS11() {
            // Covers bytes 463 to 487, starting at 440 plus 23.
            return Strings[11] ?? ReadString(11, 463, 25);
        }

        /// <summary>
        /// Get s 12.
        /// </summary>
        public static string GetS12() {
            // Covers bytes 488 to 499. The next range starts at 500.
            return Strings[12] ?? ReadString(12, 488, 12);
        }

        /// <summary>
        /// Get s 13.
        /// </summary>
        public static string GetS13() {
            // Covers bytes 500 to 510, which is 11 bytes.
            return Strings[13] ?? ReadString(13, 500, 11);
        }

        /// <summary>
        /// Get s 14.
        /// </summary>
        public static string GetS14() {
            // Covers bytes 511 to 525, starting at 500 plus 11.
            return Strings[14] ?? ReadString(14, 511, 15);
        }

        /// <summary>
        /// Get s 15.
        /// </summary>
        public static string GetS15() {
            // Covers bytes 526 to 534, nine bytes, so the result has at most nine characters.
            return Strings[15] ?? ReadString(15, 526, 9);
        }

        /// <summary>
        /// Get s 16.
        /// </summary>
        public static string GetS16() {
            // Covers bytes 535 to 556. The next range starts at 557.
            return Strings[16] ?? ReadString(16, 535, 22);
        }

        /// <summary>
        /// Get s 17.
        /// </summary>
        public static string GetS17() {
            // Covers three bytes, 557 to 559, so the result has at most three characters.
            return Strings[17] ?? ReadString(17, 557, 3);
        }

        /// <summary>
        /// Get s 18.
        /// </summary>
        public static string GetS18() {
            // Covers two bytes, 560 and 561.
            return Strings[18] ?? ReadString(18, 560, 2);
        }

        /// <summary>
        /// Get s 19.
        /// </summary>
        public static string GetS19() {
            // Covers bytes 562 to 576, starting at 560 plus 2.
            return Strings[19] ?? ReadString(19, 562, 15);
        }

        /// <summary>
        /// Get s 20.
        /// </summary>
        public static string GetS20() {
            // Covers bytes 577 to 596. The next range starts at 597.
            return Strings[20] ?? ReadString(20, 577, 20);
        }

        /// <summary>
        /// Get s 21.
        /// </summary>
        public static string GetS21() {
            // Covers bytes 597 to 629, which is 33 bytes.
            return Strings[21] ?? ReadString(21, 597, 33);
        }

        /// <summary>
        /// Get s 22.
        /// </summary>
        public static string GetS22() {
            // Covers bytes 630 to 661, starting at 597 plus 33.
            return Strings[22] ?? ReadString(22, 630, 32);
        }

        /// <summary>
        /// Get s 23.
        /// </summary>
        public static string GetS23() {
            // Covers bytes 662 to 692. The next range starts at 693.
            return Strings[23] ?? ReadString(23, 662, 31);
        }

        /// <summary>
        /// Get s 24.
        /// </summary>
        public static string GetS24() {
            // Covers bytes 693 to 711, which is 19 bytes.
            return Strings[24] ?? ReadString(24, 693, 19);
        }

        /// <summary>
        /// Get s 25.
        /// </summary>
        public static string GetS25() {
            // Covers bytes 712 to 730, another 19-byte range, starting at 693 plus 19.
            return Strings[25] ?? ReadString(25, 712, 19);
        }

        /// <summary>
        /// Get s 26.
        /// </summary>
        public static string GetS26() {
            // Covers bytes 731 to 753. The next range starts at 754.
            return Strings[26] ?? ReadString(26, 731, 23);
        }

        /// <summary>
        /// Get s 27.
        /// </summary>
        public static string GetS27() {
            // Covers bytes 754 to 789, which is 36 bytes.
            return Strings[27] ?? ReadString(27, 754, 36);
        }

        /// <summary>
        /// Get s 28.
        /// </summary>
        public static string GetS28() {
            // Covers bytes 790 to 829, starting at 754 plus 36.
            return Strings[28] ?? ReadString(28, 790, 40);
        }

        /// <summary>
        /// Get s 29.
        /// </summary>
        public static string GetS29() {
            // Covers bytes 830 to 864. The next range starts at 865.
            return Strings[29] ?? ReadString(29, 830, 35);
        }

        /// <summary>
        /// Get s 30.
        /// </summary>
        public static string GetS30() {
            // Covers bytes 865 to 886, which is 22 bytes.
            return Strings[30] ?? ReadString(30, 865, 22);
        }

        /// <summary>
        /// Get s 31.
        /// </summary>
        public static string GetS31() {
            // Covers bytes 887 to 921, starting at 865 plus 22.
            return Strings[31] ?? ReadString(31, 887, 35);
        }

        /// <summary>
        /// Get s 32.
        /// </summary>
        public static string GetS32() {
            // Covers bytes 922 to 946. The next range starts at 947.
            return Strings[32] ?? ReadString(32, 922, 25);
        }

        /// <summary>
        /// Get s 33.
        /// </summary>
        public static string GetS33() {
            // Covers bytes 947 to 992, which is 46 bytes.
            return Strings[33] ?? ReadString(33, 947, 46);
        }

        /// <summary>
        /// Get s 34.
        /// </summary>
        public static string GetS34() {
            // Covers bytes 993 to 1033, starting at 947 plus 46.
            return Strings[34] ?? ReadString(34, 993, 41);
        }

        /// <summary>
        /// Get s 35.
        /// </summary>
        public static string GetS35() {
            // Covers bytes 1034 to 1069. The next range starts at 1070.
            return Strings[35] ?? ReadString(35, 1034, 36);
        }

        /// <summary>
        /// Get s 36.
        /// </summary>
        public static string GetS36() {
            // Covers bytes 1070 to 1097, which is 28 bytes.
            return Strings[36] ?? ReadString(36, 1070, 28);
        }

        /// <summary>
        /// Get s 37.
        /// </summary>
        public static string GetS37() {
            // Covers bytes 1098 to 1119, starting at 1070 plus 28.
            return Strings[37] ?? ReadString(37, 1098, 22);
        }

        /// <summary>
        /// Get s 38.
        /// </summary>
        public static string GetS38() {
            // Covers bytes 1120 to 1158. The next range starts at 1159.
            return Strings[38] ?? ReadString(38, 1120, 39);
        }

        /// <summary>
        /// Get s 39.
        /// </summary>
        public static string GetS39() {
            // Covers bytes 1159 to 1196, which is 38 bytes.
            return Strings[39] ?? ReadString(39, 1159, 38);
        }

        /// <summary>
        /// Get s 40.
        /// </summary>
        public static string GetS40() {
            // Covers bytes 1197 to 1204, starting at 1159 plus 38.
            return Strings[40] ?? ReadString(40, 1197, 8);
        }

        /// <summary>
        /// Get s 41.
        /// </summary>
        public static string GetS41() {
            // Covers bytes 1205 to 1217. The next range starts at 1218.
            return Strings[41] ?? ReadString(41, 1205, 13);
        }

        /// <summary>
        /// Get s 42.
        /// </summary>
        public static string GetS42() {
            // Covers bytes 1218 to 1232, which is 15 bytes.
            return Strings[42] ?? ReadString(42, 1218, 15);
        }

        /// <summary>
        /// Get s 43.
        /// </summary>
        public static string GetS43() {
            // Covers bytes 1233 to 1249, starting at 1218 plus 15.
            return Strings[43] ?? ReadString(43, 1233, 17);
        }

        /// <summary>
        /// Get s 44.
        /// </summary>
        public static string GetS44() {
            // Covers bytes 1250 to 1260. The next range starts at 1261.
            return Strings[44] ?? ReadString(44, 1250, 11);
        }

        /// <summary>
        /// Get s 45.
        /// </summary>
        public static string GetS45() {
            // Covers bytes 1261 to 1269, which is nine bytes.
            return Strings[45] ?? ReadString(45, 1261, 9);
        }

        /// <summary>
        /// Get s 46.
        /// </summary>
        public static string GetS46() {
            // Covers bytes 1270 to 1282, starting at 1261 plus 9.
            return Strings[46] ?? ReadString(46, 1270, 13);
        }

        /// <summary>
        /// Get s 47.
        /// </summary>
        public static string GetS47() {
            // Covers bytes 1283 to 1291. The next range starts at 1292.
            return Strings[47] ?? ReadString(47, 1283, 9);
        }

        /// <summary>
        /// Get s 48.
        /// </summary>
        public static string GetS48() {
            // Covers bytes 1292 to 1302, which is 11 bytes.
            return Strings[48] ?? ReadString(48, 1292, 11);
        }

        /// <summary>
        /// Get s 49.
        /// </summary>
        public static string GetS49() {
            // Covers bytes 1303 to 1328, starting at 1292 plus 11.
            return Strings[49] ?? ReadString(49, 1303, 26);
        }

        /// <summary>
        /// Get s 50.
        /// </summary>
        public static string GetS50() {
            // Covers bytes 1329 to 1345. The next range starts at 1346.
            return Strings[50] ?? ReadString(50, 1329, 17);
        }

        /// <summary>
        /// Get s 51.
        /// </summary>
        public static string GetS51() {
            // Covers bytes 1346 to 1364, which is 19 bytes.
            return Strings[51] ?? ReadString(51, 1346, 19);
        }

        /// <summary>
        /// Get s 52.
        /// </summary>
        public static string GetS52() {
            // Covers bytes 1365 to 1373, starting at 1346 plus 19.
            return Strings[52] ?? ReadString(52, 1365, 9);
        }

        /// <summary>
        /// Get s 53.
        /// </summary>
        public static string GetS53() {
            // Covers bytes 1374 to 1392. The next range starts at 1393.
            return Strings[53] ?? ReadString(53, 1374, 19);
        }

        /// <summary>
        /// Get s 54.
        /// </summary>
        public static string GetS54() {
            // Covers bytes 1393 to 1411, which is 19 bytes.
            return Strings[54] ?? ReadString(54, 1393, 19);
        }

        /// <summary>
        /// Get s 55.
        /// </summary>
        public static string GetS55() {
            // Covers bytes 1412 to 1424, starting at 1393 plus 19.
            return Strings[55] ?? ReadString(55, 1412, 13);
        }

        /// <summary>
        /// Get s 56.
        /// </summary>
        public static string GetS56() {
            // This is the first of four two-byte ranges in a row, covering 1425 and 1426.
            return Strings[56] ?? ReadString(56, 1425, 2);
        }

        /// <summary>
        /// Get s 57.
        /// </summary>
        public static string GetS57() {
            // Covers the two bytes 1427 and 1428.
            return Strings[57] ?? ReadString(57, 1427, 2);
        }

        /// <summary>
        /// Get s 58.
        /// </summary>
        public static string GetS58() {
            // Covers the two bytes 1429 and 1430.
            return Strings[58] ?? ReadString(58, 1429, 2);
        }

        /// <summary>
        /// Get s 59.
        /// </summary>
        public static string GetS59() {
            // Covers the two bytes 1431 and 1432, closing the run of two-byte ranges.
            return Strings[59] ?? ReadString(59, 1431, 2);
        }

        /// <summary>
        /// Get s 60.
        /// </summary>
        public static string GetS60() {
            // Covers bytes 1433 to 1441, starting at 1431 plus 2.
            return Strings[60] ?? ReadString(60, 1433, 9);
        }

        /// <summary>
        /// Get s 61.
        /// </summary>
        public static string GetS61() {
            // Covers bytes 1442 to 1452. The next range starts at 1453.
            return Strings[61] ?? ReadString(61, 1442, 11);
        }

        /// <summary>
        /// Get s 62.
        /// </summary>
        public static string GetS62() {
            // Covers bytes 1453 to 1469, which is 17 bytes.
            return Strings[62] ?? ReadString(62, 1453, 17);
        }

        /// <summary>
        /// Get s 63.
        /// </summary>
        public static string GetS63() {
            // Covers bytes 1470 to 1486, starting at 1453 plus 17.
            return Strings[63] ?? ReadString(63, 1470, 17);
        }

        /// <summary>
        /// Get s 64.
        /// </summary>
        public static string GetS64() {
            // Covers bytes 1487 to 1498. The next range starts at 1499.
            return Strings[64] ?? ReadString(64, 1487, 12);
        }

        /// <summary>
        /// Get s 65.
        /// </summary>
        public static string GetS65() {
            // Covers bytes 1499 to 1515, which is 17 bytes.
            return Strings[65] ?? ReadString(65, 1499, 17);
        }

        /// <summary>
        /// Get s 66.
        /// </summary>
        public static string GetS66() {
            // Covers bytes 1516 to 1528, starting at 1499 plus 17.
            return Strings[66] ?? ReadString(66, 1516, 13);
        }

        /// <summary>
        /// Get s 67.
        /// </summary>
        public static string GetS67() {
            // Covers bytes 1529 to 1541. The next range starts at 1542.
            return Strings[67] ?? ReadString(67, 1529, 13);
        }

        /// <summary>
        /// Get s 68.
        /// </summary>
        public static string GetS68() {
            // Covers bytes 1542 to 1553, which is 12 bytes.
            return Strings[68] ?? ReadString(68, 1542, 12);
        }

        /// <summary>
        /// Get s 69.
        /// </summary>
        public static string GetS69() {
            // Covers bytes 1554 to 1567, starting at 1542 plus 12.
            return Strings[69] ?? ReadString(69, 1554, 14);
        }

        /// <summary>
        /// Get s 70.
        /// </summary>
        public static string GetS70() {
            // Covers bytes 1568 to 1609, which is 42 bytes. The next range starts at 1610.
            return Strings[70] ?? ReadString(70, 1568, 42);
        }

        /// <summary>
        /// Get s 71.
        /// </summary>
        public static string GetS71() {
            // Covers bytes 1610 to 1622, starting at 1568 plus 42.
            return Strings[71] ?? ReadString(71, 1610, 13);
        }

        /// <summary>
        /// Get s 72.
        /// </summary>
        public static string GetS72() {
            // Covers bytes 1623 to 1641. The next range starts at 1642.
            return Strings[72] ?? ReadString(72, 1623, 19);
        }

        /// <summary>
        /// Get s 73.
        /// </summary>
        public static string GetS73() {
            // Covers bytes 1642 to 1657, which is 16 bytes.
            return Strings[73] ?? ReadString(73, 1642, 16);
        }

        /// <summary>
        /// Get s 74.
        /// </summary>
        public static string GetS74() {
            // Covers bytes 1658 to 1678, starting at 1642 plus 16.
            return Strings[74] ?? ReadString(74, 1658, 21);
        }

        /// <summary>
        /// Get s 75.
        /// </summary>
        public static string GetS75() {
            // Covers bytes 1679 to 1699. The next range starts at 1700.
            return Strings[75] ?? ReadString(75, 1679, 21);
        }

        /// <summary>
        /// Get s 76.
        /// </summary>
        public static string GetS76() {
            // Covers bytes 1700 to 1716, which is 17 bytes.
            return Strings[76] ?? ReadString(76, 1700, 17);
        }

        /// <summary>
        /// Get s 77.
        /// </summary>
        public static string GetS77() {
            // Covers bytes 1717 to 1727, starting at 1700 plus 17.
            return Strings[77] ?? ReadString(77, 1717, 11);
        }

        /// <summary>
        /// Get s 78.
        /// </summary>
        public static string GetS78() {
            // This is the first of six one-byte ranges in a row. It covers byte 1728 alone, which
            // decodes to one character.
            return Strings[78] ?? ReadString(78, 1728, 1);
        }

        /// <summary>
        /// Get s 79.
        /// </summary>
        public static string GetS79() {
            // Covers byte 1729 alone.
            return Strings[79] ?? ReadString(79, 1729, 1);
        }

        /// <summary>
        /// Get s 80.
        /// </summary>
        public static string GetS80() {
            // Covers byte 1730 alone.
            return Strings[80] ?? ReadString(80, 1730, 1);
        }

        /// <summary>
        /// Get s 81.
        /// </summary>
        public static string GetS81() {
            // Covers byte 1731 alone.
            return Strings[81] ?? ReadString(81, 1731, 1);
        }

        /// <summary>
        /// Get s 82.
        /// </summary>
        public static string GetS82() {
            // Covers byte 1732 alone.
            return Strings[82] ?? ReadString(82, 1732, 1);
        }

        /// <summary>
        /// Get s 83.
        /// </summary>
        public static string GetS83() {
            // Covers byte 1733 alone, the last of the six one-byte ranges.
            return Strings[83] ?? ReadString(83, 1733, 1);
        }

        /// <summary>
        /// Get s 84.
        /// </summary>
        public static string GetS84() {
            // Covers bytes 1734 to 1750, starting at 1733 plus 1.
            return Strings[84] ?? ReadString(84, 1734, 17);
        }

        /// <summary>
        /// Get s 85.
        /// </summary>
        public static string GetS85() {
            // Covers bytes 1751 to 1762. The next range starts at 1763.
            return Strings[85] ?? ReadString(85, 1751, 12);
        }

        /// <summary>
        /// Get s 86.
        /// </summary>
        public static string GetS86() {
            // Covers bytes 1763 to 1773, which is 11 bytes.
            return Strings[86] ?? ReadString(86, 1763, 11);
        }

        /// <summary>
        /// Get s 87.
        /// </summary>
        public static string GetS87() {
            // Covers bytes 1774 to 1809, starting at 1763 plus 11.
            return Strings[87] ?? ReadString(87, 1774, 36);
        }

        /// <summary>
        /// Get s 88.
        /// </summary>
        public static string GetS88() {
            // Covers bytes 1810 to 1832. The next range starts at 1833.
            return Strings[88] ?? ReadString(88, 1810, 23);
        }

        /// <summary>
        /// Get s 89.
        /// </summary>
        public static string GetS89() {
            // Covers bytes 1833 to 1839, which is seven bytes.
            return Strings[89] ?? ReadString(89, 1833, 7);
        }

        /// <summary>
        /// Get s 90.
        /// </summary>
        public static string GetS90() {
            // Covers bytes 1840 to 1851, starting at 1833 plus 7.
            return Strings[90] ?? ReadString(90, 1840, 12);
        }

        /// <summary>
        /// Get s 91.
        /// </summary>
        public static string GetS91() {
            // Covers bytes 1852 to 1858. The next range starts at 1859.
            return Strings[91] ?? ReadString(91, 1852, 7);
        }

        /// <summary>
        /// Get s 92.
        /// </summary>
        public static string GetS92() {
            // Covers bytes 1859 to 1870, which is 12 bytes.
            return Strings[92] ?? ReadString(92, 1859, 12);
        }

        /// <summary>
        /// Get s 93.
        /// </summary>
        public static string GetS93() {
            // Covers byte 1871 alone, so it decodes to one character.
            return Strings[93] ?? ReadString(93, 1871, 1);
        }

        /// <summary>
        /// Get s 94.
        /// </summary>
        public static string GetS94() {
            // Covers bytes 1872 to 1875, starting at 1871 plus 1.
            return Strings[94] ?? ReadString(94, 1872, 4);
        }

        /// <summary>
        /// Get s 95.
        /// </summary>
        public static string GetS95() {
            // Covers bytes 1876 to 1881. The next range starts at 1882.
            return Strings[95] ?? ReadString(95, 1876, 6);
        }

        /// <summary>
        /// Get s 96.
        /// </summary>
        public static string GetS96() {
            // Covers bytes 1882 to 1893, which is 12 bytes.
            return Strings[96] ?? ReadString(96, 1882, 12);
        }

        /// <summary>
        /// Get s 97.
        /// </summary>
        public static string GetS97() {
            // Covers bytes 1894 to 1930, starting at 1882 plus 12.
            return Strings[97] ?? ReadString(97, 1894, 37);
        }

        /// <summary>
        /// Get s 98.
        /// </summary>
        public static string GetS98() {
            // Covers bytes 1931 to 1936. The next range starts at 1937.
            return Strings[98] ?? ReadString(98, 1931, 6);
        }

        /// <summary>
        /// Get s 99.
        /// </summary>
        public static string GetS99() {
            // Covers bytes 1937 to 1966, which is 30 bytes.
            return Strings[99] ?? ReadString(99, 1937, 30);
        }

        /// <summary>
        /// Get s 100.
        /// </summary>
        public static string GetS100() {
            // Covers bytes 1967 to 1978, starting at 1937 plus 30.
            return Strings[100] ?? ReadString(100, 1967, 12);
        }

        /// <summary>
        /// Get s 101.
        /// </summary>
        public static string GetS101() {
            // Covers bytes 1979 to 1989. The next range starts at 1990.
            return Strings[101] ?? ReadString(101, 1979, 11);
        }

        /// <summary>
        /// Get s 102.
        /// </summary>
        public static string GetS102() {
            // Covers bytes 1990 to 1998, which is nine bytes.
            return Strings[102] ?? ReadString(102, 1990, 9);
        }

        /// <summary>
        /// Get s 103.
        /// </summary>
        public static string GetS103() {
            // Covers bytes 1999 to 2006, starting at 1990 plus 9.
            return Strings[103] ?? ReadString(103, 1999, 8);
        }

        /// <summary>
        /// Get s 104.
        /// </summary>
        public static string GetS104() {
            // Covers bytes 2007 to 2019. The next range starts at 2020.
            return Strings[104] ?? ReadString(104, 2007, 13);
        }

        /// <summary>
        /// Get s 105.
        /// </summary>
        public static string GetS105() {
            // Covers bytes 2020 to 2035, which is 16 bytes.
            return Strings[105] ?? ReadString(105, 2020, 16);
        }

        /// <summary>
        /// Get s 106.
        /// </summary>
        public static string GetS106() {
            // Covers bytes 2036 to 2049, starting at 2020 plus 16.
            return Strings[106] ?? ReadString(106, 2036, 14);
        }

        /// <summary>
        /// Get s 107.
        /// </summary>
        public static string GetS107() {
            // Covers bytes 2050 to 2061. The next range starts at 2062.
            return Strings[107] ?? ReadString(107, 2050, 12);
        }

        /// <summary>
        /// Get s 108.
        /// </summary>
        public static string GetS108() {
            // Covers bytes 2062 to 2083, which is 22 bytes.
            return Strings[108] ?? ReadString(108, 2062, 22);
        }

        /// <summary>
        /// Get s 109.
        /// </summary>
        public static string GetS109() {
            // Covers bytes 2084 to 2102, starting at 2062 plus 22.
            return Strings[109] ?? ReadString(109, 2084, 19);
        }

        /// <summary>
        /// Get s 110.
        /// </summary>
        public static string GetS110() {
            // Covers bytes 2103 to 2111. The next range starts at 2112.
            return Strings[110] ?? ReadString(110, 2103, 9);
        }

        /// <summary>
        /// Get s 111.
        /// </summary>
        public static string GetS111() {
            // Covers bytes 2112 to 2118, which is seven bytes.
            return Strings[111] ?? ReadString(111, 2112, 7);
        }

        /// <summary>
        /// Get s 112.
        /// </summary>
        public static string GetS112() {
            // Covers bytes 2119 to 2130, starting at 2112 plus 7.
            return Strings[112] ?? ReadString(112, 2119, 12);
        }

        /// <summary>
        /// Get s 113.
        /// </summary>
        public static string GetS113() {
            // Covers bytes 2131 to 2142. The next range starts at 2143.
            return Strings[113] ?? ReadString(113, 2131, 12);
        }

        /// <summary>
        /// Get s 114.
        /// </summary>
        public static string GetS114() {
            // Covers bytes 2143 to 2156, which is 14 bytes.
            return Strings[114] ?? ReadString(114, 2143, 14);
        }

        /// <summary>
        /// Get s 115.
        /// </summary>
        public static string GetS115() {
            // Covers bytes 2157 to 2170, starting at 2143 plus 14.
            return Strings[115] ?? ReadString(115, 2157, 14);
        }

        /// <summary>
        /// Get s 116.
        /// </summary>
        public static string GetS116() {
            // Covers bytes 2171 to 2184. The next range starts at 2185.
            return Strings[116] ?? ReadString(116, 2171, 14);
        }

        /// <summary>
        /// Get s 117.
        /// </summary>
        public static string GetS117() {
            // Covers bytes 2185 to 2188, which is four bytes.
            return Strings[117] ?? ReadString(117, 2185, 4);
        }

        /// <summary>
        /// Get s 118.
        /// </summary>
        public static string GetS118() {
            // Covers bytes 2189 to 2193, starting at 2185 plus 4.
            return Strings[118] ?? ReadString(118, 2189, 5);
        }

        /// <summary>
        /// Get s 119.
        /// </summary>
        public static string GetS119() {
            // Covers bytes 2194 to 2201. The next range starts at 2202.
            return Strings[119] ?? ReadString(119, 2194, 8);
        }

        /// <summary>
        /// Get s 120.
        /// </summary>
        public static string GetS120() {
            // Covers bytes 2202 to 2208, which is seven bytes.
            return Strings[120] ?? ReadString(120, 2202, 7);
        }

        /// <summary>
        /// Get s 121.
        /// </summary>
        public static string GetS121() {
            // Covers bytes 2209 to 2220, starting at 2202 plus 7.
            return Strings[121] ?? ReadString(121, 2209, 12);
        }

        /// <summary>
        /// Get s 122.
        /// </summary>
        public static string GetS122() {
            // Covers bytes 2221 to 2228. The next range starts at 2229.
            return Strings[122] ?? ReadString(122, 2221, 8);
        }

        /// <summary>
        /// Get s 123.
        /// </summary>
        public static string GetS123() {
            // Covers bytes 2229 to 2242, which is 14 bytes.
            return Strings[123] ?? ReadString(123, 2229, 14);
        }

        /// <summary>
        /// Get s 124.
        /// </summary>
        public static string GetS124() {
            // Covers bytes 2243 to 2250, starting at 2229 plus 14.
            return Strings[124] ?? ReadString(124, 2243, 8);
        }

        /// <summary>
        /// Get s 125.
        /// </summary>
        public static string GetS125() {
            // Covers bytes 2251 to 2260. The next range starts at 2261.
            return Strings[125] ?? ReadString(125, 2251, 10);
        }

        /// <summary>
        /// Get s 126.
        /// </summary>
        public static string GetS126() {
            // Covers bytes 2261 to 2276, which is 16 bytes.
            return Strings[126] ?? ReadString(126, 2261, 16);
        }

        /// <summary>
        /// Get s 127.
        /// </summary>
        public static string GetS127() {
            // Covers bytes 2277 to 2309, starting at 2261 plus 16.
            return Strings[127] ?? ReadString(127, 2277, 33);
        }

        /// <summary>
        /// Get s 128.
        /// </summary>
        public static string GetS128() {
            // Covers bytes 2310 to 2315. The next range starts at 2316.
            return Strings[128] ?? ReadString(128, 2310, 6);
        }

        /// <summary>
        /// Get s 129.
        /// </summary>
        public static string GetS129() {
            // Covers bytes 2316 to 2339, which is 24 bytes.
            return Strings[129] ?? ReadString(129, 2316, 24);
        }

        /// <summary>
        /// Get s 130.
        /// </summary>
        public static string GetS130() {
            // Covers bytes 2340 to 2362, starting at 2316 plus 24.
            return Strings[130] ?? ReadString(130, 2340, 23);
        }

        /// <summary>
        /// Get s 131.
        /// </summary>
        public static string GetS131() {
            // Covers bytes 2363 to 2376. The next range starts at 2377.
            return Strings[131] ?? ReadString(131, 2363, 14);
        }

        /// <summary>
        /// Get s 132.
        /// </summary>
        public static string GetS132() {
            // Covers bytes 2377 to 2388, which is 12 bytes.
            return Strings[132] ?? ReadString(132, 2377, 12);
        }

        /// <summary>
        /// Get s 133.
        /// </summary>
        public static string GetS133() {
            // Covers bytes 2389 to 2404, starting at 2377 plus 12.
            return Strings[133] ?? ReadString(133, 2389, 16);
        }

        /// <summary>
        /// Get s 134.
        /// </summary>
        public static string GetS134() {
            // Covers bytes 2405 to 2420. The next range starts at 2421.
            return Strings[134] ?? ReadString(134, 2405, 16);
        }

        /// <summary>
        /// Get s 135.
        /// </summary>
        public static string GetS135() {
            // Covers bytes 2421 to 2437, which is 17 bytes.
            return Strings[135] ?? ReadString(135, 2421, 17);
        }

        /// <summary>
        /// Get s 136.
        /// </summary>
        public static string GetS136() {
            // Covers bytes 2438 to 2454, starting at 2421 plus 17.
            return Strings[136] ?? ReadString(136, 2438, 17);
        }

        /// <summary>
        /// Get s 137.
        /// </summary>
        public static string GetS137() {
            // Covers bytes 2455 to 2471. The next range starts at 2472.
            return Strings[137] ?? ReadString(137, 2455, 17);
        }

        /// <summary>
        /// Get s 138.
        /// </summary>
        public static string GetS138() {
            // Covers bytes 2472 to 2487, which is 16 bytes.
            return Strings[138] ?? ReadString(138, 2472, 16);
        }

        /// <summary>
        /// Get s 139.
        /// </summary>
        public static string GetS139() {
            // Covers bytes 2488 to 2505, starting at 2472 plus 16.
            return Strings[139] ?? ReadString(139, 2488, 18);
        }

        /// <summary>
        /// Get s 140.
        /// </summary>
        public static string GetS140() {
            // Covers bytes 2506 to 2527. The next range starts at 2528.
            return Strings[140] ?? ReadString(140, 2506, 22);
        }

        /// <summary>
        /// Get s 141.
        /// </summary>
        public static string GetS141() {
            // Covers bytes 2528 to 2546, which is 19 bytes.
            return Strings[141] ?? ReadString(141, 2528, 19);
        }

        /// <summary>
        /// Get s 142.
        /// </summary>
        public static string GetS142() {
            // Covers bytes 2547 to 2557, starting at 2528 plus 19.
            return Strings[142] ?? ReadString(142, 2547, 11);
        }

        /// <summary>
        /// Get s 143.
        /// </summary>
        public static string GetS143() {
            // Covers bytes 2558 to 2570. The next range starts at 2571.
            return Strings[143] ?? ReadString(143, 2558, 13);
        }

        /// <summary>
        /// Get s 144.
        /// </summary>
        public static string GetS144() {
            // Covers bytes 2571 to 2589, which is 19 bytes.
            return Strings[144] ?? ReadString(144, 2571, 19);
        }

        /// <summary>
        /// Get s 145.
        /// </summary>
        public static string GetS145() {
            // Covers bytes 2590 to 2606, starting at 2571 plus 19.
            return Strings[145] ?? ReadString(145, 2590, 17);
        }

        /// <summary>
        /// Get s 146.
        /// </summary>
        public static string GetS146() {
            // Covers bytes 2607 to 2621. The next range starts at 2622.
            return Strings[146] ?? ReadString(146, 2607, 15);
        }

        /// <summary>
        /// Get s 147.
        /// </summary>
        public static string GetS147() {
            // Covers bytes 2622 to 2642, which is 21 bytes.
            return Strings[147] ?? ReadString(147, 2622, 21);
        }

        /// <summary>
        /// Get s 148.
        /// </summary>
        public static string GetS148() {
            // Covers bytes 2643 to 2658, starting at 2622 plus 21.
            return Strings[148] ?? ReadString(148, 2643, 16);
        }

        /// <summary>
        /// Get s 149.
        /// </summary>
        public static string GetS149() {
            // Covers bytes 2659 to 2671. The next range starts at 2672.
            return Strings[149] ?? ReadString(149, 2659, 13);
        }

        /// <summary>
        /// Get s 150.
        /// </summary>
        public static string GetS150() {
            // Covers bytes 2672 to 2682, which is 11 bytes.
            return Strings[150] ?? ReadString(150, 2672, 11);
        }

        /// <summary>
        /// Get s 151.
        /// </summary>
        public static string GetS151() {
            // Covers byte 2683 alone, so it decodes to one character.
            return Strings[151] ?? ReadString(151, 2683, 1);
        }

        /// <summary>
        /// Get s 152.
        /// </summary>
        public static string GetS152() {
            // Covers bytes 2684 to 2699, starting at 2683 plus 1.
            return Strings[152] ?? ReadString(152, 2684, 16);
        }

        /// <summary>
        /// Get s 153.
        /// </summary>
        public static string GetS153() {
            // Covers bytes 2700 to 2713. The next range starts at 2714.
            return Strings[153] ?? ReadString(153, 2700, 14);
        }

        /// <summary>
        /// Get s 154.
        /// </summary>
        public static string GetS154() {
            // Covers bytes 2714 to 2725, which is 12 bytes.
            return Strings[154] ?? ReadString(154, 2714, 12);
        }

        /// <summary>
        /// Get s 155.
        /// </summary>
        public static string GetS155() {
            // Covers bytes 2726 to 2739, starting at 2714 plus 12.
            return Strings[155] ?? ReadString(155, 2726, 14);
        }

        /// <summary>
        /// Get s 156.
        /// </summary>
        public static string GetS156() {
            // Covers bytes 2740 to 2748. The next range starts at 2749.
            return Strings[156] ?? ReadString(156, 2740, 9);
        }

        /// <summary>
        /// Get s 157.
        /// </summary>
        public static string GetS157() {
            // Covers bytes 2749 to 2751, which is three bytes.
            return Strings[157] ?? ReadString(157, 2749, 3);
        }

        /// <summary>
        /// Get s 158.
        /// </summary>
        public static string GetS158() {
            // Covers bytes 2752 to 2765, starting at 2749 plus 3.
            return Strings[158] ?? ReadString(158, 2752, 14);
        }

        /// <summary>
        /// Get s 159.
        /// </summary>
        public static string GetS159() {
            // Covers bytes 2766 to 2775. The next range starts at 2776.
            return Strings[159] ?? ReadString(159, 2766, 10);
        }

        /// <summary>
        /// Get s 160.
        /// </summary>
        public static string GetS160() {
            // Covers bytes 2776 to 2786, which is 11 bytes.
            return Strings[160] ?? ReadString(160, 2776, 11);
        }

        /// <summary>
        /// Get s 161.
        /// </summary>
        public static string GetS161() {
            // At 97 bytes, positions 2787 to 2883, this is the longest range in the table. It
            // yields at most 97 characters.
            return Strings[161] ?? ReadString(161, 2787, 97);
        }

        /// <summary>
        /// Get s 162.
        /// </summary>
        public static string GetS162() {
            // Covers bytes 2884 to 2889, starting at 2787 plus 97.
            return Strings[162] ?? ReadString(162, 2884, 6);
        }

        /// <summary>
        /// Get s 163.
        /// </summary>
        public static string GetS163() {
            // Covers bytes 2890 to 2903. The next range starts at 2904.
            return Strings[163] ?? ReadString(163, 2890, 14);
        }

        /// <summary>
        /// Get s 164.
        /// </summary>
        public static string GetS164() {
            // Covers bytes 2904 to 2916, which is 13 bytes.
            return Strings[164] ?? ReadString(164, 2904, 13);
        }

        /// <summary>
        /// Get s 165.
        /// </summary>
        public static string GetS165() {
            // Covers bytes 2917 to 2929, starting at 2904 plus 13.
            return Strings[165] ?? ReadString(165, 2917, 13);
        }

        /// <summary>
        /// Get s 166.
        /// </summary>
        public static string GetS166() {
            // Covers bytes 2930 to 2938. The next range starts at 2939.
            return Strings[166] ?? ReadString(166, 2930, 9);
        }

        /// <summary>
        /// Get s 167.
        /// </summary>
        public static string GetS167() {
            // Covers bytes 2939 to 2949, which is 11 bytes.
            return Strings[167] ?? ReadString(167, 2939, 11);
        }

        /// <summary>
        /// Get s 168.
        /// </summary>
        public static string GetS168() {
            // Covers bytes 2950 to 2964, starting at 2939 plus 11.
            return Strings[168] ?? ReadString(168, 2950, 15);
        }

        /// <summary>
        /// Get s 169.
        /// </summary>
        public static string GetS169() {
            // Covers bytes 2965 to 2981. The next range starts at 2982.
            return Strings[169] ?? ReadString(169, 2965, 17);
        }

        /// <summary>
        /// Get s 170.
        /// </summary>
        public static string GetS170() {
            // Covers bytes 2982 to 2991, which is ten bytes.
            return Strings[170] ?? ReadString(170, 2982, 10);
        }

        /// <summary>
        /// Get s 171.
        /// </summary>
        public static string GetS171() {
            // Covers bytes 2992 to 2999, starting at 2982 plus 10.
            return Strings[171] ?? ReadString(171, 2992, 8);
        }

        /// <summary>
        /// Get s 172.
        /// </summary>
        public static string GetS172() {
            // Covers bytes 3000 to 3014. The next range starts at 3015.
            return Strings[172] ?? ReadString(172, 3000, 15);
        }

        /// <summary>
        /// Get s 173.
        /// </summary>
        public static string GetS173() {
            // Covers bytes 3015 to 3023, which is nine bytes.
            return Strings[173] ?? ReadString(173, 3015, 9);
        }

        /// <summary>
        /// Get s 174.
        /// </summary>
        public static string GetS174() {
            // Covers bytes 3024 to 3033, starting at 3015 plus 9.
            return Strings[174] ?? ReadString(174, 3024, 10);
        }

        /// <summary>
        /// Get s 175.
        /// </summary>
        public static string GetS175() {
            // Covers bytes 3034 to 3041. The next range starts at 3042.
            return Strings[175] ?? ReadString(175, 3034, 8);
        }

        /// <summary>
        /// Get s 176.
        /// </summary>
        public static string GetS176() {
            // Covers bytes 3042 to 3045, which is four bytes.
            return Strings[176] ?? ReadString(176, 3042, 4);
        }

        /// <summary>
        /// Get s 177.
        /// </summary>
        public static string GetS177() {
            // Covers bytes 3046 to 3080, starting at 3042 plus 4.
            return Strings[177] ?? ReadString(177, 3046, 35);
        }

        /// <summary>
        /// Get s 178.
        /// </summary>
        public static string GetS178() {
            // Covers bytes 3081 to 3097. The next range starts at 3098.
            return Strings[178] ?? ReadString(178, 3081, 17);
        }

        /// <summary>
        /// Get s 179.
        /// </summary>
        public static string GetS179() {
            // Covers bytes 3098 to 3112, which is 15 bytes.
            return Strings[179] ?? ReadString(179, 3098, 15);
        }

        /// <summary>
        /// Get s 180.
        /// </summary>
        public static string GetS180() {
            // Covers bytes 3113 to 3121, starting at 3098 plus 15.
            return Strings[180] ?? ReadString(180, 3113, 9);
        }

        /// <summary>
        /// Get s 181.
        /// </summary>
        public static string GetS181() {
            // Covers bytes 3122 to 3132. The next range starts at 3133.
            return Strings[181] ?? ReadString(181, 3122, 11);
        }

        /// <summary>
        /// Get s 182.
        /// </summary>
        public static string GetS182() {
            // Covers bytes 3133 to 3149, which is 17 bytes.
            return Strings[182] ?? ReadString(182, 3133, 17);
        }

        /// <summary>
        /// Get s 183.
        /// </summary>
        public static string GetS183() {
            // Covers bytes 3150 to 3166, starting at 3133 plus 17.
            return Strings[183] ?? ReadString(183, 3150, 17);
        }

        /// <summary>
        /// Get s 184.
        /// </summary>
        public static string GetS184() {
            // Covers bytes 3167 to 3178. The next range starts at 3179.
            return Strings[184] ?? ReadString(184, 3167, 12);
        }

        /// <summary>
        /// Get s 185.
        /// </summary>
        public static string GetS185() {
            // Covers bytes 3179 to 3213, which is 35 bytes.
            return Strings[185] ?? ReadString(185, 3179, 35);
        }

        /// <summary>
        /// Get s 186.
        /// </summary>
        public static string GetS186() {
            // Covers bytes 3214 to 3233, starting at 3179 plus 35.
            return Strings[186] ?? ReadString(186, 3214, 20);
        }

        /// <summary>
        /// Get s 187.
        /// </summary>
        public static string GetS187() {
            // Covers bytes 3234 to 3250. The next range starts at 3251.
            return Strings[187] ?? ReadString(187, 3234, 17);
        }

        /// <summary>
        /// Get s 188.
        /// </summary>
        public static string GetS188() {
            // Covers bytes 3251 to 3261, which is 11 bytes.
            return Strings[188] ?? ReadString(188, 3251, 11);
        }

        /// <summary>
        /// Get s 189.
        /// </summary>
        public static string GetS189() {
            // Covers bytes 3262 to 3277, starting at 3251 plus 11.
            return Strings[189] ?? ReadString(189, 3262, 16);
        }

        /// <summary>
        /// Get s 190.
        /// </summary>
        public static string GetS190() {
            // Covers bytes 3278 to 3298. The next range starts at 3299.
            return Strings[190] ?? ReadString(190, 3278, 21);
        }

        /// <summary>
        /// Get s 191.
        /// </summary>
        public static string GetS191() {
            // Covers bytes 3299 to 3319, which is 21 bytes.
            return Strings[191] ?? ReadString(191, 3299, 21);
        }

        /// <summary>
        /// Get s 192.
        /// </summary>
        public static string GetS192() {
            // Covers bytes 3320 to 3336, starting at 3299 plus 21.
            return Strings[192] ?? ReadString(192, 3320, 17);
        }

        /// <summary>
        /// Get s 193.
        /// </summary>
        public static string GetS193() {
            // Covers bytes 3337 to 3347. The next range starts at 3348.
            return Strings[193] ?? ReadString(193, 3337, 11);
        }

        /// <summary>
        /// Get s 194.
        /// </summary>
        public static string GetS194() {
            // Covers bytes 3348 to 3367, which is 20 bytes.
            return Strings[194] ?? ReadString(194, 3348, 20);
        }

        /// <summary>
        /// Get s 195.
        /// </summary>
        public static string GetS195() {
            // Covers bytes 3368 to 3377, starting at 3348 plus 20.
            return Strings[195] ?? ReadString(195, 3368, 10);
        }

        /// <summary>
        /// Get s 196.
        /// </summary>
        public static string GetS196() {
            // Covers bytes 3378 to 3391. The next range starts at 3392.
            return Strings[196] ?? ReadString(196, 3378, 14);
        }

        /// <summary>
        /// Get s 197.
        /// </summary>
        public static string GetS197() {
            // Covers bytes 3392 to 3400, which is nine bytes.
            return Strings[197] ?? ReadString(197, 3392, 9);
        }

        /// <summary>
        /// Get s 198.
        /// </summary>
        public static string GetS198() {
            // Covers bytes 3401 to 3433, starting at 3392 plus 9.
            return Strings[198] ?? ReadString(198, 3401, 33);
        }

        /// <summary>
        /// Get s 199.
        /// </summary>
        public static string GetS199() {
            // Covers bytes 3434 to 3437. The next range starts at 3438.
            return Strings[199] ?? ReadString(199, 3434, 4);
        }

        /// <summary>
        /// Get s 200.
        /// </summary>
        public static string GetS200() {
            // Covers bytes 3438 to 3449, which is 12 bytes.
            return Strings[200] ?? ReadString(200, 3438, 12);
        }

        /// <summary>
        /// Get s 201.
        /// </summary>
        public static string GetS201() {
            // Covers bytes 3450 to 3464, starting at 3438 plus 12.
            return Strings[201] ?? ReadString(201, 3450, 15);
        }

        /// <summary>
        /// Get s 202.
        /// </summary>
        public static string GetS202() {
            // Covers bytes 3465 to 3477. The next range starts at 3478.
            return Strings[202] ?? ReadString(202, 3465, 13);
        }

        /// <summary>
        /// Get s 203.
        /// </summary>
        public static string GetS203() {
            // Covers bytes 3478 to 3492. It ends just before offset 3493, which the next two
            // getters share.
            return Strings[203] ?? ReadString(203, 3478, 15);
        }

        /// <summary>
        /// Get s 204.
        /// </summary>
        public static string GetS204() {
            // A length of zero reads no bytes, so GetString returns an empty string. That value is
            // non-null and is stored in slot 204, so the ?? test returns it directly on later
            // calls. This zero-length range is why GetS205 starts at the same offset, 3493.
            return Strings[204] ?? ReadString(204, 3493, 0);
        }

        /// <summary>
        /// Get s 205.
        /// </summary>
        public static string GetS205() {
            // Covers bytes 3493 to 3506. The empty range in slot 204 took no bytes, so this starts
            // at 3493 too.
            return Strings[205] ?? ReadString(205, 3493, 14);
        }

        /// <summary>
        /// Get s 206.
        /// </summary>
        public static string GetS206() {
            // Covers bytes 3507 to 3514. The next range starts at 3515.
            return Strings[206] ?? ReadString(206, 3507, 8);
        }

        /// <summary>
        /// Get s 207.
        /// </summary>
        public static string GetS207() {
            // Covers bytes 3515 to 3522, starting at 3507 plus 8.
            return Strings[207] ?? ReadString(207, 3515, 8);
        }

        /// <summary>
        /// Get s 208.
        /// </summary>
        public static string GetS208() {
            // Covers bytes 3523 to 3526, which is four bytes.
            return Strings[208] ?? ReadString(208, 3523, 4);
        }

        /// <summary>
        /// Get s 209.
        /// </summary>
        public static string GetS209() {
            // Covers bytes 3527 to 3539, starting at 3523 plus 4.
            return Strings[209] ?? ReadString(209, 3527, 13);
        }

        /// <summary>
        /// Get s 210.
        /// </summary>
        public static string GetS210() {
            // Covers bytes 3540 to 3544. The next range starts at 3545.
            return Strings[210] ?? ReadString(210, 3540, 5);
        }

        /// <summary>
        /// Get s 211.
        /// </summary>
        public static string GetS211() {
            // Covers bytes 3545 to 3560, which is 16 bytes.
            return Strings[211] ?? ReadString(211, 3545, 16);
        }

        /// <summary>
        /// Get s 212.
        /// </summary>
        public static string GetS212() {
            // Covers bytes 3561 to 3564, starting at 3545 plus 16.
            return Strings[212] ?? ReadString(212, 3561, 4);
        }

        /// <summary>
        /// Get s 213.
        /// </summary>
        public static string GetS213() {
            // Covers bytes 3565 to 3578. The next range starts at 3579.
            return Strings[213] ?? ReadString(213, 3565, 14);
        }

        /// <summary>
        /// Get s 214.
        /// </summary>
        public static string GetS214() {
            // Covers bytes 3579 to 3593, which is 15 bytes.
            return Strings[214] ?? ReadString(214, 3579, 15);
        }

        /// <summary>
        /// Get s 215.
        /// </summary>
        public static string GetS215() {
            // Covers bytes 3594 to 3601, starting at 3579 plus 15.
            return Strings[215] ?? ReadString(215, 3594, 8);
        }

        /// <summary>
        /// Get s 216.
        /// </summary>
        public static string GetS216() {
            // Covers bytes 3602 to 3642, which is 41 bytes. The next range starts at 3643.
            return Strings[216] ?? ReadString(216, 3602, 41);
        }

        /// <summary>
        /// Get s 217.
        /// </summary>
        public static string GetS217() {
            // Covers bytes 3643 to 3657, starting at 3602 plus 41.
            return Strings[217] ?? ReadString(217, 3643, 15);
        }

        /// <summary>
        /// Get s 218.
        /// </summary>
        public static string GetS218() {
            // Covers bytes 3658 to 3690. The next range starts at 3691.
            return Strings[218] ?? ReadString(218, 3658, 33);
        }

        /// <summary>
        /// Get s 219.
        /// </summary>
        public static string GetS219() {
            // Covers bytes 3691 to 3707, which is 17 bytes.
            return Strings[219] ?? ReadString(219, 3691, 17);
        }

        /// <summary>
        /// Get s 220.
        /// </summary>
        public static string GetS220() {
            // Covers bytes 3708 to 3715, starting at 3691 plus 17.
            return Strings[220] ?? ReadString(220, 3708, 8);
        }

        /// <summary>
        /// Get s 221.
        /// </summary>
        public static string GetS221() {
            // This is the last slot, with index 221, the highest the 222-element Strings array
            // allows. It covers bytes 3716 to 3745, so StringBytes must hold at least 3746 bytes
            // or GetString throws here.
            return Strings[221] ?? ReadString(221, 3716, 30);
        }

        /// <summary>
        /// Reads a string from the byte table and caches it.
        /// </summary>
        private static string ReadString(int index, int offset, int length) {
            // GetString reads exactly length bytes starting at offset. It throws
            // ArgumentOutOfRangeException if that range runs past the end of StringBytes. Since a
            // UTF-8 character takes one to four bytes, the result has at most length characters.
            // Invalid byte sequences come out as replacement characters rather than an error under
            // the default Encoding.UTF8.
            string value = Encoding.UTF8.GetString(StringBytes, offset, length);
            // Writing the slot is what makes the caller's ?? skip this method next time. The index
            // must be the getter's own slot number, or a different getter would start returning
            // this text.
            Strings[index] = value;
            return value;
        }

        /// <summary>
        /// Initializes the ConstantStrings class.
        /// </summary>
        static ConstantStrings() {
            // There is one slot for each getter, GetS0 through GetS221. Every slot starts null,
            // and the getters read null as meaning not yet decoded.
            Strings = new string[222];
            // The table holds every string's bytes back to back, still in stored form. No getter
            // may read it before the loop below rewrites it. The static constructor guarantees
            // this, because the runtime runs it before the first use of any static member.
            StringBytes = new byte[] {
 209, 208, 136, 228, 207, 219, 216, 200, 208, 131, 157, 129, 221, 151,
 217, 137, 154, 249, 221, 202, 202, 159, 129, 157, 201, 130, 205, 145,
 203, 202, 207, 206, 170, 217, 233, 253, 235, 204, 227, 227, 228, 234,
 231, 161, 187, 167, 255, 181, 231, 183, 184, 239, 190, 162, 188, 230,
 163, 238, 176, 236, 235, 236, 239, 181, 169, 135, 129, 140, 128, 155,
 175, 130, 134, 134, 192, 220, 198, 156, 212, 152, 214, 219, 181, 152,
 138, 139, 153, 143, 177, 156, 148, 148, 214, 202, 212, 142, 251, 182,
 228, 233, 156, 174, 184, 168, 129, 172, 174, 167, 175, 160, 141, 161,
 250, 230, 248, 162, 236, 162, 240, 253, 128, 178, 164, 180, 133, 163,
 181, 167, 94, 111, 73, 93, 75, 15, 17, 13, 89, 16, 93, 13, 6, 117,
 69, 81, 95, 126, 86, 93, 122, 94, 72, 88, 18, 14, 16, 74, 2, 74, 24,
 21, 88, 106, 124, 108, 90, 110, 110, 97, 103, 35, 61, 33, 125, 50, 121,
 37, 103, 102, 99, 98, 62, 92, 112, 116, 119, 125, 100, 82, 121, 115,
 113, 53, 87, 75, 19, 89, 19, 67, 76, 32, 3, 23, 20, 4, 20, 36, 11, 1,
 31, 91, 69, 89, 5, 78, 1, 81, 82, 55, 25, 2, 6, 27, 21, 12, 21, 5, 61,
 36, 44, 42, 62, 109, 127, 99, 59, 115, 59, 107, 100, 1, 59, 47, 61,
 121, 99, 127, 39, 110, 47, 115, 45, 44, 45, 44, 116, 45, 138, 150, 136,
 210, 158, 210, 128, 141, 233, 198, 217, 129, 155, 135, 223, 148, 199,
 155, 197, 196, 197, 196, 156, 129, 140, 219, 239, 238, 226, 197, 213,
 219, 249, 251, 233, 251, 235, 225, 248, 196, 230, 230, 238, 245, 239,
 225, 237, 224, 232, 171, 184, 164, 190, 228, 172, 224, 190, 179, 198,
 240, 250, 226, 241, 181, 215, 203, 147, 216, 147, 207, 145, 144, 153,
 152, 192, 170, 131, 158, 196, 216, 218, 128, 200, 132, 210, 223, 170,
 156, 158, 134, 149, 209, 203, 215, 143, 196, 183, 235, 181, 180, 181,
 180, 236, 152, 177, 166, 178, 225, 251, 231, 191, 245, 167, 247, 248,
 139, 191, 171, 185, 137, 179, 177, 188, 180, 246, 234, 244, 174, 27,
 86, 4, 9, 124, 78, 88, 72, 2, 30, 0, 90, 20, 90, 4, 88, 71, 10, 9,
 22, 12, 15, 19, 15, 2, 1, 6, 17, 7, 1, 14, 4, 58, 49, 56, 62, 46, 34,
 60, 59, 56, 51, 48, 51, 48, 41, 53, 52, 52, 41, 40, 55, 47, 41, 45,
 45, 80, 122, 124, 125, 115, 115, 64, 124, 7, 14, 41, 10, 26, 6, 26, 4,
 22, 26, 33, 6, 3, 9, 16, 48, 20, 25, 17, 21, 18, 26, 24, 41, 27, 30,
 21, 48, 21, 3, 29, 3, 35, 63, 49, 8, 41, 42, 34, 57, 11, 45, 54, 46,
 47, 36, 33, 4, 61, 62, 54, 45, 19, 62, 40, 41, 55, 33, 17, 54, 51, 57,
 32, 24, 203, 223, 220, 204, 220, 253, 205, 217, 199, 226, 199, 196,
 200, 211, 241, 214, 223, 201, 249, 222, 219, 209, 200, 240, 219, 212,
 194, 208, 194, 222, 219, 219, 207, 229, 239, 224, 224, 234, 195, 253,
 246, 234, 239, 239, 245, 167, 255, 165, 182, 187, 209, 247, 253, 243,
 233, 249, 247, 204, 197, 226, 243, 229, 180, 168, 202, 199, 200, 160,
 128, 140, 128, 152, 134, 134, 191, 162, 137, 137, 144, 132, 153, 143,
 216, 196, 222, 211, 220, 180, 156, 144, 156, 132, 146, 146, 171, 182,
 165, 165, 188, 168, 173, 187, 156, 162, 177, 183, 161, 173, 135, 163,
 160, 183, 191, 168, 171, 249, 227, 255, 240, 253, 155, 189, 179, 189,
 163, 179, 177, 138, 105, 68, 70, 93, 79, 76, 88, 104, 79, 66, 73, 77,
 103, 67, 64, 87, 95, 72, 75, 25, 3, 31, 16, 29, 123, 93, 83, 93, 67,
 83, 81, 106, 73, 100, 102, 125, 111, 108, 120, 93, 106, 108, 110, 100,
 72, 114, 105, 103, 127, 105, 56, 36, 62, 51, 60, 84, 124, 112, 124,
 100, 114, 114, 75, 90, 12, 13, 1, 10, 11, 79, 81, 77, 78, 67, 41, 15,
 5, 11, 17, 1, 31, 36, 53, 24, 10, 11, 25, 15, 82, 78, 80, 93, 86, 62,
 26, 22, 38, 62, 44, 44, 17, 2, 45, 57, 54, 38, 50, 15, 41, 51, 33,
 101, 103, 123, 116, 121, 23, 49, 63, 49, 39, 55, 53, 14, 27, 54, 32,
 33, 207, 217, 248, 200, 220, 219, 197, 206, 203, 211, 193, 213, 207,
 201, 195, 240, 201, 222, 202, 153, 131, 159, 144, 157, 251, 221, 211,
 221, 195, 211, 209, 234, 199, 234, 252, 253, 235, 253, 207, 248, 241,
 247, 239, 236, 192, 238, 225, 233, 254, 223, 253, 255, 247, 241, 245,
 233, 251, 252, 254, 177, 171, 183, 184, 181, 163, 133, 139, 133, 155,
 139, 137, 178, 175, 130, 148, 149, 131, 149, 167, 144, 137, 143, 151,
 148, 184, 150, 153, 145, 150, 165, 145, 157, 131, 146, 212, 200, 234,
 231, 232, 128, 160, 172, 160, 184, 166, 166, 159, 128, 180, 142, 170,
 179, 181, 178, 187, 188, 254, 226, 252, 241, 242, 154, 190, 178, 186,
 162, 176, 176, 117, 106, 90, 96, 64, 89, 67, 68, 65, 70, 114, 68, 74,
 70, 80, 64, 94, 118, 89, 77, 74, 90, 78, 29, 15, 19, 28, 17, 127, 89,
 87, 89, 127, 111, 109, 86, 90, 102, 97, 104, 67, 96, 116, 104, 112,
 110, 112, 124, 58, 38, 56, 53, 62, 86, 114, 126, 126, 102, 116, 116,
 73, 67, 125, 120, 15, 42, 11, 29, 7, 25, 5, 25, 27, 32, 21, 18, 18, 8,
 9, 35, 19, 30, 20, 29, 58, 26, 26, 20, 28, 26, 4, 24, 25, 25, 84, 72,
 106, 103, 104, 0, 32, 44, 32, 56, 38, 38, 31, 21, 47, 42, 33, 4, 57,
 47, 49, 47, 55, 43, 37, 30, 39, 32, 36, 62, 59, 17, 61, 48, 198, 207,
 254, 200, 194, 218, 201, 141, 159, 131, 140, 129, 239, 201, 199, 201,
 207, 223, 221, 230, 251, 199, 204, 216, 220, 192, 213, 240, 213, 195,
 221, 195, 227, 255, 241, 221, 235, 226, 252, 225, 227, 247, 229, 161,
 187, 167, 168, 165, 211, 245, 251, 245, 235, 251, 249, 194, 215, 235,
 224, 244, 248, 228, 241, 212, 137, 159, 129, 159, 135, 155, 149, 205,
 223, 195, 204, 193, 175, 137, 135, 137, 143, 159, 157, 166, 172, 158,
 136, 152, 177, 159, 145, 130, 133, 215, 201, 213, 230, 235, 129, 167,
 173, 163, 185, 169, 167, 156, 146, 160, 178, 162, 135, 169, 187, 168,
 171, 137, 191, 173, 168, 180, 177, 186, 160, 176, 162, 190, 186, 178,
 127, 88, 77, 91, 14, 18, 12, 1, 2, 106, 78, 66, 74, 82, 64, 64, 101,
 105, 89, 77, 91, 124, 80, 92, 65, 64, 113, 66, 69, 94, 83, 91, 111,
 111, 92, 102, 67, 110, 120, 121, 103, 113, 32, 60, 38, 70, 103, 113,
 115, 109, 113, 109, 103, 92, 112, 116, 119, 125, 100, 82, 121, 115,
 113, 53, 87, 75, 68, 73, 35, 14, 24, 25, 7, 17, 35, 14, 2, 2, 68, 88,
 90, 87, 88, 45, 23, 28, 23, 24, 6, 61, 5, 28, 20, 18, 6, 85, 119, 107,
 100, 105, 27, 60, 41, 63, 11, 39, 96, 124, 102, 107, 100, 1, 59, 47,
 61, 121, 99, 127, 112, 125, 22, 38, 34, 48, 34, 62, 59, 59, 138, 150,
 136, 133, 142, 251, 213, 221, 199, 131, 157, 129, 138, 135, 247, 209,
 219, 207, 205, 202, 158, 130, 156, 145, 146, 250, 222, 199, 217, 222,
 215, 208, 213, 207, 225, 250, 254, 227, 237, 244, 204, 246, 237, 227,
 227, 245, 164, 184, 186, 183, 184, 208, 240, 233, 243, 244, 241, 246,
 207, 213, 247, 227, 241, 181, 215, 203, 196, 201, 168, 131, 141, 153,
 176, 130, 148, 132, 167, 138, 139, 144, 148, 143, 216, 196, 222, 211,
 220, 169, 151, 139, 132, 209, 203, 215, 216, 213, 137, 185, 173, 168,
 186, 170, 168, 146, 131, 183, 159, 148, 178, 164, 228, 248, 250, 247,
 248, 140, 174, 187, 189, 169, 183, 183, 143, 144, 162, 136, 129, 161,
 73, 11, 21, 9, 2, 15, 109, 79, 67, 64, 85, 82, 111, 67, 4, 24, 26, 117,
 123, 119, 124, 121, 110, 127, 126, 122, 94, 71, 89, 94, 87, 80, 42, 40,
 78, 108, 107, 124, 44, 79, 107, 111, 108, 100, 98, 79, 101, 119, 126,
 59, 91, 118, 109, 107, 111, 61, 80, 122, 124, 125, 115, 115, 71, 122,
 12, 31, 72, 42, 1, 28, 24, 30, 66, 33, 9, 13, 10, 2, 0, 49, 27, 3, 29,
 10, 94, 61, 21, 17, 30, 22, 20, 36, 24, 30, 5, 0, 47, 107, 1, 45, 43,
 33, 56, 36, 36, 42, 37, 51, 5, 43, 45, 32, 52, 47, 120, 23, 43, 50, 62,
 56, 32, 30, 49, 37, 34, 50, 38, 117, 228, 222, 197, 203, 203, 221, 232,
 204, 214, 198, 128, 206, 192, 135, 230, 204, 214, 215, 241, 215, 200,
 208, 213, 222, 215, 147, 254, 196, 219, 213, 209, 199, 135, 129, 251,
 236, 226, 234, 239, 249, 143, 137, 160, 161, 166, 167, 174, 136, 144,
 253, 234, 246, 243, 146, 150, 148, 201, 209, 249, 253, 250, 254, 250,
 242, 202, 175, 141, 157, 143, 134, 128, 176, 239, 233, 162, 136, 138,
 139, 141, 139, 157, 191, 157, 141, 159, 150, 144, 209, 210, 183, 153,
 130, 134, 155, 149, 140, 149, 133, 189, 164, 172, 170, 190, 237, 255,
 227, 236, 225, 132, 174, 168, 169, 191, 191, 135, 159, 187, 186, 175,
 253, 239, 243, 252, 241, 148, 190, 184, 185, 79, 79, 119, 97, 79, 93,
 72, 110, 77, 80, 84, 82, 6, 26, 4, 9, 26, 121, 81, 85, 82, 90, 88, 98,
 97, 92, 86, 69, 117, 88, 71, 65, 121, 43, 53, 41, 34, 47, 78, 100, 110,
 111, 101, 101, 89, 83, 101, 125, 127, 104, 56, 36, 62, 51, 60, 95, 123,
 127, 124, 116, 114, 55, 41, 53, 44, 35, 36, 58, 58, 55, 40, 4, 17, 1,
 21, 19, 21, 2, 9, 0, 20, 15, 88, 58, 17, 27, 25, 41, 11, 3, 21, 81, 25,
 17, 84, 54, 37, 47, 45, 13, 43, 60, 47, 63, 43, 51, 52, 40, 41, 41,
 78, 54, 63, 55, 61, 58, 42, 127, 118, 125, 52, 33, 63, 60, 118, 12,
 16, 60, 217, 201, 221, 219, 221, 202, 193, 200, 204, 215, 128, 226,
 201, 195, 193, 214, 231, 177, 253, 193, 206, 218, 210, 206, 215, 242,
 211, 197, 223, 193, 221, 193, 243, 223, 237, 228, 254, 227, 237, 249,
 231, 215, 249, 241, 227, 167, 185, 165, 182, 187, 203, 236, 252, 245,
 249, 254, 230, 179, 173, 177, 223, 249, 226, 250, 131, 136, 141, 173,
 139, 141, 133, 153, 205, 160, 146, 132, 130, 142, 144, 161, 190, 154,
 140, 156, 191, 146, 147, 136, 156, 135, 180, 144, 130, 146, 212, 186,
 172, 235, 138, 160, 162, 163, 198, 190, 167, 175, 165, 162, 178, 205,
 228, 229, 250, 251, 242, 211, 184, 173, 179, 176, 216, 218, 139, 178,
 186, 190, 177, 187, 94, 11, 68, 76, 74, 72, 73, 95, 81, 126, 42, 109,
 67, 67, 67, 64, 72, 23, 24, 124, 70, 79, 89, 83, 65, 86, 113, 82, 66,
 94, 66, 92, 126, 114, 92, 108, 99, 127, 96, 108, 118, 102, 73, 101, 38,
 58, 36, 41, 58, 82, 107, 93, 123, 125, 117, 105, 50, 46, 48, 61, 54,
 86, 121, 122, 31, 5, 28, 73, 83, 79, 47, 2, 15, 14, 5, 15, 18, 20, 68,
 38, 21, 22, 21, 28, 16, 11, 15, 41, 11, 3, 21, 81, 25, 17, 84, 39, 43,
 63, 45, 105, 28, 46, 56, 40, 98, 16, 52, 32, 52, 51, 100, 1, 59, 47,
 61, 121, 12, 62, 40, 56, 114, 22, 62, 53, 118, 19, 53, 33, 207, 139,
 250, 200, 218, 202, 140, 236, 207, 204, 213, 207, 210, 135, 235, 215,
 211, 220, 209, 215, 223, 203, 213, 211, 213, 147, 228, 216, 219, 210,
 223, 208, 239, 251, 237, 251, 207, 252, 255, 228, 229, 237, 229, 229,
 166, 211, 237, 232, 255, 240, 253, 252, 238, 250, 238, 207, 247, 245,
 245, 227, 243, 249, 247, 240, 184, 142, 133, 136, 156, 132, 159, 174,
 141, 142, 144, 128, 136, 158, 196, 171, 155, 150, 157, 186, 145, 145,
 136, 156, 145, 135, 208, 191, 151, 154, 145, 180, 174, 175, 186, 172,
 189, 188, 236, 129, 171, 173, 165, 225, 247, 134, 160, 161, 168, 190,
 171, 170, 254, 147, 181, 179, 183, 243, 226, 144, 178, 179, 166, 176,
 89, 88, 8, 101, 71, 65, 73, 13, 17, 96, 73, 85, 95, 116, 80, 68, 78,
 94, 98, 80, 78, 31, 127, 82, 86, 86, 115, 94, 67, 89, 64, 71, 115, 91,
 96, 102, 96, 106, 44, 67, 119, 110, 98, 100, 116, 70, 102, 100, 121,
 110, 107, 80, 90, 90, 49, 80, 115, 122, 124, 49, 87, 115, 112, 103, 15,
 24, 27, 32, 0, 14, 15, 25, 11, 21, 5, 35, 9, 31, 68, 43, 15, 22, 26,
 28, 12, 44, 8, 18, 0, 18, 23, 20, 86, 59, 27, 22, 43, 63, 33, 38, 32,
 69, 63, 40, 46, 38, 35, 53, 76, 103, 100, 101, 122, 113, 82, 63, 44,
 48, 49, 87, 114, 115, 112, 113, 13, 58, 53, 33, 222, 206, 218, 218,
 243, 165, 225, 204, 214, 215, 197, 211, 233, 213, 205, 194, 211, 213,
 217, 205, 215, 209, 219, 233, 219, 222, 213, 218, 211, 210, 196, 208,
 248, 171, 181, 169, 162, 175, 205, 254, 241, 234, 231, 239, 227, 227,
 208, 236, 247, 254, 243, 252, 251, 239, 249, 239, 178, 174, 176, 189,
 182, 197, 241, 243, 143, 153, 141, 135, 141, 138, 204, 208, 194, 207,
 192, 179, 131, 138, 133, 151, 145, 136, 216, 196, 222, 211, 220, 190,
 157, 158, 128, 144, 152, 142, 186, 148, 167, 174, 232, 244, 238, 227,
 236, 142, 173, 173, 180, 160, 165, 179, 138, 164, 183, 190, 248, 228,
 254, 243, 252, 156, 182, 183, 162, 180, 165, 164, 152, 188, 68, 78, 25,
 9, 19, 15, 0, 13, 99, 71, 68, 83, 67, 84, 87, 105, 83, 85, 93, 11, 30,
 2, 28, 17, 18, 114, 84, 85, 68, 82, 71, 70, 70, 98, 102, 108, 61, 47,
 49, 45, 46, 35, 65, 101, 98, 117, 97, 118, 105, 88, 113, 109, 103, 63,
 33, 61, 62, 51, 81, 117, 114, 101, 113, 102, 25, 57, 13, 14, 7, 0, 2,
 77, 95, 67, 76, 65, 39, 3, 0, 23, 31, 8, 11, 41, 17, 12, 8, 28, 30, 48,
 31, 21, 19, 87, 73, 85, 102, 107, 9, 45, 42, 61, 41, 62, 49, 0, 47,
 52, 40, 51, 54, 60, 122, 102, 120, 117, 126, 15, 52, 50, 60, 54, 97,
 113, 107, 119, 120, 117, 233, 196, 197, 196, 203, 193, 216, 222, 130,
 158, 128, 141, 134, 226, 194, 195, 223, 216, 204, 208, 200, 218, 238,
 220, 198, 214, 195, 145, 139, 151, 152, 149, 207, 230, 233, 224, 226,
 206, 232, 233, 240, 230, 243, 242, 166, 186, 164, 169, 186, 216, 244,
 240, 251, 241, 232, 222, 253, 247, 245, 177, 171, 183, 184, 181, 171,
 153, 139, 129, 135, 153, 137, 178, 174, 140, 131, 128, 146, 142, 139,
 139, 218, 198, 216, 213, 222, 190, 142, 158, 154, 154, 134, 148, 169,
 181, 155, 141, 234, 246, 232, 229, 238, 134, 191, 140, 161, 183, 169,
 183, 163, 231, 249, 229, 140, 186, 180, 176, 186, 255, 186, 175, 189,
 190, 240, 252, 155, 182, 160, 161, 79, 89, 122, 72, 90, 74, 111, 66,
 76, 69, 73, 70, 10, 7, 119, 81, 91, 73, 76, 125, 95, 75, 89, 29, 15,
 19, 28, 17, 115, 89, 80, 113, 107, 127, 109, 41, 51, 47, 32, 45, 80,
 98, 116, 100, 82, 102, 102, 105, 127, 59, 37, 57, 95, 123, 120, 111,
 119, 96, 99, 49, 39, 77, 125, 101, 44, 14, 12, 12, 28, 14, 0, 77, 54,
 2, 24, 65, 47, 35, 34, 4, 2, 91, 54, 12, 19, 29, 25, 15, 54, 18, 4, 16,
 86, 57, 1, 24, 40, 46, 58, 67, 110, 111, 108, 109, 98, 99, 96, 97,
 102, 103, 100, 101, 41, 62, 52, 60, 61, 43, 86, 84, 114, 115, 112, 113,
 118, 119, 116, 117, 138, 139, 136, 137, 132, 165, 140, 141, 130, 131,
 128, 129, 134, 135, 132, 133, 154, 155, 222, 203, 209, 210, 182, 157,
 146, 147, 144, 145, 150, 151, 148, 149, 170, 171, 168, 169, 174, 175,
 172, 214, 241, 250, 243, 245, 227, 234, 164, 246, 255, 239, 237, 233,
 195, 191, 150, 151, 178, 179, 176, 177, 182, 183, 180, 181, 202, 203,
 200, 201, 161, 137, 138, 132, 129, 134, 164, 132, 149, 132, 150, 140,
 138, 143, 145, 150, 144, 223, 193, 221, 222, 211, 163, 133, 132, 146,
 145, 129, 149, 250, 232, 244, 238, 227, 236, 158, 182, 177, 165, 164,
 178, 152, 246, 229, 231, 251, 244, 249, 157, 182, 168, 164, 242, 238,
 240, 253, 246, 133, 177, 178, 67, 68, 70, 9, 19, 15, 0, 13, 114, 76,
 83, 85, 71, 75, 103, 74, 94, 94, 24, 4, 30, 19, 28, 123, 87, 87, 85,
 67, 87, 91, 96, 84, 114, 66, 108, 41, 51, 47, 32, 45, 82, 107, 111,
 111, 99, 39, 57, 37, 54, 59, 94, 120, 102, 63, 33, 61, 62, 51, 84, 112,
 98, 118, 90, 96, 7, 9, 13, 27, 78, 82, 76, 63, 3, 23, 5, 53, 7, 5, 8,
 0, 46, 18, 21, 28, 21, 26, 25, 13, 23, 1, 35, 18, 30, 18, 16, 0, 38,
 46, 26, 40, 58, 42, 70, 62, 39, 47, 37, 34, 50, 77, 77, 111, 80, 61,
 42, 54, 51, 85, 85, 6, 0, 50, 36, 52, 118, 18, 44, 54, 207, 219, 220,
 192, 193, 193, 223, 240, 168, 241, 193, 213, 195, 243, 197, 199, 214,
 222, 247, 207, 219, 205, 206, 212, 214, 214, 156, 145, 226, 222, 217,
 208, 225, 238, 237, 249, 235, 253, 172, 176, 162, 175, 160, 211, 231,
 243, 225, 165, 167, 187, 222, 252, 251, 236, 188, 200, 252, 227, 241,
 248, 242, 223, 245, 231, 142, 203, 171, 134, 157, 155, 159, 205, 183,
 141, 144, 128, 143, 131, 183, 138, 156, 143, 216, 186, 145, 140, 136,
 142, 210, 166, 158, 129, 151, 158, 144, 161, 171, 179, 173, 186, 238,
 154, 162, 189, 163, 170, 164, 203, 181, 162, 168, 160, 185, 175, 210,
 208, 244, 213, 186, 175, 189, 190, 218, 216, 141, 130, 186, 165, 75,
 66, 76, 9, 103, 65, 90, 66, 75, 64, 69, 124, 6, 45, 113, 75, 74, 90,
 81, 93, 119, 81, 74, 82, 91, 80, 85, 115, 87, 91, 85, 91, 105, 110, 76,
 96, 125, 127, 96, 108, 123, 92, 78, 116, 107, 101, 97, 119, 58, 38, 56,
 53, 62, 74, 114, 109, 115, 122, 116, 49, 43, 55, 56, 53, 63, 5, 24, 8,
 7, 11, 51, 43, 7, 6, 19, 65, 91, 71, 72, 69, 47, 21, 8, 24, 23, 27,
 35, 53, 19, 1, 20, 50, 25, 4, 0, 6, 106, 118, 104, 101, 110, 26, 34,
 61, 35, 42, 36, 30, 21, 40, 34, 49, 25, 52, 43, 45, 45, 127, 97, 125,
 126, 115, 5, 63, 38, 54, 61, 49, 245, 255, 201, 209, 203, 220, 140,
 144, 130, 241, 193, 213, 195, 135, 232, 192, 204, 222, 212, 153, 234,
 214, 209, 216, 217, 214, 213, 193, 211, 197, 199, 149, 195, 229, 225,
 253, 231, 238, 224, 254, 196, 234, 242, 242, 242, 167, 202, 228, 247,
 254, 213, 240, 250, 251, 240, 248, 178, 218, 254, 248, 226, 254, 245,
 249, 166, 138, 155, 157, 206, 161, 141, 128, 135, 233, 147, 132, 138,
 130, 135, 145, 240, 242, 210, 243, 152, 141, 147, 144, 248, 250, 171,
 165, 159, 154, 145, 158, 175, 174, 184, 172, 188, 188, 145, 237, 200,
 201, 149, 178, 163, 181, 130, 172, 168, 168, 172, 151, 191, 178, 185,
 253, 239, 243, 252, 241, 155, 190, 176, 177, 70, 78, 102, 72, 67, 74,
 12, 16, 2, 15, 0, 109, 71, 84, 80, 107, 91, 86, 93, 25, 3, 31, 16, 29,
 96, 82, 68, 84, 122, 82, 66, 80, 102, 120, 40, 52, 46, 84, 127, 116,
 113, 119, 101, 108, 38, 116, 97, 113, 111, 107, 69, 88, 124, 126, 127,
 104, 97, 90, 116, 80, 98, 99, 123, 103, 4, 14, 17, 61, 55, 63, 41, 57,
 11, 0, 11, 4, 18, 71, 42, 16, 23, 25, 29, 11, 54, 16, 9, 15, 1, 53,
 28, 16, 2, 87, 38, 20, 62, 46, 104, 8, 35, 32, 57, 35, 54, 23, 37, 57,
 50, 18, 16, 6, 25, 41, 61, 56, 42, 58, 56, 25, 51, 39, 53, 4, 2, 20,
 25, 58, 206, 194, 206, 192, 203, 203, 232, 204, 214, 198, 193, 195,
 194, 197, 251, 208, 211, 223, 178, 202, 219, 211, 217, 222, 198, 185,
 185, 155, 188, 209, 198, 218, 231, 129, 129, 210, 199, 225, 205, 238,
 246, 234, 246, 228, 166, 211, 237, 232, 255, 187, 204, 240, 253, 244,
 249, 233, 225, 206, 154, 208, 245, 227, 253, 227, 131, 159, 145, 182,
 172, 134, 128, 129, 135, 135, 234, 146, 131, 139, 129, 134, 142, 241,
 241, 211, 244, 153, 142, 146, 159, 249, 249, 170, 162, 158, 153, 144,
 234, 159, 161, 170, 165, 170, 184, 190, 159, 201, 202, 128, 165, 179,
 173, 179, 179, 175, 161, 134, 139, 177, 190, 180, 190, 191, 181, 181,
 149, 184, 185, 184, 79, 69, 92, 9, 124, 78, 88, 72, 2, 96, 76, 64, 85,
 84, 4, 67, 85, 73, 24, 116, 95, 75, 72, 88, 64, 19, 71, 88, 66, 95, 20,
 124, 110, 43
            };
            // The loop touches every position once and rewrites the array in place. That is why it
            // must run only once, and the static constructor ensures this. Running it a second
            // time would XOR each byte with the same two values again and bring back the stored
            // form.
            for (int v = 0; v < StringBytes.Length; v++) {
                // Each byte is XORed with its own position and with 170, and the cast keeps the
                // low eight bits. The position therefore contributes only its low byte, and that
                // pattern repeats every 256 positions. For example, a stored 0 at position 300
                // becomes 300 ^ 170 = 390, whose low byte is 134, the same as 44 ^ 170.
                StringBytes[v] = (byte)(StringBytes[v] ^ v ^ 170);
            }
        }
    }
}
