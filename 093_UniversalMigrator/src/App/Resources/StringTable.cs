/*
 * Holds 41 strings packed back to back in one byte array and hands them out through numbered
 * getters. The static constructor runs on first use of the class and rewrites every byte in place.
 * After that, each getter passes a fixed index, start offset and byte count to Decode. Decode
 * reads that slice as UTF-8 and stores the result in CachedStrings, so later calls return the
 * stored string. Each getter's offset is the previous getter's offset plus its count, so the
 * slices tile the array from offset 0 up to 789 without gaps or overlap.
 */
using System.Text;
namespace App.Resources
{
    using System.Runtime.InteropServices;
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// The static constructor rewrites this buffer in place before any getter can read it. The
        /// getters' hard-coded offsets point into it, so changing one string's bytes means shifting
        /// every later offset by the difference.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Holds one slot per getter, and a null slot means that string has not been decoded yet.
        /// Both fields can be reassigned from anywhere in the assembly, and the getters would then
        /// read whatever array is stored.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Offset and count are byte positions, not character positions. A character that takes
        /// several UTF-8 bytes therefore yields a string shorter than count.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            // By default, Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of
            // throwing. A misaligned offset gives garbled text rather than an error, unless the
            // range runs past the end of the array.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            // Nothing synchronizes this write. If two threads miss the cache at the same moment,
            // both decode the same slice, the later write wins, and each caller still gets an
            // equal string.
            CachedStrings[index] = value;
            return value;
        }
        public static string GetString0()
        {
            // The null-coalescing operator makes decoding happen once per slot. Here the first
            // call decodes bytes 0 through 25 and stores the result, and every later call returns
            // CachedStrings[0] directly.
            return CachedStrings[0] ?? Decode(0, 0, 26);
        }
        public static string GetString1()
        {
            // Offset 26 is exactly where GetString0's 26 bytes end, and each following getter
            // continues this running sum.
            return CachedStrings[1] ?? Decode(1, 26, 13);
        }
        public static string GetString2()
        {
            return CachedStrings[2] ?? Decode(2, 39, 28);
        }
        public static string GetString3()
        {
            return CachedStrings[3] ?? Decode(3, 67, 18);
        }
        public static string GetString4()
        {
            return CachedStrings[4] ?? Decode(4, 85, 22);
        }
        public static string GetString5()
        {
            return CachedStrings[5] ?? Decode(5, 107, 3);
        }
        public static string GetString6()
        {
            return CachedStrings[6] ?? Decode(6, 110, 2);
        }
        public static string GetString7()
        {
            return CachedStrings[7] ?? Decode(7, 112, 22);
        }
        public static string GetString8()
        {
            return CachedStrings[8] ?? Decode(8, 134, 31);
        }
        public static string GetString9()
        {
            return CachedStrings[9] ?? Decode(9, 165, 29);
        }
        public static string GetString10()
        {
            return CachedStrings[10] ?? Decode(10, 194, 39);
        }
        public static string GetString11()
        {
            return CachedStrings[11] ?? Decode(11, 233, 29);
        }
        public static string GetString12()
        {
            return CachedStrings[12] ?? Decode(12, 262, 20);
        }
        public static string GetString13()
        {
            return CachedStrings[13] ?? Decode(13, 282, 33);
        }
        public static string GetString14()
        {
            return CachedStrings[14] ?? Decode(14, 315, 32);
        }
        public static string GetString15()
        {
            return CachedStrings[15] ?? Decode(15, 347, 31);
        }
        public static string GetString16()
        {
            return CachedStrings[16] ?? Decode(16, 378, 30);
        }
        public static string GetString17()
        {
            return CachedStrings[17] ?? Decode(17, 408, 33);
        }
        public static string GetString18()
        {
            return CachedStrings[18] ?? Decode(18, 441, 41);
        }
        public static string GetString19()
        {
            return CachedStrings[19] ?? Decode(19, 482, 37);
        }
        public static string GetString20()
        {
            return CachedStrings[20] ?? Decode(20, 519, 36);
        }
        public static string GetString21()
        {
            return CachedStrings[21] ?? Decode(21, 555, 25);
        }
        public static string GetString22()
        {
            return CachedStrings[22] ?? Decode(22, 580, 39);
        }
        public static string GetString23()
        {
            return CachedStrings[23] ?? Decode(23, 619, 38);
        }
        public static string GetString24()
        {
            // A count of zero makes GetString return an empty string. That string is not null, so
            // this slot is cached like the others. Offset 657 is also where GetString25's slice
            // begins.
            return CachedStrings[24] ?? Decode(24, 657, 0);
        }
        public static string GetString25()
        {
            return CachedStrings[25] ?? Decode(25, 657, 7);
        }
        public static string GetString26()
        {
            return CachedStrings[26] ?? Decode(26, 664, 4);
        }
        public static string GetString27()
        {
            return CachedStrings[27] ?? Decode(27, 668, 12);
        }
        public static string GetString28()
        {
            return CachedStrings[28] ?? Decode(28, 680, 12);
        }
        public static string GetString29()
        {
            return CachedStrings[29] ?? Decode(29, 692, 9);
        }
        public static string GetString30()
        {
            return CachedStrings[30] ?? Decode(30, 701, 5);
        }
        public static string GetString31()
        {
            return CachedStrings[31] ?? Decode(31, 706, 6);
        }
        public static string GetString32()
        {
            return CachedStrings[32] ?? Decode(32, 712, 4);
        }
        public static string GetString33()
        {
            return CachedStrings[33] ?? Decode(33, 716, 7);
        }
        public static string GetString34()
        {
            return CachedStrings[34] ?? Decode(34, 723, 7);
        }
        public static string GetString35()
        {
            return CachedStrings[35] ?? Decode(35, 730, 8);
        }
        public static string GetString36()
        {
            return CachedStrings[36] ?? Decode(36, 738, 8);
        }
        public static string GetString37()
        {
            return CachedStrings[37] ?? Decode(37, 746, 7);
        }
        public static string GetString38()
        {
            return CachedStrings[38] ?? Decode(38, 753, 14);
        }
        public static string GetString39()
        {
            return CachedStrings[39] ?? Decode(39, 767, 15);
        }
        public static string GetString40()
        {
            // This is the last slice: offset 782 plus count 7 ends at 789. The array must be at
            // least that long, or Encoding.GetString throws ArgumentOutOfRangeException.
            return CachedStrings[40] ?? Decode(40, 782, 7);
        }
        static StringTable()
        {
            // The array is sized to match the getters, indices 0 through 40. Every slot starts
            // null, so the first call to each getter decodes.
            CachedStrings = new string[41];
            EncodedBytes = new byte[] {155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242, 143, 133, 156, 168, 158, 134, 175, 129, 139, 134, 142, 149, 175, 137, 130, 138, 187, 156, 157, 151, 138, 178, 149, 154, 128, 146, 132, 152, 153, 153, 177, 155, 173, 162, 166, 172, 129, 191, 184, 164, 173, 173, 179, 225, 189, 231, 232, 229, 155, 174, 172, 177, 177, 173, 181, 167, 179, 167, 185, 190, 184, 136, 135, 189, 75, 89, 76, 9, 19, 15, 0, 13, 99, 86, 84, 73, 73, 85, 77, 95, 91, 79, 81, 86, 80, 96, 125, 94, 81, 86, 67, 66, 98, 88, 95, 80, 100, 120, 40, 52, 46, 35, 44, 76, 119, 119, 104, 110, 116, 110, 126, 100, 110, 114, 119, 119, 65, 93, 115, 105, 81, 127, 121, 114, 125, 114, 102, 53, 87, 75, 68, 73, 47, 26, 24, 5, 13, 17, 9, 27, 7, 19, 13, 10, 20, 36, 45, 11, 18, 54, 18, 11, 29, 24, 21, 3, 41, 52, 21, 22, 34, 46, 24, 40, 58, 39, 108, 112, 98, 111, 96, 0, 51, 51, 44, 42, 40, 50, 34, 56, 42, 54, 51, 51, 13, 18, 32, 56, 21, 59, 61, 48, 196, 223, 219, 137, 147, 143, 128, 141, 235, 205, 195, 205, 211, 195, 193, 250, 249, 212, 214, 205, 223, 220, 200, 157, 143, 147, 156, 145, 255, 217, 215, 217, 255, 239, 237, 214, 205, 224, 226, 249, 227, 224, 244, 209, 233, 244, 240, 228, 246, 218, 252, 253, 236, 250, 239, 238, 178, 174, 176, 189, 182, 222, 250, 246, 134, 158, 140, 140, 177, 172, 131, 131, 150, 130, 131, 149, 163, 138, 133, 140, 150, 186, 156, 157, 140, 154, 143, 142, 210, 206, 208, 221, 214, 190, 154, 150, 166, 190, 172, 172, 145, 140, 163, 163, 182, 162, 163, 181, 150, 175, 171, 171, 191, 149, 173, 180, 188, 186, 174, 253, 239, 243, 252, 241, 159, 185, 183, 185, 95, 79, 77, 118, 109, 64, 66, 89, 67, 64, 84, 118, 67, 69, 101, 65, 94, 73, 93, 74, 77, 31, 1, 29, 30, 19, 121, 95, 85, 91, 65, 81, 111, 84, 75, 102, 96, 123, 109, 110, 118, 80, 111, 98, 111, 102, 104, 68, 126, 127, 106, 124, 109, 108, 60, 32, 50, 63, 48, 88, 120, 116, 120, 96, 14, 14, 55, 42, 1, 1, 24, 12, 1, 23, 35, 20, 21, 19, 11, 8, 60, 18, 29, 21, 26, 59, 25, 27, 27, 29, 25, 5, 31, 24, 26, 85, 119, 107, 100, 105, 7, 33, 47, 33, 55, 39, 37, 30, 5, 40, 42, 49, 59, 56, 44, 26, 43, 44, 40, 50, 63, 21, 57, 52, 58, 51, 4, 39, 207, 216, 205, 221, 142, 146, 140, 129, 130, 234, 206, 194, 202, 210, 192, 192, 229, 248, 215, 215, 202, 222, 223, 201, 241, 198, 195, 197, 217, 218, 242, 220, 239, 231, 236, 223, 239, 227, 249, 232, 162, 190, 160, 173, 166, 206, 234, 230, 246, 238, 252, 252, 193, 219, 243, 254, 231, 254, 245, 255, 226, 209, 253, 249, 143, 203, 213, 201, 194, 207, 165, 131, 129, 143, 149, 133, 131, 184, 160, 138, 153, 142, 149, 156, 144, 139, 186, 148, 158, 150, 166, 148, 132, 132, 157, 154, 164, 148, 132, 168, 186, 170, 191, 185, 226, 254, 224, 237, 230, 142, 170, 166, 182, 174, 188, 188, 129, 155, 179, 190, 167, 190, 181, 191, 162, 148, 187, 187, 94, 78, 70, 93, 113, 108, 77, 78, 74, 70, 112, 64, 82, 79, 4, 24, 26, 120, 87, 87, 74, 94, 95, 73, 103, 64, 85, 67, 119, 80, 81, 91, 126, 72, 103, 103, 122, 106, 116, 121, 67, 115, 105, 66, 106, 110, 97, 107, 110, 59, 37, 57, 50, 63, 73, 110, 119, 97, 48, 44, 54, 82, 121, 116, 3, 7, 37, 6, 12, 6, 0, 8, 53, 12, 18, 10, 39, 3, 0, 23, 31, 8, 11, 46, 27, 29, 15, 20, 6, 22, 54, 16, 21, 18, 22, 26, 37, 32, 4, 32, 32, 36, 41, 41, 11, 45, 20, 54, 47, 51, 48, 32, 40, 11, 42, 54, 56, 54, 48, 56, 2, 58, 51, 37, 35, 37, 49, 5, 216, 196, 206, 192, 194, 202, 140, 253, 203, 192, 212, 212, 212, 194, 244, 247, 245, 253, 241, 245, 251};
            // The runtime runs this loop once while initializing the class, before any static
            // member is used. Getters therefore only ever see the rewritten bytes.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its own position and with 170. The int result is cast
                // back to byte, so only the low 8 bits of i matter. At position 300 the low byte
                // is 44, giving a mask of 44 ^ 170 = 134. Running the same loop a second time
                // would restore the stored values, because XOR with a fixed mask undoes itself.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
