/*
 * Keeps a fixed set of strings in one byte array that the static constructor transforms in place,
 * then hands out each string on first request. Each GetText accessor checks its own slot in
 * CachedStrings and, when the slot is null, calls Decode with a fixed offset and length. Decode
 * reads that slice as UTF-8 and stores the result, so later calls return the cached string. The
 * slices sit back to back: each offset is the previous offset plus the previous length, for
 * example 0 + 33 = 33 and 33 + 31 = 64. KeyHolder only declares a static string array.
 */
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace App.Text
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// One slot per accessor, indexed by the accessor's number; a null slot means that string
        /// has not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Holds the bytes after the static constructor has transformed them, and Decode reads
        /// those bytes directly. Running the transform a second time would undo it, because XOR
        /// with the same mask cancels out.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// Reads length bytes starting at offset and stores the text in slot index before returning
        /// it. The character count can be lower than length when a character takes more than one
        /// byte in UTF-8. Encoding.GetString throws if offset plus length runs past the end of the
        /// array.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            var text = Encoding.UTF8.GetString(EncodedData, offset, length);
            CachedStrings[index] = text;
            return text;
        }

        /// <summary>
        /// The null-coalescing operator returns the cached string when one exists, so each slice is
        /// decoded at most once per slot fill. This slice covers bytes 0 to 32, which is why
        /// GetText1 starts at offset 33.
        /// </summary>
        public static string GetText0() => CachedStrings[0] ?? Decode(0, 0, 33);
        public static string GetText1() => CachedStrings[1] ?? Decode(1, 33, 31);
        public static string GetText2() => CachedStrings[2] ?? Decode(2, 64, 26);
        public static string GetText3() => CachedStrings[3] ?? Decode(3, 90, 13);
        public static string GetText4() => CachedStrings[4] ?? Decode(4, 103, 24);
        public static string GetText5() => CachedStrings[5] ?? Decode(5, 127, 3);
        public static string GetText6() => CachedStrings[6] ?? Decode(6, 130, 2);
        public static string GetText7() => CachedStrings[7] ?? Decode(7, 132, 14);
        public static string GetText8() => CachedStrings[8] ?? Decode(8, 146, 8);
        public static string GetText9() => CachedStrings[9] ?? Decode(9, 154, 15);
        public static string GetText10() => CachedStrings[10] ?? Decode(10, 169, 12);
        public static string GetText11() => CachedStrings[11] ?? Decode(11, 181, 12);
        public static string GetText12() => CachedStrings[12] ?? Decode(12, 193, 14);
        public static string GetText13() => CachedStrings[13] ?? Decode(13, 207, 18);
        public static string GetText14() => CachedStrings[14] ?? Decode(14, 225, 21);
        public static string GetText15() => CachedStrings[15] ?? Decode(15, 246, 25);
        public static string GetText16() => CachedStrings[16] ?? Decode(16, 271, 33);
        public static string GetText17() => CachedStrings[17] ?? Decode(17, 304, 31);
        public static string GetText18() => CachedStrings[18] ?? Decode(18, 335, 20);
        public static string GetText19() => CachedStrings[19] ?? Decode(19, 355, 19);
        public static string GetText20() => CachedStrings[20] ?? Decode(20, 374, 19);
        public static string GetText21() => CachedStrings[21] ?? Decode(21, 393, 22);
        public static string GetText22() => CachedStrings[22] ?? Decode(22, 415, 24);
        public static string GetText23() => CachedStrings[23] ?? Decode(23, 439, 27);
        public static string GetText24() => CachedStrings[24] ?? Decode(24, 466, 20);
        public static string GetText25() => CachedStrings[25] ?? Decode(25, 486, 23);
        public static string GetText26() => CachedStrings[26] ?? Decode(26, 509, 31);
        public static string GetText27() => CachedStrings[27] ?? Decode(27, 540, 34);
        public static string GetText28() => CachedStrings[28] ?? Decode(28, 574, 20);
        public static string GetText29() => CachedStrings[29] ?? Decode(29, 594, 20);
        public static string GetText30() => CachedStrings[30] ?? Decode(30, 614, 18);
        public static string GetText31() => CachedStrings[31] ?? Decode(31, 632, 35);
        public static string GetText32() => CachedStrings[32] ?? Decode(32, 667, 42);
        /// <summary>
        /// The last slice runs from 709 to 728, and 709 + 20 = 729 is exactly the array's length,
        /// so the slices cover every byte with no gap or overlap.
        /// </summary>
        public static string GetText33() => CachedStrings[33] ?? Decode(33, 709, 20);

        /// <summary>
        /// The runtime runs this before the first access to any static member, so every accessor
        /// sees an allocated cache and already transformed bytes.
        /// </summary>
        static StringTable()
        {
            // The size 34 matches the accessors GetText0 through GetText33. A new accessor needs a
            // larger array here and a matching slice in EncodedData.
            CachedStrings = new string[34];
            EncodedData = new byte[]
            {
                209, 208, 136, 252, 221, 202, 222, 141, 159, 131, 219, 145, 219, 139, 132, 228, 202, 210, 251, 213, 215, 218, 210, 201, 146, 142, 144, 202, 135, 202, 148, 200,
                247, 240, 243, 169, 199, 235, 172, 176, 162, 248, 176, 252, 170, 167, 197, 245, 243, 216, 244, 240, 251, 241, 232, 189, 175, 179, 235, 160, 235, 183, 233, 232,
                219, 218, 199, 219, 222, 192, 222, 221, 208, 213, 192, 208, 208, 221, 213, 213, 192, 203, 207, 217, 211, 207, 202, 199, 194, 195, 194, 199, 216, 198, 197, 219,
                248, 251, 230, 248, 248, 254, 252, 140, 183, 183, 168, 164, 168, 179, 173, 166, 187, 175, 177, 182, 176, 142, 169, 184, 167, 182, 131, 165, 183, 163, 177, 245,
                81, 11, 4, 9, 124, 74, 72, 68, 80, 70, 67, 85, 121, 115, 75, 5, 7, 27, 20, 25, 117, 90, 69, 29, 15, 19, 113, 65, 95, 102, 65, 80,
                120, 114, 75, 102, 96, 123, 105, 117, 118, 66, 112, 104, 69, 107, 109, 96, 116, 111, 56, 36, 62, 51, 60, 92, 98, 122, 69, 98, 115, 101, 52, 40,
                74, 71, 72, 40, 30, 6, 57, 30, 7, 17, 41, 5, 70, 90, 68, 50, 21, 9, 19, 61, 12, 22, 10, 24, 92, 7, 21, 16, 27, 89, 53, 57,
                6, 28, 39, 59, 37, 11, 62, 36, 52, 38, 110, 44, 35, 42, 38, 32, 40, 40, 118, 24, 18, 19, 11, 50, 32, 56, 20, 35, 63, 33, 49, 123,
                222, 206, 201, 196, 200, 192, 192, 201, 199, 209, 211, 143, 231, 235, 232, 242, 213, 201, 211, 253, 204, 214, 202, 216, 156, 199, 213, 208, 219, 209, 219, 217,
                238, 238, 250, 250, 160, 252, 228, 236, 240, 234, 238, 230, 168, 198, 200, 201, 205, 244, 234, 242, 218, 237, 245, 235, 247, 189, 228, 244, 247, 250, 242, 250,
                134, 143, 141, 155, 157, 193, 141, 137, 143, 138, 142, 207, 167, 171, 168, 178, 149, 137, 147, 189, 140, 150, 138, 152, 220, 148, 130, 158, 131, 135, 135, 219,
                139, 135, 132, 158, 161, 189, 167, 137, 176, 170, 182, 164, 232, 161, 173, 169, 191, 168, 246, 152, 146, 147, 139, 178, 160, 184, 148, 163, 191, 161, 177, 251,
                70, 66, 70, 66, 93, 1, 109, 97, 110, 116, 79, 83, 77, 99, 86, 76, 76, 94, 22, 90, 81, 82, 81, 88, 92, 71, 67, 31, 119, 123, 120, 98,
                101, 121, 99, 77, 124, 102, 122, 104, 44, 96, 111, 109, 106, 98, 103, 113, 115, 116, 118, 55, 95, 83, 80, 74, 125, 97, 123, 85, 100, 126, 98, 112,
                68, 15, 9, 29, 15, 27, 9, 0, 18, 15, 1, 21, 3, 20, 74, 36, 54, 55, 47, 22, 12, 20, 56, 15, 27, 5, 21, 95, 26, 22, 22, 16,
                38, 56, 102, 8, 2, 3, 27, 34, 48, 40, 4, 51, 47, 49, 33, 107, 54, 50, 58, 43, 63, 45, 53, 56, 33, 125, 17, 29, 26, 0, 59, 39,
                193, 239, 218, 192, 216, 202, 130, 193, 203, 193, 210, 192, 212, 206, 193, 214, 148, 200, 208, 216, 204, 214, 210, 218, 156, 242, 252, 253, 225, 216, 198, 222,
                206, 249, 225, 255, 235, 161, 224, 228, 224, 241, 225, 243, 239, 226, 247, 171, 249, 250, 236, 252, 249, 240, 238, 244, 247, 224, 190, 208, 218, 219, 195, 250,
                152, 128, 172, 155, 135, 153, 137, 195, 132, 138, 140, 132, 149, 201, 182, 160, 187, 191, 162, 150, 150, 144, 186, 148, 158, 150, 131, 223, 144, 158, 152, 144,
                185, 229, 154, 140, 143, 139, 153, 163, 171, 181, 165, 179, 181, 166, 168, 229, 151, 178, 191, 171, 191, 171, 179, 175, 227, 227, 224, 225, 248, 155, 155, 150,
                98, 104, 110, 27, 107, 103, 120, 24, 122, 114, 121, 17, 23, 127, 23, 18, 126, 98, 113, 119, 13, 8, 109, 109, 4, 103, 121, 7, 85, 0, 4, 81,
                51, 106, 48, 56, 60, 62, 63, 59, 99, 49, 49, 49, 98, 102, 48, 49, 124, 121, 33, 47, 38, 40, 44, 120, 32, 39, 115, 37, 35, 116, 39, 35,
                14, 88, 80, 90, 91, 46, 28, 4, 33, 15, 9, 4, 8, 19, 45, 11, 28, 20, 42, 28, 13, 10, 16, 9, 1
            };
            // Each byte gets a mask that depends on its position, so equal stored bytes at
            // different positions yield different results.
            for (var i = 0; i < EncodedData.Length; i++)
            {
                // XORs each byte with its index and with 170, and the cast keeps the low 8 bits.
                // At i = 0 the mask is just 170. At i = 300 the mask is 300 ^ 170 = 390, which
                // truncates to 134.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}

/// <summary>
/// Holds only a static field and has no constructor or methods that set it.
/// </summary>
internal sealed class KeyHolder
{
    /// <summary>
    /// Starts out null, so reading it before something assigns it yields null.
    /// </summary>
    internal static string[] Entries;
}
