/*
 * Holds a table of encoded UTF-8 text and hands out its pieces as strings, each on demand. The
 * static constructor builds the byte table and transforms every byte in place, so the bytes are
 * ready before any accessor runs. Each numbered accessor names one fixed slice of the table by
 * offset and length. It decodes that slice on first use and then serves the cached string.
 */
namespace UniversalMigrator.Common.RocketMatter.Strings
{
 [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class EncodedStrings
{
    /// <summary>
    /// Holds the transformed bytes after the static constructor has run. The accessors' slices lie
    /// end to end through it.
    /// </summary>
    internal static byte[] Data;
    /// <summary>
    /// Has one slot per accessor, indexed by the accessor's number. A null slot means that string
    /// has not been decoded yet.
    /// </summary>
    internal static string[] Cache;

    /// <summary>
    /// Both the slot index and the byte range come from the caller, so a wrong pair would decode
    /// the wrong text or throw on a range past the end of Data.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
      string s = global::System.Text.Encoding.UTF8.GetString(Data, offset, length);
      // The slot is written without a lock. Two threads making the first call at once may each
      // decode the text, and the last write wins with an equal string.
      Cache[index] = s;
      return s;
    }

    public static string String0()
    {
      // The ?? skips Decode once the slot is filled, so each string is built at most once per slot
      // value.
      return Cache[0] ?? Decode(0, 0, 22);
    }

    public static string String1()
    {
      // Slices are contiguous. String0 covers bytes 0 to 21, so this one starts at 22 and runs 54
      // bytes to 75, and String2 starts at 76.
      return Cache[1] ?? Decode(1, 22, 54);
    }

    public static string String2()
    {
      return Cache[2] ?? Decode(2, 76, 28);
    }

    public static string String3()
    {
      return Cache[3] ?? Decode(3, 104, 33);
    }

    public static string String4()
    {
      return Cache[4] ?? Decode(4, 137, 31);
    }

    public static string String5()
    {
      return Cache[5] ?? Decode(5, 168, 26);
    }

    public static string String6()
    {
      return Cache[6] ?? Decode(6, 194, 13);
    }

    public static string String7()
    {
      return Cache[7] ?? Decode(7, 207, 24);
    }

    public static string String8()
    {
      return Cache[8] ?? Decode(8, 231, 3);
    }

    public static string String9()
    {
      return Cache[9] ?? Decode(9, 234, 2);
    }

    public static string String10()
    {
      return Cache[10] ?? Decode(10, 236, 14);
    }

    public static string String11()
    {
      return Cache[11] ?? Decode(11, 250, 8);
    }

    public static string String12()
    {
      return Cache[12] ?? Decode(12, 258, 34);
    }

    public static string String13()
    {
      return Cache[13] ?? Decode(13, 292, 18);
    }

    public static string String14()
    {
      return Cache[14] ?? Decode(14, 310, 36);
    }

    public static string String15()
    {
      return Cache[15] ?? Decode(15, 346, 36);
    }

    public static string String16()
    {
      return Cache[16] ?? Decode(16, 382, 20);
    }

    public static string String17()
    {
      return Cache[17] ?? Decode(17, 402, 7);
    }

    public static string String18()
    {
      // This is the last slice, ending at byte 451 (409 + 43 - 1).
      return Cache[18] ?? Decode(18, 409, 43);
    }

    static EncodedStrings()
    {
      // The size of 19 matches the accessors String0 through String18. Adding an accessor needs a
      // larger array.
      Cache = new string[19];
      Data = new byte[]
      {
        209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 223, 135, 153, 133, 193, 138, 197, 153, 195, 194,
        199, 198, 146, 143, 142, 217, 233, 232, 224, 199, 235, 229, 251, 249, 239, 253, 233, 227, 246, 202, 228, 228,
        232, 243, 237, 227, 243, 254, 234, 169, 190, 162, 188, 230, 162, 238, 188, 177, 196, 242, 229, 224, 143, 152,
        156, 201, 211, 207, 151, 220, 159, 195, 157, 156, 157, 156, 196, 157, 218, 198, 216, 130, 206, 130, 208, 221,
        187, 128, 177, 149, 155, 158, 154, 213, 247, 235, 179, 248, 179, 239, 177, 176, 185, 184, 224, 148, 181, 162,
        182, 229, 231, 251, 163, 233, 163, 243, 252, 156, 162, 186, 147, 189, 191, 178, 186, 161, 10, 22, 8, 82, 31,
        82, 12, 80, 95, 88, 91, 1, 111, 67, 4, 24, 26, 64, 8, 68, 18, 31, 125, 77, 91, 112, 92, 88, 83, 89, 64, 21, 55,
        43, 115, 56, 115, 47, 113, 112, 51, 50, 47, 51, 54, 40, 54, 53, 40, 45, 56, 40, 40, 37, 45, 45, 40, 35, 39, 49,
        59, 39, 34, 47, 90, 91, 90, 95, 64, 94, 93, 67, 80, 83, 78, 80, 80, 86, 84, 36, 15, 15, 16, 28, 16, 11, 21, 30,
        19, 7, 25, 30, 24, 38, 1, 16, 63, 46, 27, 61, 47, 59, 41, 109, 57, 99, 108, 97, 20, 34, 32, 44, 40, 62, 59, 45,
        1, 11, 51, 125, 111, 115, 124, 113, 29, 50, 45, 117, 151, 139, 192, 221, 218, 223, 223, 151, 141, 140, 207, 192,
        211, 211, 204, 136, 202, 201, 215, 193, 199, 145, 218, 220, 193, 199, 213, 195, 218, 214, 195, 155, 233, 228,
        229, 166, 219, 225, 229, 251, 231, 241, 243, 224, 234, 167, 201, 236, 253, 233, 249, 237, 241, 237, 175, 168,
        162, 163, 165, 162, 161, 165, 185, 165, 175, 168, 173, 196, 218, 220, 213, 222, 207, 161, 209, 162, 167, 202,
        167, 211, 195, 194, 205, 191, 201, 207, 206, 207, 180, 196, 201, 193, 193, 178, 176, 199, 253, 249, 229, 136,
        136, 248, 255, 224, 246, 250, 244, 245, 235, 255, 247, 243, 233, 246, 233, 233, 152, 239, 239, 236, 145, 227,
        231, 226, 151, 146, 149, 165, 67, 104, 68, 64, 75, 65, 88, 100, 76, 69, 79, 115, 67, 84, 81, 73, 78, 72, 81, 87,
        77, 75, 93, 81, 94, 102, 67, 84, 68, 68, 20, 84, 105, 104, 109, 122, 125, 47, 104, 100, 100, 101, 101, 115, 99,
        105, 112, 37, 72, 116, 123, 114, 123, 107, 81, 124, 102, 103, 117, 99, 54, 99, 113, 123, 11, 5, 28, 26
      };
      // Each byte is XORed with its own index and with 170. The runtime runs a static constructor
      // once, so this in-place transform is never applied twice.
      for (int x = 0; x < Data.Length; x++)
        Data[x] = (byte)(Data[x] ^ x ^ 170);
    }
};
}
