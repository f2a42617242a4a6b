/*
 * Holds 131 UTF-8 strings packed back to back in one masked byte array and hands each one out
 * through its own numbered getter. The static constructor unmasks the whole array in place once,
 * before any getter can run, by XOR-ing every byte with its position and the constant 170. After
 * that, each getter reads its own fixed slice by offset and byte length, decodes it with `Decode`,
 * and stores the result in `CachedStrings` at the same index. Later calls return the stored string
 * without decoding again. The two arrays are the only shared state, and the slices must stay in
 * order and must not overlap.
 */
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable CS0162
#pragma warning disable CA1416, CA1418
#pragma warning disable 162
#pragma warning disable 618
#pragma warning disable 1591
#pragma warning disable 3021
#pragma warning disable 8981
#pragma warning disable 162, 219, 414
#nullable enable
namespace Strings
{
    /// <summary>
    /// Every member is static, so callers never create an instance; they just call `GetStringN`,
    /// and the runtime makes sure the static constructor has run first.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor finishes, this array holds plain UTF-8 bytes and is never
        /// changed again. Each getter's offset and length select a contiguous range of it, and each
        /// range begins exactly where the one before it ends.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// There is one slot per getter, 0 to 130. A slot stays null until its getter first runs
        /// and then holds the decoded string for the rest of the process. Because the getters test
        /// for null, any string that decodes to a non-null value is decoded at most once per slot,
        /// apart from concurrent first calls.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// The CLR runs this once, before any static member is used, so every getter sees the
        /// unmasked bytes and never the stored form.
        /// </summary>
        static StringTable()
        {
            // The size 131 matches the highest getter index 130 plus one. Adding a getter with a
            // higher index needs a larger array, or its first call throws
            // IndexOutOfRangeException.
            CachedStrings = new string[131];
            // These are the masked bytes, with all strings laid end to end and no separators or
            // length prefixes. The boundaries exist only as the offset and length pairs in the
            // getters below. Changing one string's bytes means shifting every offset after it.
            EncodedBytes = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 206, 237, 237, 244, 224, 229, 243, 197, 226, 255, 245, 236, 218, 241, 241, 232, 252, 241, 231, 222, 254, 226, 242, 213, 242, 143, 133, 156, 170, 129, 129, 152, 140, 129, 151, 175, 148, 146, 132, 139, 136, 159, 181, 151, 141, 155, 190, 155, 152, 156, 135, 189, 144, 130, 131, 145, 135, 139, 172, 173, 167, 186, 130, 173, 185, 182, 166, 178, 128, 165, 179, 173, 170, 180, 149, 183, 173, 187, 158, 187, 184, 188, 167, 133, 162, 179, 165, 149, 178, 79, 69, 92, 100, 71, 72, 94, 76, 86, 74, 79, 79, 99, 73, 67, 76, 84, 94, 119, 73, 74, 86, 83, 83, 65, 19, 75, 17, 26, 23, 125, 91, 105, 103, 125, 109, 107, 80, 89, 126, 103, 113, 32, 60, 38, 43, 36, 76, 116, 120, 116, 108, 122, 122, 67, 82, 116, 117, 121, 114, 115, 55, 41, 53, 70, 75, 33, 7, 13, 3, 25, 9, 7, 60, 47, 7, 0, 14, 7, 0, 42, 26, 10, 13, 23, 28, 21, 13, 19, 7, 25, 31, 17, 34, 7, 16, 56, 107, 117, 105, 98, 111, 5, 35, 33, 47, 53, 37, 35, 24, 11, 35, 60, 50, 59, 60, 14, 62, 46, 41, 59, 48, 57, 33, 55, 35, 61, 59, 205, 230, 201, 221, 218, 202, 222, 141, 159, 131, 140, 129, 239, 201, 199, 201, 207, 223, 221, 230, 253, 208, 210, 201, 211, 208, 196, 145, 139, 151, 152, 149, 195, 229, 235, 229, 251, 235, 233, 210, 193, 236, 238, 245, 231, 228, 240, 213, 245, 232, 236, 248, 242, 222, 248, 249, 224, 246, 227, 226, 182, 170, 180, 185, 202, 162, 134, 138, 130, 154, 136, 136, 189, 160, 143, 143, 146, 134, 135, 145, 191, 150, 153, 144, 146, 190, 152, 153, 128, 150, 131, 130, 214, 202, 212, 217, 234, 130, 166, 170, 162, 186, 168, 168, 157, 128, 175, 175, 178, 166, 167, 177, 138, 179, 183, 183, 187, 145, 169, 176, 176, 182, 162, 241, 235, 247, 248, 245, 99, 69, 75, 69, 91, 75, 73, 114, 97, 76, 78, 85, 71, 68, 80, 107, 85, 79, 93, 25, 3, 31, 16, 29, 123, 93, 83, 93, 67, 83, 81, 106, 71, 106, 124, 125, 107, 125, 44, 48, 34, 47, 32, 72, 104, 100, 104, 112, 126, 126, 71, 84, 127, 107, 104, 120, 96, 93, 127, 101, 115, 55, 41, 53, 70, 75, 33, 7, 13, 3, 25, 9, 7, 60, 45, 0, 18, 19, 1, 23, 57, 14, 11, 13, 17, 18, 58, 20, 23, 31, 20, 53, 19, 17, 29, 27, 35, 63, 33, 38, 32, 111, 113, 109, 110, 99, 9, 47, 37, 43, 49, 33, 63, 4, 21, 56, 42, 43, 57, 47, 17, 38, 35, 37, 57, 58, 18, 60, 207, 199, 204, 255, 207, 195, 217, 200, 130, 158, 128, 226, 202, 206, 193, 203, 206, 242, 220, 250, 210, 214, 217, 211, 198, 253, 197, 220, 212, 210, 198, 243, 227, 249, 251, 253, 192, 238, 225, 232, 206, 226, 243, 245, 200, 230, 233, 224, 223, 246, 249, 240, 242, 220, 243, 240, 255, 246, 254, 229, 229, 214, 240, 241, 152, 142, 155, 154, 173, 134, 152, 148, 145, 151, 154, 136, 150, 132, 139, 144, 148, 143, 138, 128, 174, 151, 147, 147, 151, 163, 152, 158, 152, 146, 198, 165, 162, 164, 166, 172, 253, 172, 190, 168, 163, 183, 165, 165, 171, 168, 160, 172, 188, 178, 189, 189, 189, 173, 185, 188, 166, 182, 180, 179, 175, 186, 187, 177, 67, 77, 65, 76, 74, 77, 85, 39, 81, 70, 76, 68, 69, 83, 46, 5, 26, 27, 24, 19, 52, 89, 78, 82, 95, 57, 16, 17, 22, 23, 87, 89, 99, 110, 102, 125, 4, 76, 99, 99, 118, 98, 99, 117, 66, 110, 119, 117, 118, 122, 97, 87, 107, 114, 126, 120, 96, 51, 45, 49, 58, 55, 82, 124, 24, 24, 28, 39, 15, 2, 9, 77, 95, 67, 76, 65, 42, 6, 23, 17, 52, 26, 21, 28, 94, 66, 92, 81, 82, 54, 29, 16, 31, 27, 84, 72, 106, 103, 104, 7, 33, 59, 41, 109, 127, 99, 108, 97, 7, 35, 32, 55, 63, 40, 43, 6, 13, 43, 46, 56, 55, 39, 97, 113, 107, 119, 120, 117, 235, 207, 204, 219, 203, 220, 223, 242, 225, 202, 212, 216, 134, 154, 132, 137, 154, 250, 220, 221, 204, 218, 207, 206, 237, 225, 213, 214, 223, 216, 218, 149, 183, 171, 164, 169, 207, 235, 232, 255, 231, 240, 243, 222, 214, 232, 247, 241, 251, 247, 219, 246, 250, 250, 188, 160, 178, 191, 176, 208, 242, 243, 230, 240, 153, 152, 183, 170, 129, 154, 130, 153, 144, 154, 192, 220, 198, 203, 196, 181, 146, 148, 150, 156, 207, 223, 193, 221, 222, 211, 160, 153, 153, 153, 145, 199, 234, 246, 232, 229, 238, 159, 164, 162, 172, 166, 243, 225, 251, 231, 232, 229, 153, 169, 189, 184, 170, 186, 184, 130, 144, 170, 240, 236, 246, 251, 244, 128, 90, 79, 73, 93, 75, 75, 115, 111, 91, 3, 29, 1, 10, 7, 103, 87, 95, 90, 76, 92, 90, 96, 125, 73, 18, 14, 16, 29, 22, 98, 68, 81, 107, 127, 109, 109, 81, 78, 120, 45, 63, 35, 99, 109, 111, 98, 106, 113, 116, 116, 108, 124, 119, 123, 127, 113, 123, 118, 126, 101, 127, 115, 119, 121, 3, 14, 6, 29, 0, 0, 24, 8, 104, 16, 5, 13, 3, 4, 16, 111, 90, 91, 88, 89, 84, 117, 26, 15, 29, 30, 122, 81, 86, 87, 84, 22, 38, 34, 45, 39, 58, 33, 35, 57, 39, 73, 3, 46, 40, 51, 37, 38, 46, 21, 55, 45, 59, 28, 51, 51, 38, 50, 51, 37, 31, 51, 116, 104, 138, 135, 136, 237, 203, 220, 207, 223, 203, 211, 212, 200, 201, 201, 132, 152, 154, 212, 205, 205, 221, 208, 209, 216, 219, 215, 223, 196, 194, 212, 219, 216, 239, 255, 241, 249, 235, 224, 249, 249, 225, 236, 237, 228, 246, 232, 247, 241, 255, 255, 232, 246, 237, 235, 249, 249, 240, 234, 154, 226, 243, 251, 241, 246, 158, 225, 200, 201, 206, 207, 198, 231, 132, 145, 143, 140, 236, 199, 196, 197, 218, 152, 148, 144, 155, 145, 136, 146, 135, 135, 147, 158, 155, 146, 135, 255, 137, 164, 166, 189, 175, 172, 184, 130, 183, 183, 163, 174, 171, 162, 232, 229, 142, 162, 168, 188, 254, 226, 252, 158, 179, 160, 181, 151, 191, 187, 177, 186, 76, 77, 65, 74, 75, 108, 64, 66, 81, 70, 68, 98, 71, 84, 65, 108, 94, 104, 81, 77, 75, 94, 72, 84, 93, 93, 122, 68, 68, 94, 71, 81, 99, 104, 124, 96, 97, 97, 111, 108, 113, 102, 115, 117, 103, 117, 112, 15, 105, 126, 116, 124, 125, 107, 22, 61, 50, 51, 48, 59, 28, 113, 102, 122, 7, 97, 72, 73, 78, 79, 15, 12, 17, 6, 6, 8, 10, 2, 110, 40, 27, 15, 12, 28, 12, 83, 92, 50, 20, 21, 25, 18, 19, 36, 1, 23, 32, 46, 43, 61, 110, 114, 108, 97, 98, 7, 41, 50, 54, 43, 37, 60, 20, 46, 53, 59, 59, 45, 124, 96, 114, 127, 112, 30, 38, 50, 58, 48, 206, 244, 233, 221, 142, 146, 140, 129, 130, 234, 211, 224, 197, 211, 205, 211, 223, 155, 133, 153, 146, 159, 246, 200, 192, 218, 195, 213, 223, 212, 192, 220, 229, 229, 168, 180, 174, 204, 237, 254, 231, 194, 227, 245, 239, 232, 234, 204, 254, 248, 249, 234, 251, 249, 245, 241, 247, 192, 228, 240, 240, 241, 221, 241, 163, 152, 155, 156, 139, 187, 149, 157, 135, 176, 149, 131, 178, 158, 148, 128, 187, 152, 140, 144, 145, 145, 168, 132, 130, 150, 149, 156, 151, 158, 152, 129, 165, 133, 167, 189, 171, 188, 130, 168, 186, 183, 147, 181, 163, 183, 183, 182, 181, 184, 177, 184, 178, 177, 179, 169, 183, 160, 163, 161, 191, 165, 189, 161, 95, 74, 68, 71, 65, 91, 73, 94, 81, 87, 65, 83, 82, 67, 69, 81, 95, 49, 75, 92, 82, 90, 95, 73, 56, 19, 16, 17, 22, 29, 62, 83, 120, 100, 101, 3, 46, 47, 44, 45, 97, 98, 115, 100, 103, 100, 112, 108, 117, 117, 18, 84, 127, 107, 104, 120, 96, 82, 115, 101, 127, 120, 122, 57, 74, 38, 9, 29, 26, 10, 30, 36, 6, 67, 93, 65, 74, 71, 49, 22, 31, 9, 49, 29, 94, 66, 92, 81, 82, 58, 3, 2, 3, 18, 32, 12, 58, 46, 121, 105, 115, 111, 96, 109, 11, 48, 51, 52, 35, 19, 61, 53, 63, 105, 120, 100, 126, 115, 124, 28, 49, 39, 57, 62, 56, 3, 45, 37, 207, 154, 136, 148, 142, 131, 140, 232, 207, 194, 201, 205, 249, 243, 203, 133, 135, 155, 148, 153, 240, 208, 200, 216, 193, 236, 254, 222, 193, 151, 137, 149, 166, 171, 198, 230, 250, 234, 255, 210, 204, 230, 248, 245, 166, 186, 164, 169, 186, 213, 247, 237, 251, 236, 195, 206, 253, 240, 249, 240, 250, 183, 169, 181, 198, 203, 166, 134, 154, 138, 159, 178, 177, 147, 137, 147, 143, 147, 145, 132, 150, 219, 197, 217, 210, 223, 175, 137, 147, 129, 132, 174, 183, 131, 212, 200, 234, 164, 174, 175, 167, 172, 169, 164, 166, 201, 224, 225, 230, 231, 228, 229, 250, 251, 248, 249, 254, 255, 175, 184, 190, 182, 179, 165, 220, 247, 244, 245, 10, 11, 8, 9, 14, 15, 12, 13, 2, 3, 0, 1, 6, 13, 46, 5, 26, 27, 24, 25, 30, 31, 28, 29, 18, 19, 16, 87, 68, 88, 89, 63, 42, 43, 40, 41, 46, 47, 44, 45, 34, 35, 32, 33, 38, 39, 36, 37, 117, 125, 126, 112, 125, 122, 22, 61, 50, 51, 48, 49, 54, 55, 52, 90, 12, 13, 1, 10, 11, 60, 25, 15, 8, 6, 3, 21, 70, 90, 68, 36, 25, 15, 17, 15, 27, 47, 20, 18, 28, 22, 65, 123, 5, 18, 24, 16, 41, 63, 66, 105, 110, 111, 108, 103, 72, 37, 50, 46, 43, 77, 100, 101, 122, 123, 43, 45, 63, 57, 58, 87, 7, 32, 53, 35, 25, 49, 50, 60, 201, 206, 251, 220, 204, 197, 201, 206, 214, 131, 157, 129, 231, 195, 192, 215, 223, 200, 203, 136, 253, 240, 242, 233, 243, 240, 228, 255, 249, 227, 241, 250, 223, 223, 203, 198, 195, 202, 195, 248, 246, 224, 239, 236, 227, 202, 197, 209, 206, 222, 202, 216, 221, 203, 213, 210, 220 };
            // This XOR undoes the mask in place. The key for position i is (i ^ 170), cut to its
            // low eight bits by the byte cast. So position 0 uses 170 and position 1 uses 171, and
            // position 256 uses 170 again because bit 8 of i is dropped. XOR is its own inverse,
            // so running this loop a second time would bring back the masked bytes.
            for (int i = 0; i < EncodedBytes.Length; i++) EncodedBytes[i] = (byte)((int)EncodedBytes[i] ^ i ^ 170);
        }
        /// <summary>
        /// Decodes one slice and stores it in the slot, so the calling getter's null check succeeds
        /// next time. The index and the slice are passed separately, so each getter must pair its
        /// own slot with its own offset and length. Offset plus length must not go past the array's
        /// end, or GetString throws ArgumentOutOfRangeException.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The length is a count of bytes, not characters. A slice that contains multibyte
            // UTF-8 sequences gives a string shorter than its length argument. With the default
            // UTF8 encoding, any invalid or cut-off sequence turns into U+FFFD instead of
            // throwing.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // The write is not locked. Two threads calling the same getter for the first time can
            // both decode and both store. They decode the same bytes, so both store equal strings
            // and the last write stays.
            CachedStrings[index] = value;
            // The decoded value is returned directly, so the first call does not have to read the
            // slot back.
            return value;
        }
        /// <summary>
        /// This is the first slice, 26 bytes from offset 0. The pattern `slot ?? Decode(...)`
        /// returns the cached string when the slot is filled and decodes otherwise.
        /// </summary>
        public static string GetString0() { return CachedStrings[0] ?? Decode(0, 0, 26); }
        /// <summary>
        /// It starts at 26, which is GetString0's offset 0 plus its 26 bytes. Each later offset is
        /// found the same way from the getter before it.
        /// </summary>
        public static string GetString1() { return CachedStrings[1] ?? Decode(1, 26, 13); }
        /// <summary>
        /// 26 + 13 = 39, so this 12-byte slice covers positions 39 to 50 and ends just before
        /// GetString3's offset 51.
        /// </summary>
        public static string GetString2() { return CachedStrings[2] ?? Decode(2, 39, 12); }
        public static string GetString3() { return CachedStrings[3] ?? Decode(3, 51, 16); }
        public static string GetString4() { return CachedStrings[4] ?? Decode(4, 67, 23); }
        public static string GetString5() { return CachedStrings[5] ?? Decode(5, 90, 11); }
        public static string GetString6() { return CachedStrings[6] ?? Decode(6, 101, 21); }
        public static string GetString7() { return CachedStrings[7] ?? Decode(7, 122, 9); }
        public static string GetString8() { return CachedStrings[8] ?? Decode(8, 131, 22); }
        public static string GetString9() { return CachedStrings[9] ?? Decode(9, 153, 3); }
        /// <summary>
        /// This two-byte slice runs from 156 to 157. Offset 156 equals GetString9's 153 plus its 3
        /// bytes, so very short entries still take their own contiguous range.
        /// </summary>
        public static string GetString10() { return CachedStrings[10] ?? Decode(10, 156, 2); }
        public static string GetString11() { return CachedStrings[11] ?? Decode(11, 158, 15); }
        public static string GetString12() { return CachedStrings[12] ?? Decode(12, 173, 19); }
        /// <summary>
        /// This 36-byte slice begins at 192, which is GetString12's 173 plus 19, and ends at 227.
        /// GetString14's 38 bytes then start at 228.
        /// </summary>
        public static string GetString13() { return CachedStrings[13] ?? Decode(13, 192, 36); }
        public static string GetString14() { return CachedStrings[14] ?? Decode(14, 228, 38); }
        public static string GetString15() { return CachedStrings[15] ?? Decode(15, 266, 20); }
        public static string GetString16() { return CachedStrings[16] ?? Decode(16, 286, 33); }
        public static string GetString17() { return CachedStrings[17] ?? Decode(17, 319, 32); }
        public static string GetString18() { return CachedStrings[18] ?? Decode(18, 351, 31); }
        public static string GetString19() { return CachedStrings[19] ?? Decode(19, 382, 24); }
        public static string GetString20() { return CachedStrings[20] ?? Decode(20, 406, 19); }
        public static string GetString21() { return CachedStrings[21] ?? Decode(21, 425, 23); }
        /// <summary>
        /// At 40 bytes this is one of the longer entries. It ends at 487, and GetString23 picks up
        /// at 488.
        /// </summary>
        public static string GetString22() { return CachedStrings[22] ?? Decode(22, 448, 40); }
        public static string GetString23() { return CachedStrings[23] ?? Decode(23, 488, 35); }
        public static string GetString24() { return CachedStrings[24] ?? Decode(24, 523, 8); }
        public static string GetString25() { return CachedStrings[25] ?? Decode(25, 531, 12); }
        public static string GetString26() { return CachedStrings[26] ?? Decode(26, 543, 9); }
        public static string GetString27() { return CachedStrings[27] ?? Decode(27, 552, 8); }
        public static string GetString28() { return CachedStrings[28] ?? Decode(28, 560, 5); }
        public static string GetString29() { return CachedStrings[29] ?? Decode(29, 565, 8); }
        public static string GetString30() { return CachedStrings[30] ?? Decode(30, 573, 7); }
        public static string GetString31() { return CachedStrings[31] ?? Decode(31, 580, 4); }
        public static string GetString32() { return CachedStrings[32] ?? Decode(32, 584, 2); }
        public static string GetString33() { return CachedStrings[33] ?? Decode(33, 586, 3); }
        public static string GetString34() { return CachedStrings[34] ?? Decode(34, 589, 7); }
        public static string GetString35() { return CachedStrings[35] ?? Decode(35, 596, 5); }
        public static string GetString36() { return CachedStrings[36] ?? Decode(36, 601, 6); }
        public static string GetString37() { return CachedStrings[37] ?? Decode(37, 607, 6); }
        public static string GetString38() { return CachedStrings[38] ?? Decode(38, 613, 7); }
        public static string GetString39() { return CachedStrings[39] ?? Decode(39, 620, 8); }
        public static string GetString40() { return CachedStrings[40] ?? Decode(40, 628, 9); }
        public static string GetString41() { return CachedStrings[41] ?? Decode(41, 637, 10); }
        /// <summary>
        /// This 30-byte slice runs from 647 to 676. If these bytes were edited to a different
        /// length, every offset from 677 onward would have to move by the same amount.
        /// </summary>
        public static string GetString42() { return CachedStrings[42] ?? Decode(42, 647, 30); }
        public static string GetString43() { return CachedStrings[43] ?? Decode(43, 677, 7); }
        public static string GetString44() { return CachedStrings[44] ?? Decode(44, 684, 16); }
        public static string GetString45() { return CachedStrings[45] ?? Decode(45, 700, 14); }
        public static string GetString46() { return CachedStrings[46] ?? Decode(46, 714, 13); }
        public static string GetString47() { return CachedStrings[47] ?? Decode(47, 727, 10); }
        public static string GetString48() { return CachedStrings[48] ?? Decode(48, 737, 9); }
        public static string GetString49() { return CachedStrings[49] ?? Decode(49, 746, 20); }
        public static string GetString50() { return CachedStrings[50] ?? Decode(50, 766, 17); }
        public static string GetString51() { return CachedStrings[51] ?? Decode(51, 783, 19); }
        public static string GetString52() { return CachedStrings[52] ?? Decode(52, 802, 23); }
        public static string GetString53() { return CachedStrings[53] ?? Decode(53, 825, 20); }
        public static string GetString54() { return CachedStrings[54] ?? Decode(54, 845, 11); }
        public static string GetString55() { return CachedStrings[55] ?? Decode(55, 856, 11); }
        public static string GetString56() { return CachedStrings[56] ?? Decode(56, 867, 11); }
        /// <summary>
        /// This and the next three getters each take 15 bytes, starting at 878, 893, 908 and 923.
        /// Each offset is 15 more than the one before, and the run ends at 937.
        /// </summary>
        public static string GetString57() { return CachedStrings[57] ?? Decode(57, 878, 15); }
        public static string GetString58() { return CachedStrings[58] ?? Decode(58, 893, 15); }
        public static string GetString59() { return CachedStrings[59] ?? Decode(59, 908, 15); }
        public static string GetString60() { return CachedStrings[60] ?? Decode(60, 923, 15); }
        public static string GetString61() { return CachedStrings[61] ?? Decode(61, 938, 12); }
        public static string GetString62() { return CachedStrings[62] ?? Decode(62, 950, 8); }
        public static string GetString63() { return CachedStrings[63] ?? Decode(63, 958, 10); }
        /// <summary>
        /// This 34-byte slice begins at 968, which is 958 + 10, and GetString65 starts at 1002,
        /// which is 968 + 34.
        /// </summary>
        public static string GetString64() { return CachedStrings[64] ?? Decode(64, 968, 34); }
        public static string GetString65() { return CachedStrings[65] ?? Decode(65, 1002, 11); }
        public static string GetString66() { return CachedStrings[66] ?? Decode(66, 1013, 12); }
        public static string GetString67() { return CachedStrings[67] ?? Decode(67, 1025, 16); }
        public static string GetString68() { return CachedStrings[68] ?? Decode(68, 1041, 9); }
        public static string GetString69() { return CachedStrings[69] ?? Decode(69, 1050, 11); }
        public static string GetString70() { return CachedStrings[70] ?? Decode(70, 1061, 7); }
        public static string GetString71() { return CachedStrings[71] ?? Decode(71, 1068, 6); }
        public static string GetString72() { return CachedStrings[72] ?? Decode(72, 1074, 8); }
        /// <summary>
        /// This 38-byte slice covers 1082 to 1119. Like every getter, it passes its own number both
        /// as the cache slot and as the first argument to Decode.
        /// </summary>
        public static string GetString73() { return CachedStrings[73] ?? Decode(73, 1082, 38); }
        public static string GetString74() { return CachedStrings[74] ?? Decode(74, 1120, 14); }
        public static string GetString75() { return CachedStrings[75] ?? Decode(75, 1134, 9); }
        public static string GetString76() { return CachedStrings[76] ?? Decode(76, 1143, 8); }
        public static string GetString77() { return CachedStrings[77] ?? Decode(77, 1151, 6); }
        public static string GetString78() { return CachedStrings[78] ?? Decode(78, 1157, 6); }
        public static string GetString79() { return CachedStrings[79] ?? Decode(79, 1163, 6); }
        public static string GetString80() { return CachedStrings[80] ?? Decode(80, 1169, 9); }
        public static string GetString81() { return CachedStrings[81] ?? Decode(81, 1178, 12); }
        public static string GetString82() { return CachedStrings[82] ?? Decode(82, 1190, 9); }
        public static string GetString83() { return CachedStrings[83] ?? Decode(83, 1199, 32); }
        public static string GetString84() { return CachedStrings[84] ?? Decode(84, 1231, 6); }
        /// <summary>
        /// This and GetString86 both take 18 bytes, at 1237 and 1255. The offsets alone keep the
        /// two slices apart.
        /// </summary>
        public static string GetString85() { return CachedStrings[85] ?? Decode(85, 1237, 18); }
        public static string GetString86() { return CachedStrings[86] ?? Decode(86, 1255, 18); }
        public static string GetString87() { return CachedStrings[87] ?? Decode(87, 1273, 14); }
        public static string GetString88() { return CachedStrings[88] ?? Decode(88, 1287, 13); }
        public static string GetString89() { return CachedStrings[89] ?? Decode(89, 1300, 17); }
        public static string GetString90() { return CachedStrings[90] ?? Decode(90, 1317, 12); }
        public static string GetString91() { return CachedStrings[91] ?? Decode(91, 1329, 8); }
        public static string GetString92() { return CachedStrings[92] ?? Decode(92, 1337, 7); }
        public static string GetString93() { return CachedStrings[93] ?? Decode(93, 1344, 9); }
        public static string GetString94() { return CachedStrings[94] ?? Decode(94, 1353, 7); }
        public static string GetString95() { return CachedStrings[95] ?? Decode(95, 1360, 10); }
        public static string GetString96() { return CachedStrings[96] ?? Decode(96, 1370, 7); }
        public static string GetString97() { return CachedStrings[97] ?? Decode(97, 1377, 5); }
        public static string GetString98() { return CachedStrings[98] ?? Decode(98, 1382, 9); }
        public static string GetString99() { return CachedStrings[99] ?? Decode(99, 1391, 11); }
        public static string GetString100() { return CachedStrings[100] ?? Decode(100, 1402, 14); }
        public static string GetString101() { return CachedStrings[101] ?? Decode(101, 1416, 9); }
        /// <summary>
        /// This 34-byte slice spans 1425 to 1458. The next getter's offset 1459 confirms that it
        /// ends where the next slice begins.
        /// </summary>
        public static string GetString102() { return CachedStrings[102] ?? Decode(102, 1425, 34); }
        public static string GetString103() { return CachedStrings[103] ?? Decode(103, 1459, 12); }
        public static string GetString104() { return CachedStrings[104] ?? Decode(104, 1471, 13); }
        public static string GetString105() { return CachedStrings[105] ?? Decode(105, 1484, 11); }
        public static string GetString106() { return CachedStrings[106] ?? Decode(106, 1495, 15); }
        public static string GetString107() { return CachedStrings[107] ?? Decode(107, 1510, 15); }
        public static string GetString108() { return CachedStrings[108] ?? Decode(108, 1525, 16); }
        public static string GetString109() { return CachedStrings[109] ?? Decode(109, 1541, 13); }
        public static string GetString110() { return CachedStrings[110] ?? Decode(110, 1554, 14); }
        public static string GetString111() { return CachedStrings[111] ?? Decode(111, 1568, 15); }
        public static string GetString112() { return CachedStrings[112] ?? Decode(112, 1583, 17); }
        public static string GetString113() { return CachedStrings[113] ?? Decode(113, 1600, 20); }
        public static string GetString114() { return CachedStrings[114] ?? Decode(114, 1620, 13); }
        public static string GetString115() { return CachedStrings[115] ?? Decode(115, 1633, 8); }
        /// <summary>
        /// This is the longest slice, 86 bytes from 1641 to 1726. Because Decode counts bytes, the
        /// returned string has 86 characters only if every byte is a single-byte UTF-8 character.
        /// </summary>
        public static string GetString116() { return CachedStrings[116] ?? Decode(116, 1641, 86); }
        public static string GetString117() { return CachedStrings[117] ?? Decode(117, 1727, 6); }
        public static string GetString118() { return CachedStrings[118] ?? Decode(118, 1733, 10); }
        public static string GetString119() { return CachedStrings[119] ?? Decode(119, 1743, 6); }
        public static string GetString120() { return CachedStrings[120] ?? Decode(120, 1749, 6); }
        /// <summary>
        /// This 29-byte slice begins at 1755, which is 1749 + 6, and ends at 1783.
        /// </summary>
        public static string GetString121() { return CachedStrings[121] ?? Decode(121, 1755, 29); }
        public static string GetString122() { return CachedStrings[122] ?? Decode(122, 1784, 4); }
        public static string GetString123() { return CachedStrings[123] ?? Decode(123, 1788, 16); }
        /// <summary>
        /// With length 0, GetString returns an empty string. An empty string is not null, so it is
        /// stored, and later calls return it from the slot without decoding again.
        /// </summary>
        public static string GetString124() { return CachedStrings[124] ?? Decode(124, 1804, 0); }
        /// <summary>
        /// This shares offset 1804 with GetString124, because that slice has zero length and takes
        /// up no bytes. This 8-byte slice therefore covers 1804 to 1811.
        /// </summary>
        public static string GetString125() { return CachedStrings[125] ?? Decode(125, 1804, 8); }
        public static string GetString126() { return CachedStrings[126] ?? Decode(126, 1812, 7); }
        public static string GetString127() { return CachedStrings[127] ?? Decode(127, 1819, 4); }
        /// <summary>
        /// This 7-byte slice covers 1823 to 1829. GetString129 follows at 1830 with another 7
        /// bytes.
        /// </summary>
        public static string GetString128() { return CachedStrings[128] ?? Decode(128, 1823, 7); }
        public static string GetString129() { return CachedStrings[129] ?? Decode(129, 1830, 7); }
        /// <summary>
        /// This is the last slice, 12 bytes from 1837, so it ends at position 1848. The array must
        /// hold at least 1849 bytes for this call to succeed, and any new entry would start at
        /// 1849.
        /// </summary>
        public static string GetString130() { return CachedStrings[130] ?? Decode(130, 1837, 12); }
    }
}
