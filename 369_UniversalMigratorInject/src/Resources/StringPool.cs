/*
 * Holds a fixed set of 81 strings packed into one byte array and hands each out through its own
 * accessor, decoding it only when first asked for. The static constructor allocates the cache and
 * rewrites every byte of the array in place with an XOR key built from that byte's position, so
 * the array holds UTF-8 text before any accessor runs. Each GetStringN accessor carries a
 * hard-coded index, byte offset and byte length. On its first call it passes them to Decode, which
 * slices the bytes, stores the string in the cache slot and returns it. Later calls return the
 * cached string.
 */
using System.Runtime.InteropServices;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringPool
    {
        /// <summary>
        /// After the static constructor runs, this holds the UTF-8 bytes of all entries laid end to
        /// end with no separators. The accessors find each entry only by offset and length, so
        /// inserting, removing or resizing an entry means recomputing every later offset.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, indexed 0 to 80. A null slot means the entry has not been decoded
        /// yet. A non-null slot is returned as is by its accessor, without touching EncodedBytes
        /// again.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Decodes one entry and keeps it for later calls. The index chooses the cache slot and
        /// must match the accessor that calls it. Offset and length are byte positions in
        /// EncodedBytes, not character counts. If the offset or length runs past the end of the
        /// array, GetString throws ArgumentOutOfRangeException and nothing is cached.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // In UTF-8 a multi-byte character takes several bytes, so a string can have fewer
            // characters than its length argument. A slice that splits a multi-byte sequence
            // decodes the stray bytes as replacement characters rather than failing.
            string value = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing the value before returning is what lets later calls skip decoding, because
            // from then on the accessor's ?? sees a non-null slot.
            CachedStrings[index] = value;
            // Returns the same instance it cached, so the first caller and all later callers
            // receive the identical string object.
            return value;
        }

        /// <summary>
        /// All accessors follow this pattern: return the cached slot if it is set, otherwise
        /// decode. Offsets chain, with each entry starting where the previous one ends. This first
        /// entry covers bytes 0 to 25, so the next one begins at 0 + 26 = 26.
        /// </summary>
        public static string GetString0() { return CachedStrings[0] ?? Decode(0, 0, 26); }
        /// <summary>
        /// Offset 26 follows from entry 0 (0 + 26). This entry covers bytes 26 to 38, so entry 2
        /// starts at 26 + 13 = 39.
        /// </summary>
        public static string GetString1() { return CachedStrings[1] ?? Decode(1, 26, 13); }
        /// <summary>
        /// Two bytes, at 39 and 40, so entry 3 starts at 41.
        /// </summary>
        public static string GetString2() { return CachedStrings[2] ?? Decode(2, 39, 2); }
        public static string GetString3() { return CachedStrings[3] ?? Decode(3, 41, 14); }
        public static string GetString4() { return CachedStrings[4] ?? Decode(4, 55, 20); }
        /// <summary>
        /// A zero length decodes to an empty string, which is not null, so it is cached after the
        /// first call like any other entry. It takes up no bytes, so the next entry starts at the
        /// same offset.
        /// </summary>
        public static string GetString5() { return CachedStrings[5] ?? Decode(5, 75, 0); }
        /// <summary>
        /// Starts at 75, the same offset as entry 5, because entry 4 ends at 55 + 20 = 75 and entry
        /// 5 adds 0 bytes.
        /// </summary>
        public static string GetString6() { return CachedStrings[6] ?? Decode(6, 75, 22); }
        public static string GetString7() { return CachedStrings[7] ?? Decode(7, 97, 3); }
        public static string GetString8() { return CachedStrings[8] ?? Decode(8, 100, 22); }
        public static string GetString9() { return CachedStrings[9] ?? Decode(9, 122, 29); }
        public static string GetString10() { return CachedStrings[10] ?? Decode(10, 151, 26); }
        public static string GetString11() { return CachedStrings[11] ?? Decode(11, 177, 31); }
        public static string GetString12() { return CachedStrings[12] ?? Decode(12, 208, 32); }
        public static string GetString13() { return CachedStrings[13] ?? Decode(13, 240, 16); }
        public static string GetString14() { return CachedStrings[14] ?? Decode(14, 256, 16); }
        public static string GetString15() { return CachedStrings[15] ?? Decode(15, 272, 29); }
        public static string GetString16() { return CachedStrings[16] ?? Decode(16, 301, 17); }
        public static string GetString17() { return CachedStrings[17] ?? Decode(17, 318, 25); }
        public static string GetString18() { return CachedStrings[18] ?? Decode(18, 343, 28); }
        public static string GetString19() { return CachedStrings[19] ?? Decode(19, 371, 48); }
        public static string GetString20() { return CachedStrings[20] ?? Decode(20, 419, 20); }
        public static string GetString21() { return CachedStrings[21] ?? Decode(21, 439, 24); }
        public static string GetString22() { return CachedStrings[22] ?? Decode(22, 463, 31); }
        public static string GetString23() { return CachedStrings[23] ?? Decode(23, 494, 32); }
        public static string GetString24() { return CachedStrings[24] ?? Decode(24, 526, 33); }
        public static string GetString25() { return CachedStrings[25] ?? Decode(25, 559, 41); }
        public static string GetString26() { return CachedStrings[26] ?? Decode(26, 600, 36); }
        public static string GetString27() { return CachedStrings[27] ?? Decode(27, 636, 19); }
        public static string GetString28() { return CachedStrings[28] ?? Decode(28, 655, 23); }
        public static string GetString29() { return CachedStrings[29] ?? Decode(29, 678, 39); }
        public static string GetString30() { return CachedStrings[30] ?? Decode(30, 717, 36); }
        public static string GetString31() { return CachedStrings[31] ?? Decode(31, 753, 40); }
        public static string GetString32() { return CachedStrings[32] ?? Decode(32, 793, 35); }
        public static string GetString33() { return CachedStrings[33] ?? Decode(33, 828, 22); }
        public static string GetString34() { return CachedStrings[34] ?? Decode(34, 850, 36); }
        public static string GetString35() { return CachedStrings[35] ?? Decode(35, 886, 35); }
        public static string GetString36() { return CachedStrings[36] ?? Decode(36, 921, 24); }
        public static string GetString37() { return CachedStrings[37] ?? Decode(37, 945, 43); }
        public static string GetString38() { return CachedStrings[38] ?? Decode(38, 988, 46); }
        public static string GetString39() { return CachedStrings[39] ?? Decode(39, 1034, 33); }
        public static string GetString40() { return CachedStrings[40] ?? Decode(40, 1067, 36); }
        public static string GetString41() { return CachedStrings[41] ?? Decode(41, 1103, 25); }
        public static string GetString42() { return CachedStrings[42] ?? Decode(42, 1128, 28); }
        public static string GetString43() { return CachedStrings[43] ?? Decode(43, 1156, 34); }
        /// <summary>
        /// The largest single span, 60 bytes from 1190 to 1249. Entry 45 then starts at 1190 + 60 =
        /// 1250.
        /// </summary>
        public static string GetString44() { return CachedStrings[44] ?? Decode(44, 1190, 60); }
        public static string GetString45() { return CachedStrings[45] ?? Decode(45, 1250, 26); }
        public static string GetString46() { return CachedStrings[46] ?? Decode(46, 1276, 40); }
        public static string GetString47() { return CachedStrings[47] ?? Decode(47, 1316, 39); }
        public static string GetString48() { return CachedStrings[48] ?? Decode(48, 1355, 46); }
        public static string GetString49() { return CachedStrings[49] ?? Decode(49, 1401, 43); }
        public static string GetString50() { return CachedStrings[50] ?? Decode(50, 1444, 30); }
        public static string GetString51() { return CachedStrings[51] ?? Decode(51, 1474, 52); }
        public static string GetString52() { return CachedStrings[52] ?? Decode(52, 1526, 22); }
        public static string GetString53() { return CachedStrings[53] ?? Decode(53, 1548, 36); }
        public static string GetString54() { return CachedStrings[54] ?? Decode(54, 1584, 35); }
        public static string GetString55() { return CachedStrings[55] ?? Decode(55, 1619, 39); }
        public static string GetString56() { return CachedStrings[56] ?? Decode(56, 1658, 36); }
        /// <summary>
        /// A one-byte span at 1694, so the following entry starts at 1695. A single byte decodes to
        /// one character only if it is below 128, since in UTF-8 larger lead bytes need
        /// continuation bytes.
        /// </summary>
        public static string GetString57() { return CachedStrings[57] ?? Decode(57, 1694, 1); }
        public static string GetString58() { return CachedStrings[58] ?? Decode(58, 1695, 49); }
        public static string GetString59() { return CachedStrings[59] ?? Decode(59, 1744, 48); }
        public static string GetString60() { return CachedStrings[60] ?? Decode(60, 1792, 45); }
        /// <summary>
        /// From here on the spans are short, between 2 and 17 bytes, and still packed back to back.
        /// For example, 1837 + 11 = 1848, where entry 62 begins.
        /// </summary>
        public static string GetString61() { return CachedStrings[61] ?? Decode(61, 1837, 11); }
        public static string GetString62() { return CachedStrings[62] ?? Decode(62, 1848, 7); }
        public static string GetString63() { return CachedStrings[63] ?? Decode(63, 1855, 6); }
        public static string GetString64() { return CachedStrings[64] ?? Decode(64, 1861, 4); }
        public static string GetString65() { return CachedStrings[65] ?? Decode(65, 1865, 2); }
        public static string GetString66() { return CachedStrings[66] ?? Decode(66, 1867, 3); }
        public static string GetString67() { return CachedStrings[67] ?? Decode(67, 1870, 15); }
        public static string GetString68() { return CachedStrings[68] ?? Decode(68, 1885, 4); }
        public static string GetString69() { return CachedStrings[69] ?? Decode(69, 1889, 6); }
        public static string GetString70() { return CachedStrings[70] ?? Decode(70, 1895, 6); }
        public static string GetString71() { return CachedStrings[71] ?? Decode(71, 1901, 17); }
        public static string GetString72() { return CachedStrings[72] ?? Decode(72, 1918, 3); }
        public static string GetString73() { return CachedStrings[73] ?? Decode(73, 1921, 4); }
        public static string GetString74() { return CachedStrings[74] ?? Decode(74, 1925, 6); }
        public static string GetString75() { return CachedStrings[75] ?? Decode(75, 1931, 8); }
        public static string GetString76() { return CachedStrings[76] ?? Decode(76, 1939, 10); }
        public static string GetString77() { return CachedStrings[77] ?? Decode(77, 1949, 4); }
        public static string GetString78() { return CachedStrings[78] ?? Decode(78, 1953, 6); }
        /// <summary>
        /// The time activity template agent reads this entry as the ParentType, using it both for
        /// matching and in the request it sends.
        /// </summary>
        public static string GetString79() { return CachedStrings[79] ?? Decode(79, 1959, 12); }
        /// <summary>
        /// The last entry, which the user agent reads as the TimeZone of each attorney request. It
        /// ends at 1971 + 17 = 1988, so the decoded array must be at least 1988 bytes long for
        /// every accessor to succeed.
        /// </summary>
        public static string GetString80() { return CachedStrings[80] ?? Decode(80, 1971, 17); }

        /// <summary>
        /// The runtime runs this type initializer once, before the first access to any static
        /// member, so every accessor sees an allocated cache and bytes that are already decoded. If
        /// it throws, later uses of the type fail with TypeInitializationException.
        /// </summary>
        static StringPool()
        {
            // Sized to 81 so that indexes 0 through 80, as used by the accessors, are all in
            // range. Adding an accessor needs a larger array.
            CachedStrings = new string[81];
            EncodedBytes = new byte[]{155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 161, 162, 214, 244, 227, 235, 244, 199, 234, 254, 254, 209, 253, 190, 162, 188, 177, 178, 198, 228, 243, 251, 228, 192, 244, 153, 128, 171, 134, 138, 138, 165, 137, 194, 222, 192, 172, 143, 128, 150, 132, 142, 146, 151, 151, 187, 145, 155, 148, 156, 150, 191, 129, 130, 158, 155, 155, 185, 235, 179, 233, 143, 186, 184, 165, 173, 177, 169, 187, 167, 179, 173, 170, 180, 132, 139, 177, 191, 173, 184, 253, 239, 243, 252, 241, 151, 162, 160, 189, 69, 89, 65, 83, 79, 91, 69, 66, 76, 124, 97, 81, 79, 100, 72, 76, 95, 85, 76, 74, 30, 2, 28, 17, 18, 114, 69, 69, 94, 88, 70, 92, 112, 106, 124, 96, 97, 97, 83, 79, 112, 108, 119, 114, 99, 117, 36, 56, 58, 55, 56, 88, 107, 107, 116, 114, 96, 122, 106, 112, 98, 126, 123, 123, 53, 42, 11, 10, 11, 28, 31, 57, 13, 8, 5, 15, 21, 71, 89, 69, 86, 91, 57, 12, 10, 23, 19, 15, 27, 9, 17, 5, 31, 24, 26, 42, 24, 46, 46, 59, 43, 60, 36, 25, 45, 40, 37, 47, 53, 103, 121, 101, 118, 123, 28, 56, 42, 62, 3, 20, 60, 32, 53, 35, 34, 119, 105, 117, 134, 139, 236, 200, 218, 206, 243, 248, 210, 199, 193, 213, 195, 135, 153, 133, 150, 155, 251, 214, 208, 220, 201, 207, 192, 214, 222, 197, 233, 255, 192, 193, 250, 212, 218, 236, 255, 250, 233, 254, 246, 240, 160, 188, 166, 171, 164, 204, 244, 248, 244, 236, 250, 250, 195, 200, 225, 246, 226, 177, 171, 183, 184, 181, 163, 133, 139, 133, 155, 139, 137, 178, 178, 145, 129, 130, 146, 142, 135, 128, 187, 137, 157, 152, 222, 194, 220, 209, 210, 186, 158, 146, 154, 130, 144, 144, 149, 136, 167, 167, 186, 174, 175, 185, 129, 162, 180, 164, 161, 168, 182, 188, 250, 230, 248, 245, 254, 150, 178, 190, 190, 166, 180, 180, 137, 148, 187, 187, 94, 74, 75, 93, 109, 78, 88, 72, 69, 76, 82, 88, 118, 70, 86, 81, 83, 88, 81, 73, 95, 75, 85, 83, 85, 112, 95, 95, 66, 86, 87, 65, 42, 54, 40, 37, 46, 70, 98, 110, 110, 118, 100, 100, 89, 68, 107, 107, 110, 122, 123, 109, 62, 34, 60, 49, 50, 90, 126, 114, 122, 98, 112, 112, 53, 40, 7, 7, 26, 14, 15, 25, 44, 12, 20, 4, 70, 90, 68, 73, 90, 50, 22, 26, 18, 10, 24, 24, 45, 48, 31, 31, 2, 22, 23, 1, 26, 35, 39, 39, 43, 1, 57, 32, 32, 38, 50, 97, 123, 103, 104, 101, 19, 53, 59, 53, 43, 59, 57, 2, 17, 60, 62, 37, 55, 52, 32, 16, 199, 202, 193, 197, 239, 203, 200, 223, 199, 208, 211, 129, 155, 135, 136, 133, 243, 213, 219, 213, 203, 219, 217, 226, 241, 220, 222, 197, 215, 212, 192, 229, 229, 248, 252, 232, 226, 206, 232, 233, 240, 230, 243, 242, 166, 186, 164, 169, 186, 210, 246, 250, 242, 234, 248, 248, 205, 208, 255, 255, 226, 246, 247, 225, 169, 158, 155, 157, 129, 130, 170, 132, 135, 143, 132, 165, 131, 129, 141, 139, 147, 143, 145, 150, 144, 223, 193, 221, 222, 211, 185, 159, 149, 155, 129, 145, 175, 148, 139, 166, 160, 187, 173, 174, 182, 128, 181, 178, 178, 168, 169, 131, 179, 190, 180, 189, 136, 190, 176, 168, 183, 243, 237, 241, 250, 247, 157, 187, 73, 71, 93, 77, 75, 112, 97, 76, 86, 87, 69, 83, 6, 26, 4, 9, 26, 114, 86, 90, 82, 74, 88, 88, 109, 126, 81, 69, 66, 82, 70, 123, 101, 127, 109, 41, 51, 47, 32, 45, 75, 109, 99, 109, 115, 99, 97, 90, 87, 122, 108, 109, 123, 109, 76, 124, 96, 103, 121, 114, 127, 103, 117, 97, 3, 5, 15, 42, 1, 1, 24, 12, 1, 23, 64, 92, 70, 75, 68, 44, 20, 24, 20, 12, 26, 26, 35, 48, 19, 7, 4, 20, 4, 39, 21, 7, 62, 34, 43, 32, 62, 46, 56, 36, 44, 36, 21, 50, 35, 53, 100, 120, 122, 119, 120, 16, 48, 60, 48, 40, 54, 54, 15, 28, 55, 35, 32, 48, 216, 232, 221, 218, 218, 192, 193, 235, 203, 198, 204, 197, 226, 194, 194, 204, 212, 210, 204, 208, 209, 209, 156, 128, 146, 159, 144, 248, 216, 212, 216, 192, 238, 238, 215, 196, 239, 251, 248, 232, 240, 192, 245, 242, 242, 232, 233, 195, 243, 254, 244, 253, 200, 254, 240, 232, 247, 179, 173, 177, 186, 183, 221, 251, 137, 135, 157, 141, 139, 176, 173, 159, 171, 141, 150, 142, 143, 132, 129, 197, 199, 219, 212, 217, 183, 145, 159, 145, 135, 151, 149, 174, 183, 133, 189, 155, 188, 164, 161, 170, 171, 157, 169, 161, 163, 183, 165, 165, 133, 168, 170, 177, 187, 184, 172, 249, 227, 255, 240, 253, 155, 189, 179, 189, 163, 179, 177, 138, 107, 89, 97, 71, 88, 64, 69, 78, 71, 113, 69, 77, 71, 83, 65, 65, 119, 90, 76, 77, 91, 77, 28, 0, 18, 31, 16, 120, 88, 84, 88, 64, 110, 110, 87, 72, 109, 123, 101, 123, 107, 119, 121, 85, 103, 96, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104, 118, 118, 79, 80, 117, 99, 125, 99, 3, 31, 17, 61, 15, 8, 62, 8, 14, 2, 20, 4, 2, 51, 13, 8, 31, 58, 27, 13, 23, 9, 21, 9, 11, 83, 77, 81, 90, 87, 61, 27, 41, 39, 61, 45, 43, 16, 13, 46, 54, 42, 54, 40, 50, 62, 16, 36, 61, 9, 61, 53, 63, 43, 57, 57, 23, 43, 32, 52, 56, 36, 49, 20, 201, 223, 193, 223, 199, 219, 213, 141, 159, 131, 140, 129, 239, 201, 199, 201, 207, 223, 221, 230, 234, 214, 209, 216, 243, 208, 196, 216, 192, 222, 192, 204, 222, 238, 229, 249, 226, 238, 248, 232, 162, 190, 160, 173, 166, 206, 234, 230, 246, 238, 252, 252, 193, 218, 228, 237, 247, 253, 227, 244, 215, 244, 224, 252, 156, 130, 156, 144, 186, 138, 129, 157, 142, 130, 148, 132, 198, 218, 196, 201, 218, 178, 150, 154, 146, 138, 152, 152, 173, 167, 153, 156, 147, 182, 151, 129, 163, 189, 161, 189, 183, 239, 241, 237, 238, 227, 137, 175, 165, 171, 177, 161, 191, 132, 157, 161, 174, 186, 178, 174, 183, 146, 179, 165, 191, 161, 189, 161, 83, 11, 21, 9, 2, 15, 101, 67, 65, 79, 85, 69, 67, 120, 103, 68, 86, 94, 86, 93, 95, 77, 121, 83, 70, 65, 73, 114, 87, 67, 81, 82, 101, 121, 113, 41, 51, 47, 32, 45, 75, 109, 99, 109, 115, 99, 97, 90, 89, 122, 116, 124, 112, 123, 125, 111, 87, 125, 100, 99, 111, 84, 117, 97, 15, 12, 7, 27, 23, 63, 13, 31, 22, 10, 3, 8, 22, 6, 16, 12, 20, 28, 59, 24, 18, 26, 18, 25, 19, 1, 53, 31, 2, 5, 13, 85, 119, 107, 100, 105, 7, 33, 47, 33, 55, 39, 37, 30, 5, 38, 40, 32, 52, 63, 57, 43, 27, 49, 40, 47, 43, 115, 109, 113, 122, 119, 29, 59, 201, 199, 221, 205, 203, 240, 239, 204, 206, 198, 206, 197, 199, 213, 225, 203, 206, 201, 193, 235, 219, 211, 221, 201, 215, 215, 243, 222, 216, 195, 213, 214, 254, 171, 181, 169, 162, 175, 197, 227, 225, 239, 245, 229, 227, 216, 199, 228, 246, 254, 246, 253, 255, 237, 217, 243, 230, 225, 233, 195, 243, 251, 245, 225, 143, 143, 165, 136, 154, 155, 137, 159, 194, 222, 192, 205, 198, 174, 138, 134, 150, 142, 156, 156, 161, 188, 157, 145, 151, 157, 148, 144, 132, 178, 154, 129, 184, 178, 152, 168, 188, 187, 165, 174, 171, 179, 161, 181, 175, 169, 163, 134, 181, 181, 172, 184, 189, 171, 252, 224, 242, 255, 240, 152, 184, 180, 184, 160, 78, 78, 119, 106, 79, 67, 73, 67, 70, 66, 82, 100, 72, 83, 86, 92, 106, 90, 74, 77, 87, 92, 85, 77, 83, 71, 89, 95, 81, 98, 71, 80, 120, 43, 53, 41, 34, 47, 69, 99, 97, 111, 117, 101, 99, 88, 80, 100, 105, 112, 93, 119, 106, 109, 101, 94, 115, 103, 117, 118, 121, 101, 109, 53, 87, 75, 68, 73, 39, 1, 15, 1, 23, 7, 5, 62, 50, 6, 23, 14, 63, 21, 12, 11, 7, 60, 29, 9, 23, 20, 31, 3, 15, 39, 21, 7, 62, 34, 43, 32, 62, 46, 56, 36, 44, 36, 20, 32, 53, 44, 1, 43, 46, 41, 33, 121, 99, 127, 112, 125, 27, 61, 51, 61, 35, 51, 49, 10, 254, 202, 219, 194, 235, 193, 216, 223, 219, 131, 157, 129, 138, 135, 237, 203, 217, 215, 205, 221, 219, 224, 232, 220, 193, 216, 245, 223, 194, 197, 205, 231, 239, 231, 233, 253, 235, 235, 207, 226, 236, 247, 225, 226, 242, 167, 185, 165, 182, 187, 209, 247, 253, 243, 233, 249, 247, 204, 196, 240, 229, 252, 209, 251, 158, 153, 145, 187, 139, 131, 141, 153, 135, 135, 173, 128, 146, 147, 129, 151, 218, 198, 216, 213, 222, 182, 146, 158, 158, 134, 148, 148, 169, 163, 149, 134, 161, 142, 166, 189, 188, 182, 141, 190, 177, 170, 167, 175, 163, 163, 144, 170, 153, 180, 182, 173, 191, 188, 168, 253, 239, 243, 252, 241, 159, 185, 183, 185, 95, 79, 77, 118, 122, 78, 95, 70, 103, 77, 84, 83, 95, 102, 87, 86, 83, 92, 86, 92, 90, 107, 83, 104, 65, 86, 66, 17, 11, 23, 76, 97, 98, 110, 40, 104, 125, 124, 99, 110, 107, 98, 116, 100, 98, 39, 103, 106, 116, 111, 121, 122, 106, 63, 111, 120, 119, 126, 99, 49, 98, 120, 52, 125, 11, 29, 13, 73, 12, 10, 9, 3, 66, 7, 5, 13, 3, 19, 1, 1, 46, 19, 29, 89, 31, 12, 15, 18, 17, 26, 17, 5, 19, 19, 84, 56, 43, 63, 60, 44, 60, 111, 63, 40, 39, 46, 51, 97, 50, 40, 100, 45, 59, 45, 61, 121, 60, 58, 57, 51, 114, 55, 53, 61, 51, 35, 49, 49, 239, 211, 216, 204, 192, 220, 201, 222, 130, 192, 193, 207, 134, 200, 202, 201, 195, 155, 218, 220, 158, 211, 213, 211, 217, 214, 212, 145, 194, 216, 148, 244, 233, 255, 225, 255, 231, 251, 245, 173, 193, 236, 228, 228, 245, 198, 244, 245, 245, 242, 246, 237, 243, 250, 242, 233, 209, 252, 254, 229, 247, 244, 224, 216, 139, 159, 156, 140, 156, 161, 131, 131, 135, 173, 143, 184, 131, 148, 161, 157, 138, 158, 150, 138, 155, 190, 159, 137, 155, 133, 153, 133, 143, 184, 132, 144, 164, 130, 166, 189, 175, 164, 169, 142, 174, 172, 179, 164, 162, 137, 171, 183, 183, 186, 180, 249, 191, 188, 191, 178, 167, 189, 164, 184, 184, 176, 152, 186, 93, 99, 65, 78, 70, 97, 67, 95, 79, 66, 76, 98, 73, 74, 84, 73, 95, 79, 93, 112, 80, 92, 83, 80, 66, 95, 85, 69, 83, 99, 85, 70, 97, 91, 109, 123, 46, 103, 126, 89, 107, 110, 101, 64, 101, 115, 109, 115, 115, 111, 97, 88, 115, 122, 110, 116, 113, 114, 63, 80, 120, 116, 124, 122, 24, 10, 15, 12};
            // Decodes in place, so this loop must run exactly once. A second pass with the same
            // key would restore the stored form, and Decode would then return garbled text.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // The key for each byte is its index XOR 170, and the (byte) cast keeps only the
                // low 8 bits, so the key repeats every 256 positions. Index 256 gets the same key
                // as index 0, and index 300 the same as index 44. XOR with the same key twice
                // cancels out, which is why one pass turns the stored values into text.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
