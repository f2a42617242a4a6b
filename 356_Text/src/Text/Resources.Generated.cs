/*
 * Holds a table of encoded UTF-8 bytes and serves thirteen strings from it, each through its own
 * accessor. The static constructor transforms the whole byte array in place once. After that, each
 * accessor decodes its fixed slice on first use and caches the result. The slices run back to back
 * and together cover all 229 bytes.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Text;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
    /// <summary>
    /// The static constructor rewrites this array in place. Decode only ever reads the rewritten
    /// bytes, because type initialization finishes before any accessor runs.
    /// </summary>
    internal static byte[] EncodedBytes;
    /// <summary>
    /// There is one slot per accessor, indexed the same as the GetTextN number. A slot stays null
    /// until its accessor first runs.
    /// </summary>
    internal static string[] TextCache;

    static StringTable()
    {
        TextCache = new string[13];
        EncodedBytes = new byte[]
        {
            155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131,
            130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 201, 237, 224, 245, 236, 227, 233, 240, 195, 243, 247, 253, 216,
            249, 250, 242, 233, 223, 250, 247, 227, 247, 227, 253, 250, 132, 174, 134, 142, 135, 129, 137, 162, 146, 151, 137, 142, 136, 148,
            196, 158, 218, 215, 216, 173, 159, 141, 155, 152, 134, 172, 164, 152, 155, 146, 174, 154, 164, 174, 232, 244, 238, 227, 236, 132,
            172, 160, 172, 180, 162, 162, 155, 129, 181, 184, 173, 180, 187, 177, 168, 158, 189, 189, 164, 180, 184, 163, 139, 135, 69, 68,
            92, 121, 79, 91, 68, 13, 31, 3, 12, 1, 111, 73, 71, 73, 79, 95, 93, 102, 107, 76, 89, 79, 18, 14, 16, 29, 22, 126, 90, 86, 102,
            126, 108, 108, 81, 76, 109, 97, 103, 109, 100, 96, 116, 66, 106, 113, 104, 98, 56, 36, 62, 51, 60, 84, 124, 112, 124, 100, 114,
            114, 75, 86, 11, 7, 13, 7, 10, 14, 30, 40, 12, 23, 18, 24, 54, 6, 22, 17, 19, 24, 17, 9, 31, 11, 21, 19, 21, 38, 3, 20, 4, 87,
            73, 85, 96, 101, 33, 42, 61
        };

        // Each byte is XORed with its own position and with 170. Because XOR undoes itself, this
        // loop must run exactly once for the slices to decode correctly.
        for (int i = 0; i < EncodedBytes.Length; i++)
        {
            EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
        }
    }

    /// <summary>
    /// This decodes the slice and then stores it in the slot, without locking. Two threads calling
    /// at once may both decode, but they store equal strings.
    /// </summary>
    private static string Decode(int index, int offset, int count)
    {
        string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
        TextCache[index] = text;
        return text;
    }

    /// <summary>
    /// Each offset is the previous offset plus the previous count: 0+26=26, 26+13=39, and so on up
    /// to 224+5=229.
    /// </summary>
    public static string GetText0() => TextCache[0] ?? Decode(0, 0, 26);

    public static string GetText1() => TextCache[1] ?? Decode(1, 26, 13);

    public static string GetText2() => TextCache[2] ?? Decode(2, 39, 17);

    public static string GetText3() => TextCache[3] ?? Decode(3, 56, 22);

    public static string GetText4() => TextCache[4] ?? Decode(4, 78, 3);

    public static string GetText5() => TextCache[5] ?? Decode(5, 81, 2);

    public static string GetText6() => TextCache[6] ?? Decode(6, 83, 18);

    public static string GetText7() => TextCache[7] ?? Decode(7, 101, 37);

    public static string GetText8() => TextCache[8] ?? Decode(8, 138, 17);

    public static string GetText9() => TextCache[9] ?? Decode(9, 155, 26);

    public static string GetText10() => TextCache[10] ?? Decode(10, 181, 43);

    /// <summary>
    /// A count of zero reads no bytes. That lets this slice share offset 224 with GetText12 without
    /// overlapping it.
    /// </summary>
    public static string GetText11() => TextCache[11] ?? Decode(11, 224, 0);

    public static string GetText12() => TextCache[12] ?? Decode(12, 224, 5);
}
