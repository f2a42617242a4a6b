/*
 * Holds a byte table that the static constructor transforms once, in place, and fifteen accessors
 * that each return one UTF-8 string cut from a fixed slice of that table. Each accessor decodes
 * its string on the first call and returns the cached copy after that. The runtime runs the static
 * constructor before any member is used, so the accessors always read transformed bytes. The
 * slices follow one another without gaps, from byte 0 up to byte 387.
 */
namespace a
{
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class w {
        /// <summary>
        /// After the static constructor runs, this holds the transformed bytes. Every accessor
        /// reads a slice of it by offset, so changing its contents or length shifts what each
        /// accessor returns.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// One slot per accessor, at the index that accessor passes to Decode. A null slot means
        /// that string has not been decoded yet.
        /// </summary>
        internal static string[] cache;

        static w() {
            cache = new string[15];
            data = new byte[] { 209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 239, 212, 229, 193, 215, 210, 214, 153, 131, 159, 199, 140, 207, 147, 205, 204, 205, 204, 148, 224, 249, 238, 250, 169, 179, 175, 247, 189, 255, 175, 160, 192, 246, 238, 199, 233, 243, 254, 246, 237, 190, 162, 188, 230, 163, 238, 176, 236, 235, 236, 239, 181, 163, 143, 200, 212, 206, 148, 220, 144, 206, 195, 161, 145, 143, 164, 136, 140, 159, 149, 140, 217, 195, 223, 135, 204, 143, 211, 141, 140, 199, 198, 219, 199, 250, 228, 250, 249, 252, 249, 236, 252, 244, 249, 241, 241, 252, 247, 243, 229, 247, 235, 238, 227, 238, 239, 238, 235, 252, 226, 225, 255, 228, 231, 250, 228, 28, 26, 24, 104, 91, 91, 68, 72, 76, 87, 73, 66, 71, 83, 77, 74, 84, 106, 77, 92, 75, 90, 111, 73, 83, 71, 85, 17, 77, 23, 24, 21, 65, 110, 113, 41, 51, 47, 89, 99, 107, 117, 101, 115, 117, 102, 104, 37, 87, 114, 127, 107, 127, 107, 115, 111, 83, 82, 41, 117, 114, 117, 34, 113, 9, 15, 95, 80, 11, 88, 13, 92, 81, 5, 87, 7, 82, 94, 83, 6, 75, 72, 65, 75, 75, 79, 78, 31, 66, 74, 17, 19, 16, 20, 69, 71, 125, 46, 127, 123, 45, 127, 41, 116, 33, 116, 33, 119, 115, 126, 124, 36, 99, 99, 57, 110, 63, 104, 58, 101, 107, 101, 100, 101, 50, 102, 96, 55, 152, 207, 145, 205, 150, 154, 159, 206, 148, 154, 146, 147, 195, 194, 145, 198, 141, 138, 220, 136, 219, 143, 141, 216, 139, 128, 210, 212, 213, 134, 215, 133, 179, 186, 238, 234, 188, 237, 237, 232, 227, 224, 230, 229, 224, 225, 188, 225, 255, 250, 254, 170, 171, 249, 255, 173, 244, 170, 243, 242, 240, 165, 166, 241, 137, 138, 138, 223, 217, 141, 217, 223, 212, 135, 212, 213, 213, 223, 220, 134, 159, 205, 153, 207, 207, 201, 152, 159, 195, 144, 177, 129, 159, 180, 152, 156, 175, 165, 188, 128, 160, 169, 163, 159, 167, 176, 181, 173, 178, 180, 183, 177, 187, 175, 189, 158, 187, 177, 185, 175, 179, 191, 240, 129, 164, 182, 183, 161, 67, 72, 77 };
            // Each byte is XORed with its own index and with 170. XOR undoes itself, so running
            // this loop a second time would restore the stored values; it must run exactly once.
            for (int i = 0; i < data.Length; i++) {
                data[i] = (byte)(data[i] ^ i ^ 170);
            }
        }

        /// <summary>
        /// Reads length bytes from offset as UTF-8 and stores the result in the cache slot, so
        /// later calls skip this work. Passing an offset plus length beyond the end of data throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            var retval = Encoding.UTF8.GetString(data, offset, length);
            cache[index] = retval;
            return retval;
        }

        public static string dm() {
            // The ?? returns the cached string when the slot is set. Otherwise it decodes bytes 0
            // through 27.
            return cache[0] ?? Decode(0, 0, 28);
        }

        public static string dn() {
            return cache[1] ?? Decode(1, 28, 33);
        }

        public static string dp() {
            return cache[2] ?? Decode(2, 61, 31);
        }

        public static string dq() {
            return cache[3] ?? Decode(3, 92, 26);
        }

        public static string dr() {
            return cache[4] ?? Decode(4, 118, 13);
        }

        public static string ds() {
            return cache[5] ?? Decode(5, 131, 24);
        }

        public static string dt() {
            return cache[6] ?? Decode(6, 155, 3);
        }

        public static string du() {
            return cache[7] ?? Decode(7, 158, 2);
        }

        public static string dv() {
            return cache[8] ?? Decode(8, 160, 6);
        }

        public static string dw() {
            return cache[9] ?? Decode(9, 166, 18);
        }

        public static string dx() {
            return cache[10] ?? Decode(10, 184, 34);
        }

        public static string dy() {
            // This is the largest slice: 128 bytes starting at 218, ending at byte 345.
            return cache[11] ?? Decode(11, 218, 128);
        }

        public static string dz() {
            return cache[12] ?? Decode(12, 346, 20);
        }

        public static string ea() {
            return cache[13] ?? Decode(13, 366, 5);
        }

        public static string eb() {
            // This is the last slice, bytes 371 through 386. Each offset equals the previous
            // offset plus its length, for example 346 + 20 = 366 from dz to ea.
            return cache[14] ?? Decode(14, 371, 16);
        }
    }
}
