/*
 * Holds a 62-byte table that the static constructor transforms in place once, then returns four
 * strings read as UTF-8 from back-to-back slices of it. Each decoded string is cached, so later
 * calls skip decoding.
 */
using System.Runtime.InteropServices;

namespace UniversalMigrator.Migrations {
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class EncodedStrings {
        internal static byte[] encodedBytes;

        internal static string[] decodedCache;

        /// <summary>
        /// Writes the result into the cache before returning it, so each getter's null check only
        /// falls through to decoding on the first call.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            string decoded = System.Text.Encoding.UTF8.GetString(encodedBytes, offset, length);
            decodedCache[index] = decoded;
            return decoded;
        }

        public static string GetString0() {
            // Slice 0 covers bytes 0 to 25, and slice 1 starts right after it at offset 26.
            return decodedCache[0] ?? Decode(0, 0, 26);
        }

        public static string GetString1() {
            return decodedCache[1] ?? Decode(1, 26, 13);
        }

        public static string GetString2() {
            return decodedCache[2] ?? Decode(2, 39, 20);
        }

        public static string GetString3() {
            // Slice 3 covers bytes 59 to 61, the last three bytes of the table.
            return decodedCache[3] ?? Decode(3, 59, 3);
        }
        static EncodedStrings() {
            // One slot per getter, and a null slot means that string has not been decoded yet.
            decodedCache = new string[4];
            encodedBytes = new byte[] { ((byte)(155)), ((byte)(154)), ((byte)(135)), ((byte)(155)), ((byte)(158)), ((byte)(128)), ((byte)(158)), ((byte)(157)), ((byte)(144)), ((byte)(149)), ((byte)(128)), ((byte)(144)), ((byte)(144)), ((byte)(157)), ((byte)(149)), ((byte)(149)), ((byte)(128)), ((byte)(139)), ((byte)(143)), ((byte)(153)), ((byte)(147)), ((byte)(143)), ((byte)(138)), ((byte)(135)), ((byte)(130)), ((byte)(131)), ((byte)(130)), ((byte)(135)), ((byte)(152)), ((byte)(134)), ((byte)(133)), ((byte)(155)), ((byte)(184)), ((byte)(187)), ((byte)(166)), ((byte)(184)), ((byte)(184)), ((byte)(190)), ((byte)(188)), ((byte)(204)), ((byte)(242)), ((byte)(234)), ((byte)(195)), ((byte)(237)), ((byte)(239)), ((byte)(226)), ((byte)(234)), ((byte)(241)), ((byte)(211)), ((byte)(245)), ((byte)(254)), ((byte)(246)), ((byte)(204)), ((byte)(250)), ((byte)(239)), ((byte)(232)), ((byte)(254)), ((byte)(231)), ((byte)(227)), ((byte)(177)), ((byte)(237)), ((byte)(183)) };
            // This runs once, before any getter can read the table. Each byte is XORed with its
            // position XOR 170, so position 1 uses the key 1 ^ 170 = 171.
            for (int index = 0; index < encodedBytes.Length; index++) {
                encodedBytes[index] = ((byte)((encodedBytes[index] ^ ((byte)((index ^ 170))))));
            }
        }
    }
}
