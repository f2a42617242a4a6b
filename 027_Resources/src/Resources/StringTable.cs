/*
 * Serves three strings from a byte array that the static constructor unmasks in place once. Each
 * accessor reads a fixed UTF-8 slice of that array on its first call and keeps the result in its
 * own cache slot, so later calls return the stored string. InternalAssemblyInfo parses two of
 * these strings as the build date and the version.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedData;
        internal static string[] StringCache;

        private static string Decode(int index, int offset, int length)
        {
            string text = Encoding.UTF8.GetString(EncodedData, offset, length);
            StringCache[index] = text;
            return text;
        }

        public static string BuildDateText()
        {
            return StringCache[0] ?? Decode(0, 0, 26);
        }

        public static string VersionText()
        {
            return StringCache[1] ?? Decode(1, 26, 13);
        }

        public static string LaunchArguments()
        {
            return StringCache[2] ?? Decode(2, 39, 0);
        }

        static StringTable()
        {
            StringCache = new string[3];
            EncodedData = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188 };
            for (int i = 0; i < EncodedData.Length; i++)
            {
                // Each byte is XORed with its own index and a constant, so the same stored value
                // unmasks differently at different positions; this loop must finish before Decode
                // reads the array.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    } /* StringTable */
}
