/*
 * Holds 56 text values as one byte array that the static constructor unmasks in place, and hands
 * each one out through its own numbered getter. Each getter returns the cached string if present,
 * or else calls Decode with its slot number and a byte range. Decode turns that range into a UTF-8
 * string and stores it in the cache, so each slot is normally converted once. The runtime runs the
 * static constructor before any getter runs, so Decode only ever sees unmasked bytes.
 */
using System.Runtime.InteropServices;

namespace StringResources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Each getter's offset is the previous getter's offset plus its length, so the ranges run
        /// back to back through the array in slot order. Here 0 + 26 gives the 26 where GetString1
        /// starts. The ?? returns the cached value once it is set; only a null slot triggers
        /// decoding.
        /// </summary>
        public static string GetString0() => CachedStrings[0] ?? Decode(0, 0, 26);

        public static string GetString1() => CachedStrings[1] ?? Decode(1, 26, 13);

        public static string GetString2() => CachedStrings[2] ?? Decode(2, 39, 17);

        /// <summary>
        /// A length of zero makes Decode produce a string with no characters, which is not null.
        /// The ?? therefore uses the cached value on later calls. This slot begins at the same
        /// offset as GetString4.
        /// </summary>
        public static string GetString3() => CachedStrings[3] ?? Decode(3, 56, 0);

        public static string GetString4() => CachedStrings[4] ?? Decode(4, 56, 22);

        public static string GetString5() => CachedStrings[5] ?? Decode(5, 78, 3);

        public static string GetString6() => CachedStrings[6] ?? Decode(6, 81, 2);

        public static string GetString7() => CachedStrings[7] ?? Decode(7, 83, 23);

        public static string GetString8() => CachedStrings[8] ?? Decode(8, 106, 35);

        public static string GetString9() => CachedStrings[9] ?? Decode(9, 141, 1);

        public static string GetString10() => CachedStrings[10] ?? Decode(10, 142, 6);

        public static string GetString11() => CachedStrings[11] ?? Decode(11, 148, 10);

        public static string GetString12() => CachedStrings[12] ?? Decode(12, 158, 2);

        /// <summary>
        /// Lengths count bytes, not characters. A range containing multi-byte UTF-8 sequences gives
        /// a string shorter than the number passed here.
        /// </summary>
        public static string GetString13() => CachedStrings[13] ?? Decode(13, 160, 12);

        public static string GetString14() => CachedStrings[14] ?? Decode(14, 172, 57);

        public static string GetString15() => CachedStrings[15] ?? Decode(15, 229, 11);

        public static string GetString16() => CachedStrings[16] ?? Decode(16, 240, 29);

        public static string GetString17() => CachedStrings[17] ?? Decode(17, 269, 22);

        public static string GetString18() => CachedStrings[18] ?? Decode(18, 291, 11);

        public static string GetString19() => CachedStrings[19] ?? Decode(19, 302, 9);

        public static string GetString20() => CachedStrings[20] ?? Decode(20, 311, 14);

        public static string GetString21() => CachedStrings[21] ?? Decode(21, 325, 11);

        public static string GetString22() => CachedStrings[22] ?? Decode(22, 336, 13);

        public static string GetString23() => CachedStrings[23] ?? Decode(23, 349, 17);

        public static string GetString24() => CachedStrings[24] ?? Decode(24, 366, 2);

        public static string GetString25() => CachedStrings[25] ?? Decode(25, 368, 1);

        public static string GetString26() => CachedStrings[26] ?? Decode(26, 369, 4);

        public static string GetString27() => CachedStrings[27] ?? Decode(27, 373, 8);

        public static string GetString28() => CachedStrings[28] ?? Decode(28, 381, 9);

        public static string GetString29() => CachedStrings[29] ?? Decode(29, 390, 5);

        public static string GetString30() => CachedStrings[30] ?? Decode(30, 395, 8);

        public static string GetString31() => CachedStrings[31] ?? Decode(31, 403, 10);

        public static string GetString32() => CachedStrings[32] ?? Decode(32, 413, 11);

        public static string GetString33() => CachedStrings[33] ?? Decode(33, 424, 7);

        /// <summary>
        /// This is the longest range, 431 + 149 = 580, which is exactly where GetString35 starts.
        /// Changing any length means shifting every later offset by the same amount.
        /// </summary>
        public static string GetString34() => CachedStrings[34] ?? Decode(34, 431, 149);

        public static string GetString35() => CachedStrings[35] ?? Decode(35, 580, 31);

        public static string GetString36() => CachedStrings[36] ?? Decode(36, 611, 29);

        public static string GetString37() => CachedStrings[37] ?? Decode(37, 640, 11);

        public static string GetString38() => CachedStrings[38] ?? Decode(38, 651, 17);

        public static string GetString39() => CachedStrings[39] ?? Decode(39, 668, 17);

        public static string GetString40() => CachedStrings[40] ?? Decode(40, 685, 12);

        public static string GetString41() => CachedStrings[41] ?? Decode(41, 697, 12);

        public static string GetString42() => CachedStrings[42] ?? Decode(42, 709, 12);

        public static string GetString43() => CachedStrings[43] ?? Decode(43, 721, 9);

        public static string GetString44() => CachedStrings[44] ?? Decode(44, 730, 13);

        public static string GetString45() => CachedStrings[45] ?? Decode(45, 743, 36);

        public static string GetString46() => CachedStrings[46] ?? Decode(46, 779, 10);

        public static string GetString47() => CachedStrings[47] ?? Decode(47, 789, 12);

        public static string GetString48() => CachedStrings[48] ?? Decode(48, 801, 9);

        public static string GetString49() => CachedStrings[49] ?? Decode(49, 810, 62);

        public static string GetString50() => CachedStrings[50] ?? Decode(50, 872, 1);

        public static string GetString51() => CachedStrings[51] ?? Decode(51, 873, 53);

        public static string GetString52() => CachedStrings[52] ?? Decode(52, 926, 35);

        public static string GetString53() => CachedStrings[53] ?? Decode(53, 961, 1);

        public static string GetString54() => CachedStrings[54] ?? Decode(54, 962, 24);

        /// <summary>
        /// Last slot. Its range ends at 986 + 33 = 1019, the highest end offset any getter asks
        /// for.
        /// </summary>
        public static string GetString55() => CachedStrings[55] ?? Decode(55, 986, 33);

        /// <summary>
        /// The index is the cache slot, and offset and length select the bytes. Each getter passes
        /// its own number as the index, so a mismatched index would fill the wrong slot. If offset
        /// + length goes past the array, Encoding.GetString throws ArgumentOutOfRangeException and
        /// nothing is cached.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The bytes are already unmasked by the static constructor. Invalid UTF-8 sequences
            // become replacement characters rather than causing an error.
            string text = System.Text.Encoding.UTF8.GetString(EncodedData, offset, length);
            // Storing the result here is what lets later calls skip decoding. There is no locking,
            // so two threads can both decode the same slot on first use, and the later write
            // replaces the earlier one.
            CachedStrings[index] = text;
            return text;
        }

        /// <summary>
        /// Masked until the static constructor runs its loop, and plain UTF-8 after that. Both
        /// fields are internal, so code elsewhere in the assembly can read or overwrite them
        /// directly.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// One slot per getter, indexed by the getter's number. A null slot means that string has
        /// not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings;

        static StringTable()
        {
            // The size 56 must match the number of getters, GetString0 through GetString55. A
            // larger slot number would throw IndexOutOfRangeException.
            CachedStrings = new string[56];
            EncodedData = new byte[]{
                155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143,
                153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188,
                201, 237, 224, 245, 236, 227, 233, 240, 195, 243, 247, 253, 216, 249, 250, 242, 233, 223, 250, 247, 227,
                247, 227, 253, 250, 132, 174, 134, 142, 135, 129, 137, 162, 146, 151, 137, 142, 136, 148, 196, 158, 218,
                215, 216, 176, 144, 156, 144, 136, 150, 150, 175, 181, 153, 148, 129, 152, 175, 165, 188, 143, 167, 163,
                169, 237, 255, 227, 236, 225, 143, 169, 167, 169, 175, 191, 189, 134, 154, 176, 191, 168, 191, 182, 190,
                165, 144, 190, 184, 176, 117, 104, 73, 74, 70, 74, 124, 76, 86, 75, 0, 28, 6, 9, 98, 74, 86, 95, 93, 75,
                113, 93, 86, 88, 81, 71, 100, 72, 70, 82, 125, 113, 90, 106, 122, 108, 96, 123, 74, 98, 110, 103, 101, 115,
                12, 116, 97, 105, 127, 120, 108, 19, 62, 63, 60, 61, 56, 25, 118, 99, 121, 122, 30, 53, 74, 75, 72, 38, 12,
                5, 9, 14, 22, 16, 106, 22, 14, 2, 22, 0, 90, 113, 88, 89, 94, 95, 44, 28, 0, 22, 30, 5, 48, 24, 24, 17,
                47, 57, 104, 116, 110, 111, 45, 35, 38, 99, 9, 5, 102, 102, 121, 101, 80, 52, 42, 61, 59, 45, 124, 63, 43,
                115, 90, 113, 118, 119, 116, 19, 195, 199, 205, 231, 207, 194, 201, 141, 227, 240, 227, 171, 172, 235,
                193, 194, 219, 216, 193, 255, 215, 211, 217, 238, 203, 192, 196, 212, 219, 248, 214, 223, 239, 232, 252,
                217, 239, 253, 233, 227, 246, 202, 228, 161, 187, 167, 168, 165, 212, 250, 245, 252, 190, 162, 188, 177,
                178, 214, 232, 229, 243, 249, 231, 252, 133, 133, 200, 212, 206, 195, 204, 171, 141, 143, 132, 132, 148,
                199, 217, 197, 214, 219, 190, 144, 146, 154, 178, 156, 159, 150, 208, 204, 214, 219, 212, 177, 165, 191,
                141, 177, 186, 170, 162, 190, 171, 172, 174, 225, 251, 231, 236, 179, 243, 142, 147, 188, 167, 144, 190,
                183, 183, 176, 164, 152, 146, 129, 177, 167, 89, 66, 71, 71, 103, 107, 97, 68, 76, 76, 82, 103, 79, 75, 65,
                107, 91, 86, 93, 122, 76, 90, 93, 73, 87, 119, 81, 69, 83, 123, 85, 70, 126, 94, 120, 109, 111, 123, 105,
                105, 70, 98, 116, 100, 73, 114, 112, 15, 105, 126, 116, 124, 125, 107, 22, 61, 50, 51, 48, 68, 93, 114, 109,
                57, 74, 36, 10, 3, 11, 12, 24, 36, 38, 79, 64, 55, 3, 21, 23, 12, 21, 21, 49, 61, 82, 95, 49, 20, 28, 28,
                2, 93, 86, 49, 29, 25, 47, 5, 41, 36, 43, 99, 108, 71, 98, 99, 96, 97, 5, 53, 33, 36, 46, 62, 28, 56, 42,
                58, 112, 125, 30, 50, 35, 37, 3, 39, 48, 52, 222, 206, 204, 133, 142, 235, 205, 217, 199, 236, 213, 213,
                134, 173, 194, 215, 213, 214, 178, 153, 158, 159, 156, 242, 208, 217, 213, 210, 194, 196, 226, 208, 248,
                248, 225, 230, 224, 199, 229, 254, 246, 236, 242, 248, 166, 141, 243, 237, 255, 233, 253, 185, 148, 191,
                188, 189, 178, 220, 242, 251, 243, 244, 224, 220, 174, 203, 213, 201, 228, 128, 158, 137, 135, 145, 192,
                131, 159, 237, 196, 197, 218, 219, 142, 156, 140, 140, 149, 146, 156, 154, 148, 221, 214, 154, 157, 155,
                165, 185, 194, 133, 171, 168, 173, 174, 187, 133, 169, 173, 163, 148, 189, 182, 174, 190, 181, 150, 188,
                181, 185, 190, 166, 133, 181, 163, 165, 190, 187, 187, 101, 73, 66, 76, 77, 91, 101, 73, 2, 30, 0, 13, 6,
                113, 65, 87, 73, 82, 87, 87, 115, 94, 86, 82, 64, 19, 13, 17, 26, 23, 98, 80, 120, 120, 97, 102, 96, 66,
                101, 99, 109, 113, 32, 60, 38, 43, 36, 70, 104, 126, 121, 109, 123, 123, 60, 32, 50, 63, 48, 68, 102, 115,
                117, 97, 15, 15, 72, 84, 78, 67, 76, 41, 3, 23, 5, 46, 19, 19, 68, 88, 90, 47, 29, 1, 10, 54, 17, 28, 21,
                22, 51, 30, 27, 7, 6, 16, 57, 56, 1, 36, 47, 40, 41, 1, 39, 36, 33, 34, 63, 1, 45, 41, 63, 8, 33, 42, 42,
                58, 49, 18, 48, 57, 53, 50, 34, 1, 49, 39, 217, 194, 199, 199, 237, 192, 194, 217, 199, 205, 212, 226, 201,
                201, 208, 192, 212, 207, 152, 132, 158, 254, 219, 216, 220, 199, 255, 193, 194, 222, 219, 219, 249, 207,
                231, 234, 251, 226, 233, 227, 246, 240, 138, 242, 227, 235, 225, 230, 238, 145, 184, 185, 190, 191, 182,
                151, 244, 225, 255, 252, 156, 183, 180, 181, 202, 164, 138, 131, 139, 140, 152, 158, 180, 134, 146, 146,
                143, 136, 138, 173, 147, 136, 140, 150, 140, 134, 246, 138, 154, 150, 130, 148, 252, 215, 212, 213, 234,
                158, 131, 172, 183, 239, 241, 237, 200, 141, 175, 225, 133, 168, 170, 177, 191, 181, 172, 249, 241, 255,
                153, 179, 177, 161, 169, 161, 162, 178, 176, 245, 105, 68, 70, 93, 75, 65, 88, 13, 68, 76, 82, 1, 116, 66,
                71, 74, 72, 95, 24, 26, 69, 109, 89, 94, 93, 65, 84, 120, 82, 74, 112, 119, 42, 78, 122, 123, 97, 125, 44,
                127, 103, 98, 100, 104, 104, 96, 36, 119, 127, 120, 119, 107, 122, 63, 63, 102, 64, 118, 115, 126, 100,
                115, 93, 113, 23, 55, 44, 6, 13, 26, 1, 8, 12, 23, 38, 8, 10, 2, 37, 2, 31, 21, 12, 54, 14, 11, 21, 18,
                28, 0, 57, 31, 21, 27, 1, 17, 47, 20, 12, 38, 45, 58, 33, 40, 44, 55, 6, 40, 42, 34, 27, 6, 59, 56, 48,
                60, 14, 62, 40, 53, 114, 110, 112
            };
            // Each byte is XORed with its own position and with 170, in place. Because the array
            // is changed directly, the loop must run exactly once; running it again would restore
            // the masked bytes. The cast to byte keeps only the low eight bits of the position, so
            // positions 256 apart use the same mask, and a position such as 300 acts like 44.
            for (int index = 0; index < EncodedData.Length; index++)
                EncodedData[index] = (byte)(EncodedData[index] ^ index ^ 170);
        }
    }
}
