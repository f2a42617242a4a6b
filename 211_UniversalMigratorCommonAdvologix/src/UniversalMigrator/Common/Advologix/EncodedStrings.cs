/*
 * Holds 58 text constants packed end to end in one masked UTF-8 byte array and hands each one out
 * through its own accessor. The static constructor allocates the cache, fills Data and unmasks it
 * in place before any accessor can run. Each accessor passes its slot index, byte offset and byte
 * length to Decode the first time it is called, and afterwards returns the string stored in Cache.
 * Slices are contiguous, so each offset is the previous offset plus the previous length, ending at
 * byte 802.
 */
namespace UniversalMigrator.Common.Advologix {

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class EncodedStrings {

        /// <summary>
        /// Holds masked bytes only during the static constructor; after its loop every slice is
        /// plain UTF-8. Decode relies on Encoding.GetString to reject an offset and length that run
        /// past the end of the array, which throws ArgumentOutOfRangeException.
        /// </summary>
        internal static byte[] Data;

        /// <summary>
        /// One slot per accessor, indices 0 to 57, sized in the static constructor; a null slot
        /// means that string has not been decoded yet.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Converts one slice and stores it in the caller's slot before returning it, so the first
        /// call and every later cached call give the same text; the index passed must be the
        /// accessor's own slot or a different accessor's cache would be filled.
        /// </summary>
        private static string Decode(int index, int offset, int length) {

            string text = System.Text.Encoding.UTF8.GetString(Data, offset, length);

            Cache[index] = text;

            return text;

        }

        public static string String0() {

            // On the first call Cache[0] is null, so bytes 0 through 24 are decoded; later calls
            // return the stored string without reading Data again.
            return Cache[0] ?? Decode(0, 0, 25);

        }

        public static string String1() {

            // Offset 25 is String0's offset 0 plus its length 25; every later offset follows the
            // same sum, so changing one length shifts the offsets of all accessors after it.
            return Cache[1] ?? Decode(1, 25, 48);

        }

        public static string String2() {

            return Cache[2] ?? Decode(2, 73, 33);

        }

        public static string String3() {

            return Cache[3] ?? Decode(3, 106, 31);

        }

        public static string String4() {

            return Cache[4] ?? Decode(4, 137, 26);

        }

        public static string String5() {

            return Cache[5] ?? Decode(5, 163, 13);

        }

        public static string String6() {

            return Cache[6] ?? Decode(6, 176, 43);

        }

        public static string String7() {

            // A one-byte slice at 219, immediately after String6's 176 + 43.
            return Cache[7] ?? Decode(7, 219, 1);

        }

        public static string String8() {

            return Cache[8] ?? Decode(8, 220, 5);

        }

        public static string String9() {

            return Cache[9] ?? Decode(9, 225, 37);

        }

        public static string String10() {

            return Cache[10] ?? Decode(10, 262, 31);

        }

        public static string String11() {

            return Cache[11] ?? Decode(11, 293, 27);

        }

        public static string String12() {

            return Cache[12] ?? Decode(12, 320, 7);

        }

        public static string String13() {

            return Cache[13] ?? Decode(13, 327, 18);

        }

        public static string String14() {

            return Cache[14] ?? Decode(14, 345, 3);

        }

        public static string String15() {

            // A zero-length slice: GetString returns an empty string, which is not null, so it is
            // cached and the ?? short-circuits on later calls just as for the other accessors.
            return Cache[15] ?? Decode(15, 348, 0);

        }

        public static string String16() {

            // Starts at 348 as well, because the preceding slice consumed no bytes.
            return Cache[16] ?? Decode(16, 348, 7);

        }

        public static string String17() {

            return Cache[17] ?? Decode(17, 355, 7);

        }

        public static string String18() {

            return Cache[18] ?? Decode(18, 362, 5);

        }

        public static string String19() {

            return Cache[19] ?? Decode(19, 367, 17);

        }

        public static string String20() {

            return Cache[20] ?? Decode(20, 384, 16);

        }

        public static string String21() {

            return Cache[21] ?? Decode(21, 400, 4);

        }

        public static string String22() {

            return Cache[22] ?? Decode(22, 404, 5);

        }

        public static string String23() {

            return Cache[23] ?? Decode(23, 409, 10);

        }

        public static string String24() {

            return Cache[24] ?? Decode(24, 419, 20);

        }

        public static string String25() {

            return Cache[25] ?? Decode(25, 439, 20);

        }

        public static string String26() {

            return Cache[26] ?? Decode(26, 459, 3);

        }

        public static string String27() {

            return Cache[27] ?? Decode(27, 462, 3);

        }

        public static string String28() {

            return Cache[28] ?? Decode(28, 465, 9);

        }

        public static string String29() {

            return Cache[29] ?? Decode(29, 474, 18);

        }

        public static string String30() {

            return Cache[30] ?? Decode(30, 492, 20);

        }

        public static string String31() {

            return Cache[31] ?? Decode(31, 512, 8);

        }

        public static string String32() {

            // Offset 520 comes from String31's 512 + 8; at 34 bytes this is one of the longest
            // slices.
            return Cache[32] ?? Decode(32, 520, 34);

        }

        public static string String33() {

            return Cache[33] ?? Decode(33, 554, 12);

        }

        public static string String34() {

            return Cache[34] ?? Decode(34, 566, 20);

        }

        public static string String35() {

            return Cache[35] ?? Decode(35, 586, 12);

        }

        public static string String36() {

            return Cache[36] ?? Decode(36, 598, 12);

        }

        public static string String37() {

            return Cache[37] ?? Decode(37, 610, 6);

        }

        public static string String38() {

            return Cache[38] ?? Decode(38, 616, 15);

        }

        public static string String39() {

            return Cache[39] ?? Decode(39, 631, 14);

        }

        public static string String40() {

            return Cache[40] ?? Decode(40, 645, 16);

        }

        public static string String41() {

            return Cache[41] ?? Decode(41, 661, 17);

        }

        public static string String42() {

            return Cache[42] ?? Decode(42, 678, 4);

        }

        public static string String43() {

            return Cache[43] ?? Decode(43, 682, 8);

        }

        public static string String44() {

            return Cache[44] ?? Decode(44, 690, 4);

        }

        public static string String45() {

            return Cache[45] ?? Decode(45, 694, 11);

        }

        public static string String46() {

            return Cache[46] ?? Decode(46, 705, 17);

        }

        public static string String47() {

            // Offset 722 is String46's 705 + 17.
            return Cache[47] ?? Decode(47, 722, 12);

        }

        public static string String48() {

            return Cache[48] ?? Decode(48, 734, 16);

        }

        public static string String49() {

            return Cache[49] ?? Decode(49, 750, 14);

        }

        public static string String50() {

            return Cache[50] ?? Decode(50, 764, 5);

        }

        public static string String51() {

            return Cache[51] ?? Decode(51, 769, 3);

        }

        public static string String52() {

            return Cache[52] ?? Decode(52, 772, 4);

        }

        public static string String53() {

            return Cache[53] ?? Decode(53, 776, 6);

        }

        public static string String54() {

            return Cache[54] ?? Decode(54, 782, 7);

        }

        public static string String55() {

            return Cache[55] ?? Decode(55, 789, 5);

        }

        public static string String56() {

            return Cache[56] ?? Decode(56, 794, 5);

        }

        public static string String57() {

            // The final slice, 799 + 3 = 802, so the highest index any accessor reads is 801.
            return Cache[57] ?? Decode(57, 799, 3);

        }

        /// <summary>
        /// Runs once, before the first access to any static member, which guarantees that Cache
        /// exists and Data is already unmasked when any accessor first calls Decode; the loop must
        /// finish before Decode reads Data.
        /// </summary>
        static EncodedStrings() {
            Cache = new string[58];
            Data = new byte[]{209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 232, 198, 201, 192, 154, 134, 152, 194, 143, 194, 156, 192, 207, 200, 203, 145, 138, 137, 220, 234, 213, 223, 250, 232, 224, 252, 252, 236, 240, 230, 238, 245, 207, 227, 225, 235, 238, 242, 254, 240, 251, 237, 172, 189, 175, 179, 235, 161, 235, 187, 180, 195, 202, 214, 200, 146, 223, 146, 204, 144, 159, 152, 155, 193, 179, 148, 129, 151, 218, 198, 216, 130, 206, 130, 208, 221, 179, 131, 153, 178, 154, 158, 145, 155, 190, 235, 245, 233, 181, 254, 177, 237, 191, 190, 187, 186, 230, 142, 160, 229, 231, 251, 163, 233, 163, 243, 252, 156, 162, 186, 147, 189, 191, 178, 186, 161, 10, 22, 8, 82, 31, 82, 12, 80, 95, 18, 17, 14, 20, 23, 11, 23, 10, 9, 14, 25, 15, 9, 6, 12, 2, 9, 0, 6, 22, 26, 4, 3, 48, 59, 56, 59, 56, 33, 61, 60, 44, 49, 48, 47, 55, 49, 53, 53, 73, 125, 124, 122, 90, 122, 106, 94, 125, 125, 99, 126, 122, 114, 72, 59, 57, 34, 44, 53, 29, 69, 81, 49, 17, 73, 71, 73, 89, 91, 50, 4, 22, 14, 29, 71, 86, 81, 86, 66, 91, 90, 87, 65, 32, 22, 24, 0, 47, 105, 45, 32, 37, 32, 35, 46, 44, 38, 43, 46, 50, 101, 24, 54, 112, 97, 4, 42, 116, 125, 116, 98, 110, 5, 49, 61, 35, 50, 106, 125, 132, 129, 151, 128, 135, 141, 142, 203, 213, 214, 201, 197, 132, 251, 215, 143, 128, 231, 203, 147, 156, 151, 131, 129, 228, 210, 220, 196, 211, 137, 156, 155, 160, 180, 161, 160, 172, 221, 201, 202, 199, 219, 223, 197, 195, 193, 197, 208, 214, 207, 199, 212, 223, 203, 223, 213, 205, 199, 217, 220, 211, 216, 193, 193, 200, 141, 159, 156, 135, 139, 206, 158, 132, 135, 131, 133, 131, 145, 135, 138, 148, 136, 151, 149, 155, 209, 143, 148, 150, 209, 149, 152, 183, 148, 151, 154, 191, 165, 188, 138, 161, 161, 184, 172, 161, 183, 133, 183, 163, 169, 176, 164, 190, 173, 168, 180, 129, 128, 153, 165, 162, 182, 190, 162, 179, 136, 139, 182, 75, 79, 94, 89, 67, 112, 115, 96, 67, 87, 84, 68, 84, 120, 123, 70, 111, 72, 93, 75, 121, 77, 83, 72, 66, 97, 85, 82, 89, 69, 80, 97, 115, 123, 109, 93, 111, 124, 103, 94, 119, 97, 116, 120, 118, 98, 36, 56, 58, 60, 76, 120, 109, 116, 59, 92, 98, 122, 83, 125, 127, 114, 122, 97, 35, 5, 14, 6, 60, 10, 31, 24, 14, 23, 19, 65, 29, 71, 23, 12, 30, 57, 10, 22, 9, 12, 25, 15, 59, 23, 94, 60, 15, 89, 39, 20, 38, 46, 59, 15, 33, 61, 47, 40, 108, 32, 47, 44, 104, 11, 45, 34, 50, 47, 54, 48, 48, 56, 114, 27, 61, 33, 51, 52, 120, 52, 59, 56, 194, 223, 220, 217, 221, 149, 131, 130, 141, 252, 213, 200, 137, 196, 203, 200, 215, 212, 214, 150, 223, 207, 217, 197, 157, 215, 213, 211, 195, 208, 155, 244, 250, 238, 240, 202, 221, 198, 220, 236, 229, 230, 175, 238, 232, 226, 171, 234, 244, 254, 182, 248, 238, 239, 217, 240, 243, 250, 252, 220, 243, 228, 231, 244, 141, 142, 186, 140, 130, 142, 152, 132, 141, 141, 178, 132, 138, 134, 144, 140, 149, 149, 172, 128, 142, 154, 185, 144, 147, 154, 156, 188, 147, 132, 135, 148, 173, 174, 155, 189, 175, 187, 185, 190, 163, 167, 182, 177, 171, 152, 155, 150, 174, 186, 191, 188, 129, 128, 191, 188, 182, 165, 160, 188, 137, 136, 128, 172, 90, 78, 119, 118, 77, 78, 72, 91, 82, 78, 127, 126, 117, 83, 69, 81, 79, 72, 103, 102, 93, 94, 88, 75, 66, 94, 111, 110, 117, 88, 89, 88, 111, 101, 124, 86, 81, 108, 88, 108, 113, 104, 80, 115, 111, 104, 118, 108, 110, 98, 76, 96, 110, 122, 72, 124, 97, 120, 67, 100, 116, 67, 109, 101, 15, 39, 9, 7, 9, 26, 13, 10, 7, 47, 15, 2, 7, 11, 1, 46, 31, 2, 52, 22, 29, 30, 16, 24, 33, 26, 20, 58, 19, 14, 49, 24, 43, 34, 36, 12, 32, 44, 35, 41, 43, 45, 39, 10, 35, 62, 16, 44, 55, 62, 2, 54, 48, 58, 15, 52, 54, 24, 53, 40, 57, 56, 55, 59, 207, 196, 220, 139, 225, 223, 201, 195, 225, 207, 207, 210, 195, 195, 244, 192, 212, 223, 209, 215, 217, 218, 210, 226, 231, 224, 229, 229, 240, 154, 140, 242, 199, 223};
            // Each byte is XORed with its own index XORed with 170, so the key differs per
            // position: at x = 0 the key is 170, and at x = 1 it is 171. Applying the same loop a
            // second time would restore the masked bytes, so it must run exactly once.
            for (int x = 0; x < Data.Length; x++) {
                // The XOR is computed as an int, and the byte cast keeps only its low eight bits.
                // For x = 300, 300 ^ 170 = 390, and after truncation the effective key is 390 -
                // 256 = 134. This lets indices above 255 still produce a one-byte key.
                Data[x] = ((byte) (Data[x] ^ (x ^ 170)));
            }
        }
    }

}
