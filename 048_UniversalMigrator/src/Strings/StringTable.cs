/*
 * Holds a table of byte-encoded UTF-8 text and hands out strings from it by index, decoding each
 * one only on its first request. The static constructor allocates the cache and transforms the
 * whole byte array in place before any getter can run, so every later read sees the transformed
 * bytes. Each numbered getter checks its cache slot. On a miss it calls the private decoder with a
 * fixed offset and length, and the decoder stores the result so later calls return the same
 * instance. The getters' segments follow one another without gaps: each offset equals the previous
 * offset plus the previous length.
 */
#nullable enable
#pragma warning disable
namespace Strings;

internal class StringTable
{
	/// <summary>
	/// Rewritten in place by the static constructor, so GetString always slices the transformed
	/// bytes, not the values written in the initializer.
	/// </summary>
	internal static byte[] EncodedBytes;
	/// <summary>
	/// One slot per getter, indexed 0 to 27. A null slot means that string has not been decoded
	/// yet.
	/// </summary>
	internal static string[] CachedStrings;

	/// <summary>
	/// Decodes Length bytes starting at Offset as UTF-8 and stores the result in slot Index, so the
	/// caller's ?? check finds it next time. The three arguments must match one getter's segment,
	/// and a slice past the array end makes Encoding.GetString throw.
	/// </summary>
	private static string GetString(int Index, int Offset, int Length)
	{
		var Value = System.Text.Encoding.UTF8.GetString(EncodedBytes, Offset, Length);
		CachedStrings[Index] = Value;
		return Value;
	}

	public static string GetCachedString0() => CachedStrings[0] ?? GetString(0, 0, 26);
	/// <summary>
	/// Worked example of the shared pattern: this getter reads 13 bytes from offset 26, covering
	/// positions 26 to 38, and the next getter starts at 39 = 26 + 13.
	/// </summary>
	public static string GetCachedString1() => CachedStrings[1] ?? GetString(1, 26, 13);
	public static string GetCachedString2() => CachedStrings[2] ?? GetString(2, 39, 28);
	public static string GetCachedString3() => CachedStrings[3] ?? GetString(3, 67, 30);
	public static string GetCachedString4() => CachedStrings[4] ?? GetString(4, 97, 26);
	public static string GetCachedString5() => CachedStrings[5] ?? GetString(5, 123, 31);
	public static string GetCachedString6() => CachedStrings[6] ?? GetString(6, 154, 18);
	public static string GetCachedString7() => CachedStrings[7] ?? GetString(7, 172, 18);
	public static string GetCachedString8() => CachedStrings[8] ?? GetString(8, 190, 22);
	public static string GetCachedString9() => CachedStrings[9] ?? GetString(9, 212, 3);
	public static string GetCachedString10() => CachedStrings[10] ?? GetString(10, 215, 2);
	public static string GetCachedString11() => CachedStrings[11] ?? GetString(11, 217, 29);
	public static string GetCachedString12() => CachedStrings[12] ?? GetString(12, 246, 32);
	public static string GetCachedString13() => CachedStrings[13] ?? GetString(13, 278, 26);
	public static string GetCachedString14() => CachedStrings[14] ?? GetString(14, 304, 24);
	public static string GetCachedString15() => CachedStrings[15] ?? GetString(15, 328, 29);
	public static string GetCachedString16() => CachedStrings[16] ?? GetString(16, 357, 26);
	public static string GetCachedString17() => CachedStrings[17] ?? GetString(17, 383, 51);
	public static string GetCachedString18() => CachedStrings[18] ?? GetString(18, 434, 25);
	public static string GetCachedString19() => CachedStrings[19] ?? GetString(19, 459, 39);
	public static string GetCachedString20() => CachedStrings[20] ?? GetString(20, 498, 38);
	public static string GetCachedString21() => CachedStrings[21] ?? GetString(21, 536, 0);
	public static string GetCachedString22() => CachedStrings[22] ?? GetString(22, 536, 9);
	public static string GetCachedString23() => CachedStrings[23] ?? GetString(23, 545, 3);
	public static string GetCachedString24() => CachedStrings[24] ?? GetString(24, 548, 3);
	public static string GetCachedString25() => CachedStrings[25] ?? GetString(25, 551, 4);
	public static string GetCachedString26() => CachedStrings[26] ?? GetString(26, 555, 1);
	public static string GetCachedString27() => CachedStrings[27] ?? GetString(27, 556, 9);

	/// <summary>
	/// Runs once before the first access to any member, so the loop below has finished before a
	/// getter can read EncodedBytes.
	/// </summary>
	static StringTable()
	{
		// Sized 28 to match getters 0 through 27. Adding a getter means raising this size.
		CachedStrings = new string[28];
		EncodedBytes = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242, 143, 133, 156, 168, 141, 140, 137, 158, 145, 183, 143, 138, 131, 137, 165, 144, 142, 147, 157, 151, 138, 150, 159, 156, 134, 154, 159, 159, 183, 144, 145, 155, 190, 137, 186, 166, 185, 188, 169, 191, 131, 182, 180, 169, 163, 169, 176, 172, 185, 186, 172, 176, 177, 177, 157, 186, 183, 189, 164, 130, 179, 165, 162, 188, 73, 78, 124, 70, 69, 74, 66, 108, 87, 87, 72, 68, 72, 83, 77, 70, 91, 79, 81, 86, 80, 126, 91, 88, 92, 71, 113, 65, 95, 116, 88, 92, 111, 101, 124, 64, 96, 105, 99, 76, 101, 102, 110, 117, 69, 104, 105, 104, 111, 117, 113, 122, 127, 107, 117, 114, 124, 82, 119, 116, 120, 99, 89, 124, 13, 25, 9, 29, 7, 0, 2, 40, 12, 4, 9, 15, 3, 40, 20, 17, 19, 20, 22, 10, 94, 4, 92, 81, 82, 50, 5, 5, 30, 24, 6, 28, 48, 42, 60, 32, 33, 33, 19, 12, 33, 32, 37, 50, 53, 19, 43, 46, 63, 53, 43, 121, 99, 127, 112, 125, 19, 38, 36, 57, 57, 37, 61, 47, 203, 223, 193, 198, 192, 240, 255, 200, 208, 213, 201, 194, 195, 243, 203, 206, 223, 213, 203, 153, 131, 159, 144, 157, 243, 198, 196, 217, 217, 197, 221, 207, 235, 255, 225, 230, 224, 208, 206, 255, 237, 244, 243, 228, 244, 167, 185, 165, 182, 187, 217, 236, 234, 247, 243, 239, 251, 233, 241, 229, 255, 248, 250, 202, 185, 131, 137, 155, 138, 207, 209, 205, 206, 195, 161, 148, 146, 143, 139, 151, 147, 129, 153, 141, 151, 144, 146, 162, 179, 131, 153, 178, 154, 158, 145, 155, 190, 184, 232, 244, 238, 227, 236, 132, 172, 160, 172, 180, 162, 162, 155, 134, 181, 182, 181, 172, 176, 182, 191, 188, 166, 186, 191, 191, 246, 234, 244, 249, 10, 98, 70, 74, 66, 90, 72, 72, 125, 96, 79, 76, 75, 82, 74, 76, 89, 90, 76, 80, 81, 81, 108, 92, 64, 71, 89, 82, 95, 71, 85, 65, 99, 101, 111, 76, 99, 110, 101, 97, 67, 103, 100, 115, 99, 116, 119, 37, 39, 59, 52, 57, 87, 113, 127, 113, 103, 119, 117, 78, 82, 120, 119, 96, 7, 14, 6, 29, 40, 6, 0, 8, 66, 94, 64, 77, 70, 46, 10, 6, 22, 14, 28, 28, 33, 59, 19, 30, 7, 30, 21, 31, 2, 49, 29, 25, 47, 29, 45, 59, 61, 38, 35, 35, 29, 15, 33, 53, 35, 52, 48, 101, 103, 123, 116, 121, 23, 49, 63, 49, 39, 55, 53, 14, 18, 56, 55, 32, 199, 206, 198, 221, 237, 192, 194, 217, 199, 205, 212, 254, 229, 198, 199, 205, 223, 235, 217, 205, 214, 159, 129, 157, 243, 223, 220, 145, 240, 222, 216, 208, 249, 219, 204, 207, 212, 198, 220, 201, 205, 192, 211, 175, 210, 194, 201, 213, 214, 218, 204, 220, 205 };
		for (int Index = 0; Index < EncodedBytes.Length; Index++)
		{
			// Each byte is XORed with its own position and with 170, then cast back to byte.
			// Positions above 255 contribute only their low 8 bits, so position 300 acts as 44.
			// Running the same XOR a second time would restore the initializer's values, so this
			// loop must run exactly once.
			EncodedBytes[Index] = (byte)(EncodedBytes[Index] ^ Index ^ 170);
		}
	}
}
#pragma warning restore
