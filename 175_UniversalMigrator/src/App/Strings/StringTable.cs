/*
 * Holds a block of UTF-8 text in an encoded byte array and hands out pieces of it through numbered
 * accessors. The static constructor decodes the whole array in place once, before any member is
 * used. Each accessor then passes a fixed slot, offset and length to a shared helper, which turns
 * that slice of bytes into a string and stores it in a cache array. Later calls return the cached
 * string without touching the bytes again.
 */
using System.Runtime.InteropServices;
using System.Text;
namespace App.Strings {
  /// <summary>
  /// Every member is static, so the text and the cache are shared by the whole process.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]internal class StringTable {
    /// <summary>
    /// Holds encoded bytes only until the static constructor has run, and decoded UTF-8 bytes after
    /// that; accessors read it only in its decoded form.
    /// </summary>
    internal static byte[] EncodedBytes;
    /// <summary>
    /// One slot per accessor, all starting as null; a null slot means that string has not been
    /// built yet.
    /// </summary>
    internal static string[] CachedStrings;
    /// <summary>
    /// Both offset and length count bytes, not characters, so a slice that holds multi-byte UTF-8
    /// sequences gives a string shorter than its length.
    /// </summary>
    private static string DecodeString(int index, int offset, int length) {
      string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
      // Stores the result before returning it, which is what makes the null check in each accessor
      // skip this work on later calls. If two threads miss at the same moment, both decode the
      // same slice and the later write replaces an equal string.
      CachedStrings[index] = value;
      return value;
    }
    public static string GetStringAt0() {
      // The null-coalescing operator returns the cached string if there is one and decodes only on
      // a miss.
      return CachedStrings[0] ?? DecodeString(0, 0, 26);
    }
    public static string GetStringAt1() {
      // Slices sit end to end: this one starts at 26, which is the previous offset 0 plus its
      // length 26, and the next starts at 26 + 13 = 39.
      return CachedStrings[1] ?? DecodeString(1, 26, 13);
    }
    public static string GetStringAt2() {
      return CachedStrings[2] ?? DecodeString(2, 39, 28);
    }
    public static string GetStringAt3() {
      return CachedStrings[3] ?? DecodeString(3, 67, 30);
    }
    public static string GetStringAt4() {
      return CachedStrings[4] ?? DecodeString(4, 97, 26);
    }
    public static string GetStringAt5() {
      return CachedStrings[5] ?? DecodeString(5, 123, 18);
    }
    public static string GetStringAt6() {
      return CachedStrings[6] ?? DecodeString(6, 141, 9);
    }
    public static string GetStringAt7() {
      return CachedStrings[7] ?? DecodeString(7, 150, 22);
    }
    public static string GetStringAt8() {
      return CachedStrings[8] ?? DecodeString(8, 172, 3);
    }
    public static string GetStringAt9() {
      return CachedStrings[9] ?? DecodeString(9, 175, 2);
    }
    public static string GetStringAt10() {
      return CachedStrings[10] ?? DecodeString(10, 177, 29);
    }
    public static string GetStringAt11() {
      return CachedStrings[11] ?? DecodeString(11, 206, 26);
    }
    public static string GetStringAt12() {
      return CachedStrings[12] ?? DecodeString(12, 232, 24);
    }
    public static string GetStringAt13() {
      return CachedStrings[13] ?? DecodeString(13, 256, 29);
    }
    public static string GetStringAt14() {
      return CachedStrings[14] ?? DecodeString(14, 285, 17);
    }
    public static string GetStringAt15() {
      return CachedStrings[15] ?? DecodeString(15, 302, 34);
    }
    public static string GetStringAt16() {
      return CachedStrings[16] ?? DecodeString(16, 336, 60);
    }
    public static string GetStringAt17() {
      return CachedStrings[17] ?? DecodeString(17, 396, 26);
    }
    public static string GetStringAt18() {
      return CachedStrings[18] ?? DecodeString(18, 422, 43);
    }
    public static string GetStringAt19() {
      return CachedStrings[19] ?? DecodeString(19, 465, 51);
    }
    public static string GetStringAt20() {
      return CachedStrings[20] ?? DecodeString(20, 516, 47);
    }
    public static string GetStringAt21() {
      return CachedStrings[21] ?? DecodeString(21, 563, 43);
    }
    public static string GetStringAt22() {
      return CachedStrings[22] ?? DecodeString(22, 606, 42);
    }
    public static string GetStringAt23() {
      // A length of zero gives a zero-length string that is not null, so it is cached like the
      // others; the next slice starts at the same offset 648 because this one uses no bytes.
      return CachedStrings[23] ?? DecodeString(23, 648, 0);
    }
    public static string GetStringAt24() {
      return CachedStrings[24] ?? DecodeString(24, 648, 4);
    }
    public static string GetStringAt25() {
      return CachedStrings[25] ?? DecodeString(25, 652, 9);
    }
    public static string GetStringAt26() {
      return CachedStrings[26] ?? DecodeString(26, 661, 7);
    }
    /// <summary>
    /// The runtime runs this before the first access to any static member, so no accessor can see
    /// the bytes still encoded.
    /// </summary>
    static StringTable() {
      // Sized to the 27 accessors, slots 0 to 26.
      CachedStrings = new string[27];
      EncodedBytes = new byte[]{155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242, 143, 133, 156, 168, 141, 140, 137, 158, 145, 183, 143, 138, 131, 137, 165, 144, 142, 147, 157, 151, 138, 150, 159, 156, 134, 154, 159, 159, 183, 144, 145, 155, 190, 137, 186, 166, 185, 188, 169, 191, 131, 182, 180, 169, 163, 169, 176, 172, 185, 186, 172, 176, 177, 177, 157, 186, 183, 189, 164, 144, 166, 190, 151, 185, 67, 78, 70, 93, 103, 65, 74, 66, 99, 68, 69, 79, 82, 114, 87, 64, 72, 122, 95, 92, 80, 75, 113, 84, 85, 65, 81, 69, 95, 88, 90, 112, 100, 108, 97, 103, 107, 64, 124, 121, 107, 108, 110, 114, 38, 124, 36, 41, 58, 90, 109, 109, 118, 112, 110, 116, 104, 114, 100, 120, 121, 121, 75, 84, 9, 8, 13, 26, 29, 59, 3, 6, 7, 13, 19, 65, 91, 71, 72, 69, 59, 14, 12, 17, 17, 13, 21, 7, 19, 7, 25, 30, 24, 40, 54, 7, 37, 60, 59, 44, 60, 111, 113, 109, 110, 99, 1, 52, 50, 47, 43, 55, 51, 33, 57, 45, 55, 48, 50, 2, 1, 59, 49, 35, 50, 119, 105, 117, 134, 139, 233, 220, 218, 199, 195, 223, 203, 217, 193, 213, 207, 200, 202, 250, 251, 203, 209, 250, 210, 214, 217, 211, 198, 192, 144, 140, 150, 155, 148, 252, 228, 232, 228, 252, 234, 234, 211, 216, 241, 230, 242, 161, 187, 167, 168, 165, 211, 245, 251, 245, 235, 251, 249, 194, 209, 242, 252, 244, 248, 243, 245, 231, 175, 133, 156, 155, 151, 172, 141, 153, 135, 132, 143, 147, 159, 199, 217, 197, 214, 219, 177, 151, 157, 147, 137, 153, 151, 172, 179, 144, 154, 146, 154, 145, 171, 185, 141, 167, 186, 189, 181, 142, 163, 183, 165, 166, 169, 181, 189, 149, 187, 169, 172, 176, 189, 182, 172, 188, 166, 186, 190, 182, 149, 182, 184, 176, 68, 79, 73, 91, 107, 65, 88, 95, 91, 3, 29, 1, 10, 7, 109, 75, 89, 87, 77, 93, 91, 96, 127, 92, 94, 86, 94, 85, 87, 69, 113, 91, 126, 121, 113, 41, 51, 47, 32, 45, 75, 109, 99, 109, 115, 99, 97, 90, 89, 122, 116, 124, 112, 123, 125, 111, 87, 125, 100, 99, 111, 71, 117, 103, 30, 2, 11, 0, 30, 14, 24, 4, 12, 4, 53, 18, 3, 21, 68, 88, 90, 87, 88, 48, 16, 28, 16, 8, 22, 22, 47, 50, 23, 27, 17, 27, 46, 42, 58, 12, 32, 59, 62, 52, 18, 34, 50, 53, 47, 36, 45, 53, 59, 47, 49, 55, 57, 26, 49, 60, 59, 63, 17, 53, 50, 37, 49, 38, 217, 139, 149, 137, 130, 143, 229, 195, 193, 207, 213, 197, 195, 248, 231, 196, 214, 222, 214, 221, 223, 205, 249, 211, 198, 193, 201, 242, 195, 196, 192, 218, 231, 205, 225, 236, 226, 235, 200, 232, 228, 234, 238, 232, 242, 238, 235, 235, 186, 166, 184, 181, 190, 214, 242, 254, 254, 230, 244, 244, 201, 212, 245, 249, 143, 133, 140, 136, 156, 170, 130, 153, 144, 154, 163, 148, 149, 147, 139, 136, 188, 146, 157, 149, 154, 175, 142, 152, 129, 150, 132, 209, 203, 215, 216, 213, 131, 165, 171, 165, 187, 171, 169, 146, 129, 162, 172, 164, 168, 163, 165, 183, 159, 181, 172, 171, 167, 156, 169, 174, 166, 188, 189, 151, 191, 178, 184, 177, 124, 74, 68, 92, 75, 15, 17, 13, 119, 80, 69, 83, 99, 81, 65, 75, 78, 111, 65, 73, 91, 125, 83, 82, 89, 90, 94, 86};
      // Each byte is XORed with its own position and with 170, so the key changes along the array:
      // at index 1 the mask is 1 ^ 170 = 171. The bytes are overwritten in place, so this pass
      // must run exactly once.
      for (int i = 0; i<EncodedBytes.Length; i++) EncodedBytes[i] = (byte)(EncodedBytes[i]^i^170);
    }
  }
}
