/*
 * Holds the program's fixed text in one byte array that is unscrambled once, when the class is
 * first used, and turned into strings only on demand. Each getter reads its own slot in
 * CachedStrings and, when that slot is still null, decodes a fixed range of bytes as UTF-8 and
 * stores the result there, so later calls return the same string. The six ranges lie end to end:
 * 0–25, 26–38, 39, 40–41, 42–44 and 45–63.
 */
namespace Strings
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedBytes;
        internal static string[] CachedStrings;
        /// <summary>
        /// Index is the cache slot to fill, and Offset and Count select the bytes to decode; the
        /// ranges are only meaningful once the static constructor has unscrambled the array.
        /// </summary>
        private static string DecodeString(int Index, int Offset, int Count)
        {
            string Value = global::System.Text.Encoding.UTF8.GetString(StringTable.EncodedBytes, Offset, Count);
            StringTable.CachedStrings[Index] = Value;
            return Value;
        }
        public static string GetBuildDateText() => StringTable.CachedStrings[0] ?? StringTable.DecodeString(0, 0, 26);
        public static string GetVersionText() => StringTable.CachedStrings[1] ?? StringTable.DecodeString(1, 26, 13);
        public static string GetSeparator() => StringTable.CachedStrings[2] ?? StringTable.DecodeString(2, 39, 1);
        public static string GetFilePatternSuffix() => StringTable.CachedStrings[3] ?? StringTable.DecodeString(3, 40, 2);
        public static string GetTempTag() => StringTable.CachedStrings[4] ?? StringTable.DecodeString(4, 42, 3);
        public static string GetRestartArguments() => StringTable.CachedStrings[5] ?? StringTable.DecodeString(5, 45, 19);
        static StringTable()
        {
            StringTable.CachedStrings = new string[6];
            StringTable.EncodedBytes = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 163, 172, 169, 212, 204, 214, 170, 169, 192, 244, 239, 234, 224, 206, 240, 245, 243, 230, 174, 199, 240, 228, 250, 193, 229 };
            // Each byte is XORed with its own position and with 170, so moving a byte changes how
            // it decodes and the whole table must be rebuilt together.
            for (int Index = 0; Index < StringTable.EncodedBytes.Length; Index++)
            {
                StringTable.EncodedBytes[Index] = (byte)(StringTable.EncodedBytes[Index] ^ Index ^ 170);
            }
        }
    }
}
