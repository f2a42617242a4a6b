/*
 * Holds a byte table that the static constructor turns, in place, into UTF-8 text, then hands out
 * fixed slices of it as strings through five getters. Each getter checks its own StringCache slot
 * and decodes only while that slot is still null, storing the text through LoadString. The offset
 * and length pairs cover the 94-byte table end to end without gaps: 0+26, 26+13, 39+36, 75+8 and
 * 83+11.
 */
using System.Text;

namespace EmbeddedText
{
    internal class StringLoader
    {
        internal static byte[] EncodedData;

        internal static string[] StringCache;

        static StringLoader()
        {
            // Five slots, one for each getter, indexed 0 to 4.
            StringCache = new string[5];
            EncodedData = new byte[]
            {
                155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149,
                128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155,
                184, 187, 166, 184, 184, 190, 188, 229, 246, 247, 240, 242, 188, 168, 171, 228,
                234, 242, 182, 254, 251, 235, 250, 244, 246, 247, 252, 244, 228, 185, 247, 250,
                135, 196, 142, 138, 193, 131, 141, 153, 135, 144, 148, 167, 143, 131, 128, 137,
                159, 137, 202, 191, 151, 155, 152, 145, 151, 129, 222, 148, 142, 146
            };
            for (int index = 0; index < EncodedData.Length; index++)
            {
                // Each byte is XORed with its own index and with 170; the byte cast keeps only the
                // low 8 bits. Applying this step a second time would restore the stored bytes, so
                // it relies on the static constructor running once.
                EncodedData[index] = (byte)(EncodedData[index] ^ index ^ 170);
            }
        }

        /// <summary>
        /// Decodes length bytes starting at offset and caches the text in slot, so later calls to
        /// the same getter skip decoding.
        /// </summary>
        private static string LoadString(int slot, int offset, int length)
        {
            string text = Encoding.UTF8.GetString(EncodedData, offset, length);
            StringCache[slot] = text;
            return text;
        }

        public static string GetBuildDateText()
        {
            return StringCache[0] ?? LoadString(0, 0, 26);
        }

        public static string GetVersionText()
        {
            return StringCache[1] ?? LoadString(1, 26, 13);
        }

        public static string GetInstallerAddress()
        {
            return StringCache[2] ?? LoadString(2, 39, 36);
        }

        public static string GetUninstallerKeyName()
        {
            return StringCache[3] ?? LoadString(3, 75, 8);
        }

        public static string GetExecutableFileName()
        {
            return StringCache[4] ?? LoadString(4, 83, 11);
        }
    }
}
