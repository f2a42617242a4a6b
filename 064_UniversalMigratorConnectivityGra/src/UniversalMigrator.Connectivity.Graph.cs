/*
 * Keeps a table of 60 text entries packed into one byte array and hands each out on demand. The
 * static constructor first unmasks every byte of that array in place. Each GetTextN accessor names
 * a fixed slice of the unmasked bytes, given as a start offset and a length. On the first call for
 * an entry, Decode turns its slice into a UTF-8 string and stores it in cache slot N, and later
 * calls return that stored string. The two static arrays are the only shared state, and no member
 * needs an instance.
 */
using System.Net.Http;
using System.Collections.Immutable;

using Microsoft.Graph;
using Microsoft.Graph.Models;
using Azure.Core;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Authentication.Azure;
using Microsoft.Kiota.Http.HttpClientLibrary;

using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Graph
{
    /// <summary>
    /// Static-only holder: every member is static, so callers use the class name and no instance
    /// state exists.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Unmasked UTF-8 bytes of every entry, laid end to end. Each accessor's offset is the
        /// previous accessor's offset plus its length; for example, entry 0 covers bytes 0 to 25
        /// and entry 1 starts at 26. Inserting, removing or resizing bytes shifts every later
        /// slice, so the offsets in the accessors below must change with it.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// One slot per entry, indexed by entry number, where null means not yet decoded. Its size
        /// of 60 must cover the highest index used, 59, or the last accessor would throw
        /// IndexOutOfRangeException.
        /// </summary>
        internal static string[] cache;
        /// <summary>
        /// Builds the string for one entry from length bytes starting at offset and records it
        /// under index, so callers must pass an index, offset and length that belong together.
        /// Offset plus length must stay within data, or GetString throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Reads bytes that the static constructor has already unmasked; converting the stored
            // values directly would give wrong text.
            string text = System.Text.Encoding.UTF8.GetString(data, offset, length);
            // Storing the string before returning it makes every later call for this index take
            // the cached path instead of decoding again.
            cache[index] = text;
            return text;
        }
        public static string GetText0()
        {
            // The null-coalescing operator calls Decode only while the slot is still null. As a
            // result, the 26 bytes at offset 0 are converted once, and every later call returns
            // the stored string.
            return cache[0] ?? Decode(0, 0, 26);
        }

        public static string GetText1()
        {
            // Starts at 26 because entry 0 occupies bytes 0 through 25; the same chaining holds
            // for every accessor below.
            return cache[1] ?? Decode(1, 26, 13);
        }

        public static string GetText2()
        {
            return cache[2] ?? Decode(2, 39, 33);
        }

        public static string GetText3()
        {
            return cache[3] ?? Decode(3, 72, 7);
        }

        public static string GetText4()
        {
            return cache[4] ?? Decode(4, 79, 6);
        }

        public static string GetText5()
        {
            return cache[5] ?? Decode(5, 85, 1);
        }

        public static string GetText6()
        {
            return cache[6] ?? Decode(6, 86, 1);
        }

        public static string GetText7()
        {
            return cache[7] ?? Decode(7, 87, 1);
        }

        public static string GetText8()
        {
            return cache[8] ?? Decode(8, 88, 4);
        }

        public static string GetText9()
        {
            return cache[9] ?? Decode(9, 92, 6);
        }

        public static string GetText10()
        {
            // A length of 0 gives an empty string, which is not null, so it is cached like any
            // other entry. Entry 11 starts at the same offset, 98, because this entry consumes no
            // bytes.
            return cache[10] ?? Decode(10, 98, 0);
        }

        public static string GetText11()
        {
            return cache[11] ?? Decode(11, 98, 20);
        }

        public static string GetText12()
        {
            return cache[12] ?? Decode(12, 118, 3);
        }

        public static string GetText13()
        {
            return cache[13] ?? Decode(13, 121, 2);
        }

        public static string GetText14()
        {
            return cache[14] ?? Decode(14, 123, 7);
        }

        public static string GetText15()
        {
            return cache[15] ?? Decode(15, 130, 11);
        }

        public static string GetText16()
        {
            return cache[16] ?? Decode(16, 141, 8);
        }

        public static string GetText17()
        {
            return cache[17] ?? Decode(17, 149, 11);
        }

        public static string GetText18()
        {
            return cache[18] ?? Decode(18, 160, 16);
        }

        public static string GetText19()
        {
            return cache[19] ?? Decode(19, 176, 11);
        }

        public static string GetText20()
        {
            return cache[20] ?? Decode(20, 187, 14);
        }

        public static string GetText21()
        {
            return cache[21] ?? Decode(21, 201, 9);
        }

        public static string GetText22()
        {
            return cache[22] ?? Decode(22, 210, 13);
        }

        public static string GetText23()
        {
            return cache[23] ?? Decode(23, 223, 12);
        }

        public static string GetText24()
        {
            return cache[24] ?? Decode(24, 235, 29);
        }

        public static string GetText25()
        {
            return cache[25] ?? Decode(25, 264, 13);
        }

        public static string GetText26()
        {
            return cache[26] ?? Decode(26, 277, 4);
        }

        public static string GetText27()
        {
            return cache[27] ?? Decode(27, 281, 5);
        }

        public static string GetText28()
        {
            return cache[28] ?? Decode(28, 286, 5);
        }

        public static string GetText29()
        {
            return cache[29] ?? Decode(29, 291, 16);
        }

        public static string GetText30()
        {
            return cache[30] ?? Decode(30, 307, 15);
        }

        public static string GetText31()
        {
            return cache[31] ?? Decode(31, 322, 18);
        }

        public static string GetText32()
        {
            return cache[32] ?? Decode(32, 340, 15);
        }

        public static string GetText33()
        {
            return cache[33] ?? Decode(33, 355, 10);
        }

        public static string GetText34()
        {
            return cache[34] ?? Decode(34, 365, 15);
        }

        public static string GetText35()
        {
            return cache[35] ?? Decode(35, 380, 15);
        }

        public static string GetText36()
        {
            return cache[36] ?? Decode(36, 395, 4);
        }

        public static string GetText37()
        {
            return cache[37] ?? Decode(37, 399, 1);
        }

        public static string GetText38()
        {
            return cache[38] ?? Decode(38, 400, 5);
        }

        public static string GetText39()
        {
            return cache[39] ?? Decode(39, 405, 13);
        }

        public static string GetText40()
        {
            return cache[40] ?? Decode(40, 418, 14);
        }

        public static string GetText41()
        {
            return cache[41] ?? Decode(41, 432, 7);
        }

        public static string GetText42()
        {
            return cache[42] ?? Decode(42, 439, 25);
        }

        public static string GetText43()
        {
            return cache[43] ?? Decode(43, 464, 19);
        }

        public static string GetText44()
        {
            return cache[44] ?? Decode(44, 483, 28);
        }

        public static string GetText45()
        {
            return cache[45] ?? Decode(45, 511, 11);
        }

        public static string GetText46()
        {
            return cache[46] ?? Decode(46, 522, 13);
        }

        public static string GetText47()
        {
            return cache[47] ?? Decode(47, 535, 17);
        }

        public static string GetText48()
        {
            return cache[48] ?? Decode(48, 552, 18);
        }

        public static string GetText49()
        {
            return cache[49] ?? Decode(49, 570, 25);
        }

        public static string GetText50()
        {
            return cache[50] ?? Decode(50, 595, 10);
        }

        public static string GetText51()
        {
            return cache[51] ?? Decode(51, 605, 18);
        }

        public static string GetText52()
        {
            return cache[52] ?? Decode(52, 623, 13);
        }

        public static string GetText53()
        {
            return cache[53] ?? Decode(53, 636, 8);
        }

        public static string GetText54()
        {
            return cache[54] ?? Decode(54, 644, 8);
        }

        public static string GetText55()
        {
            return cache[55] ?? Decode(55, 652, 14);
        }

        public static string GetText56()
        {
            return cache[56] ?? Decode(56, 666, 13);
        }

        public static string GetText57()
        {
            return cache[57] ?? Decode(57, 679, 9);
        }

        public static string GetText58()
        {
            return cache[58] ?? Decode(58, 688, 6);
        }

        public static string GetText59()
        {
            // Last slice, covering bytes 694 through 700. An entry added after it would start at
            // offset 701 and would need a 61st cache slot.
            return cache[59] ?? Decode(59, 694, 7);
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member of the class.
        /// That guarantees data is unmasked before any accessor can reach Decode.
        /// </summary>
        static StringTable()
        {
            // Created before the bytes are prepared, so every slot starts null, which marks all 60
            // entries as not yet decoded.
            cache = new string[60];
            // The stored bytes are masked, and none of them reads as valid text until the loop
            // below has run.
            data = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 205, 239, 234, 227, 243, 233, 244, 235, 227, 238, 181, 255, 235, 255, 239, 244, 179, 241, 252, 254, 247, 250, 254, 247, 225, 168, 142, 128, 136, 152, 134, 131, 159, 144, 134, 144, 141, 135, 132, 129, 151, 159, 149, 153, 148, 155, 220, 188, 216, 132, 194, 222, 193, 177, 155, 155, 151, 171, 167, 137, 185, 167, 140, 160, 164, 167, 173, 180, 128, 182, 183, 168, 172, 185, 186, 172, 176, 177, 177, 252, 166, 242, 255, 240, 159, 183, 186, 177, 245, 23, 11, 4, 9, 122, 74, 66, 76, 76, 87, 0, 28, 6, 11, 4, 110, 95, 66, 24, 4, 30, 19, 28, 110, 87, 80, 66, 84, 66, 23, 9, 21, 38, 43, 90, 108, 106, 102, 126, 104, 97, 119, 85, 115, 111, 39, 57, 37, 54, 59, 75, 122, 113, 111, 121, 110, 50, 46, 48, 80, 102, 126, 87, 121, 3, 14, 6, 29, 58, 0, 7, 8, 12, 0, 12, 8, 3, 9, 16, 58, 19, 31, 27, 21, 23, 26, 18, 9, 45, 0, 21, 18, 4, 18, 0, 7, 47, 47, 33, 59, 43, 44, 56, 18, 55, 49, 41, 110, 37, 40, 41, 40, 53, 53, 119, 54, 63, 42, 40, 53, 96, 124, 38, 99, 120, 103, 123, 52, 223, 223, 192, 198, 220, 198, 214, 200, 208, 198, 211, 209, 201, 201, 215, 192, 229, 207, 193, 201, 219, 220, 211, 217, 215, 192, 211, 222, 198, 210, 199, 193, 235, 255, 237, 200, 251, 251, 228, 223, 231, 240, 240, 238, 232, 244, 225, 207, 233, 244, 246, 216, 253, 252, 249, 238, 225, 204, 196, 254, 253, 242, 250, 181, 215, 203, 196, 201, 188, 138, 138, 159, 135, 144, 136, 190, 178, 136, 143, 128, 148, 219, 197, 217, 210, 223, 168, 146, 153, 150, 158, 174, 162, 142, 132, 144, 234, 246, 232, 229, 238, 156, 175, 162, 178, 166, 224, 252, 230, 235, 228, 128, 162, 171, 177, 171, 187, 172, 131, 148, 188, 243, 237, 241, 250, 247, 145, 173, 90, 66, 90, 76, 93, 112, 109, 89, 2, 30, 0, 83, 73, 72, 80, 15, 105, 83, 89, 75, 90, 19, 28, 124, 71, 71, 88, 121, 89, 68, 64, 21, 55, 43, 36, 41, 73, 125, 109, 125, 106, 75, 111, 114, 114, 39, 57, 37, 94, 126, 126, 120, 107, 115, 104, 113, 125, 116, 121, 127, 56, 122, 125, 118, 24, 4, 27, 6, 8, 27, 3, 3, 14, 10, 14, 4, 72, 4, 11, 8, 29, 9, 25, 9, 22, 81, 17, 20, 17, 1, 31, 2, 25, 17, 0, 91, 41, 36, 37, 26, 43, 61, 58, 36, 33, 38, 1, 34, 37, 40, 49, 43, 46, 26, 40, 48, 29, 51, 53, 56, 60, 39, 4, 62, 61, 50, 58, 1, 207, 197, 201, 199, 218, 230, 200, 141, 159, 131, 140, 129, 229, 203, 205, 192, 212, 207, 241, 221, 158, 130, 156, 145, 146, 240, 220, 216, 211, 217, 192, 230, 239, 232, 250, 236, 250, 175, 177, 173, 174, 163, 193, 244, 242, 239, 235, 247, 243, 239, 225, 209, 241, 236, 232, 189, 175, 179, 191, 242, 249, 250, 249, 250, 132, 196, 135, 136, 155, 155, 132, 223, 205, 149, 210, 207, 214, 200, 144, 138, 145, 158, 150, 158, 140, 158, 146, 137, 173, 135, 137, 129, 147, 150, 129, 129, 162, 164, 186, 160, 180, 174, 184, 164, 173, 173, 159, 162, 169, 163, 161, 183, 191, 189, 170, 188, 173, 183, 131, 169, 189, 184, 181, 191, 166, 182, 167, 166, 93, 68, 90, 77, 91, 92, 73, 95, 76, 66, 77, 68, 116, 66, 85, 80, 95, 72, 76, 120, 90, 94, 76, 73, 87, 65, 67, 89, 87, 69, 81, 69, 101, 98, 102, 125, 71, 107, 127, 40, 48, 55, 115, 100, 103, 117, 103, 109, 105, 126, 121, 107, 125, 119, 56, 110, 119, 127, 117, 114, 98 };
            // Walks the whole array, so every position is unmasked, whether or not an accessor's
            // slice covers it.
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte is XORed with its own position and with 0xAA, so a stored byte b at
                // position i becomes b ^ i ^ 0xAA. The cast back to byte is needed because the XOR
                // is computed on ints, and for positions above 255 only the low eight bits of i
                // affect the result. Because XOR undoes itself, running this loop a second time
                // would restore the masked bytes, so it must run exactly once.
                data[i] = (byte)(data[i] ^ i ^ 0xAA);
            }
        }
    }
}
