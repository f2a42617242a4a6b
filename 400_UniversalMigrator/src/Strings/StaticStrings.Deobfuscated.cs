/*
 * Holds a fixed set of 49 strings as one byte array and hands each out through its own numbered
 * getter. The static constructor allocates the cache and transforms the stored bytes in place, so
 * every getter reads the transformed bytes. Each getter names a fixed slot, start offset and byte
 * length. On first use, Load decodes that slice and stores the string in the slot, and later calls
 * return the cached instance. Other classes call the getters to supply the arguments they use for
 * parsing and listing records.
 */
namespace Strings;

using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
internal class StringTable
{
	/// <summary>
	/// Byte buffer shared by all getters. After the static constructor has run, it holds the bytes
	/// that Load reads as UTF-8. The slices named by the getters lie end to end from offset 0 to
	/// 948 with no gaps or overlaps; for example, slot 0 covers bytes 0 to 25 and slot 1 starts at
	/// 26.
	/// </summary>
	internal static byte[] encryptedData;
	/// <summary>
	/// One slot per getter, indexed 0 to 48. A null slot means that string has not been decoded
	/// yet.
	/// </summary>
	internal static string[] cache;

	/// <summary>
	/// Decodes length bytes starting at offset as UTF-8, stores the result in slot index and
	/// returns it. A slice that reaches past the end of the buffer would make GetString throw. If
	/// two threads reach an empty slot at once, each decodes and stores an equal string, so the
	/// later write only replaces an equal value.
	/// </summary>
	private static string Load(int index, int offset, int length)
	{
		var value = Encoding.UTF8.GetString(encryptedData, offset, length);
		// Storing the string before returning is what lets later calls take the ?? shortcut
		// instead of decoding again.
		cache[index] = value;
		return value;
	}

	/// <summary>
	/// All 49 getters follow this pattern: ?? returns the cached string when the slot is non-null
	/// and otherwise calls Load with this slot's fixed offset and length. Each offset equals the
	/// previous offset plus its length; for example, GetString1 starts at 0 + 26 = 26.
	/// </summary>
	public static string GetString0()
	{ return cache[0] ?? Load(0, 0, 26); }

	public static string GetString1()
	{ return cache[1] ?? Load(1, 26, 13); }

	public static string GetString2()
	{ return cache[2] ?? Load(2, 39, 10); }

	public static string GetString3()
	{ return cache[3] ?? Load(3, 49, 19); }

	public static string GetString4()
	{ return cache[4] ?? Load(4, 68, 14); }

	public static string GetString5()
	{ return cache[5] ?? Load(5, 82, 145); }

	public static string GetString6()
	{ return cache[6] ?? Load(6, 227, 31); }

	public static string GetString7()
	{ return cache[7] ?? Load(7, 258, 8); }

	public static string GetString8()
	{ return cache[8] ?? Load(8, 266, 3); }

	public static string GetString9()
	{ return cache[9] ?? Load(9, 269, 2); }

	public static string GetString10()
	{ return cache[10] ?? Load(10, 271, 17); }

	public static string GetString11()
	{ return cache[11] ?? Load(11, 288, 24); }

	public static string GetString12()
	{ return cache[12] ?? Load(12, 312, 14); }

	public static string GetString13()
	{ return cache[13] ?? Load(13, 326, 16); }

	public static string GetString14()
	{ return cache[14] ?? Load(14, 342, 62); }

	public static string GetString15()
	{ return cache[15] ?? Load(15, 404, 12); }

	public static string GetString16()
	{ return cache[16] ?? Load(16, 416, 7); }

	public static string GetString17()
	{ return cache[17] ?? Load(17, 423, 2); }

	public static string GetString18()
	{ return cache[18] ?? Load(18, 425, 11); }

	public static string GetString19()
	{ return cache[19] ?? Load(19, 436, 11); }

	public static string GetString20()
	{ return cache[20] ?? Load(20, 447, 83); }

	public static string GetString21()
	{ return cache[21] ?? Load(21, 530, 7); }

	public static string GetString22()
	{ return cache[22] ?? Load(22, 537, 14); }

	public static string GetString23()
	{ return cache[23] ?? Load(23, 551, 16); }

	public static string GetString24()
	{ return cache[24] ?? Load(24, 567, 3); }

	public static string GetString25()
	{ return cache[25] ?? Load(25, 570, 3); }

	public static string GetString26()
	{ return cache[26] ?? Load(26, 573, 3); }

	/// <summary>
	/// Length 0 makes Load return an empty string. Because that string is non-null, it is cached,
	/// and later calls return it without decoding. Sharing offset 576 with GetString28 has no
	/// effect, since no bytes are read here.
	/// </summary>
	public static string GetString27()
	{ return cache[27] ?? Load(27, 576, 0); }

	/// <summary>
	/// Starts at the same offset as GetString27 because the previous slice has zero length.
	/// </summary>
	public static string GetString28()
	{ return cache[28] ?? Load(28, 576, 3); }

	public static string GetString29()
	{ return cache[29] ?? Load(29, 579, 1); }

	public static string GetString30()
	{ return cache[30] ?? Load(30, 580, 2); }

	public static string GetString31()
	{ return cache[31] ?? Load(31, 582, 8); }

	public static string GetString32()
	{ return cache[32] ?? Load(32, 590, 8); }

	public static string GetString33()
	{ return cache[33] ?? Load(33, 598, 13); }

	public static string GetString34()
	{ return cache[34] ?? Load(34, 611, 122); }

	public static string GetString35()
	{ return cache[35] ?? Load(35, 733, 6); }

	public static string GetString36()
	{ return cache[36] ?? Load(36, 739, 11); }

	public static string GetString37()
	{ return cache[37] ?? Load(37, 750, 13); }

	public static string GetString38()
	{ return cache[38] ?? Load(38, 763, 18); }

	public static string GetString39()
	{ return cache[39] ?? Load(39, 781, 17); }

	public static string GetString40()
	{ return cache[40] ?? Load(40, 798, 42); }

	public static string GetString41()
	{ return cache[41] ?? Load(41, 840, 7); }

	public static string GetString42()
	{ return cache[42] ?? Load(42, 847, 20); }

	public static string GetString43()
	{ return cache[43] ?? Load(43, 867, 26); }

	public static string GetString44()
	{ return cache[44] ?? Load(44, 893, 26); }

	public static string GetString45()
	{ return cache[45] ?? Load(45, 919, 1); }

	public static string GetString46()
	{ return cache[46] ?? Load(46, 920, 3); }

	public static string GetString47()
	{ return cache[47] ?? Load(47, 923, 16); }

	/// <summary>
	/// The last slice ends at 939 + 9 = 948.
	/// </summary>
	public static string GetString48()
	{ return cache[48] ?? Load(48, 939, 9); }

	/// <summary>
	/// Runs once, before any static member is first used, so the cache and the transformed buffer
	/// are ready before the first getter call.
	/// </summary>
	static StringTable()
	{
		// Size 49 matches the getters GetString0 to GetString48. An index past the end would
		// throw.
		cache = new string[49];
		encryptedData = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 225, 247, 233, 247, 239, 243, 253, 204, 254, 218, 251, 237, 247, 233, 245, 233, 235, 215, 245, 226, 245, 229, 253, 229, 158, 130, 135, 135, 175, 140, 152, 132, 148, 138, 148, 152, 178, 158, 148, 128, 179, 159, 242, 138, 155, 147, 153, 158, 134, 211, 250, 248, 183, 217, 181, 150, 190, 162, 190, 160, 186, 182, 133, 137, 238, 201, 201, 128, 232, 148, 172, 170, 168, 175, 156, 188, 173, 188, 174, 180, 162, 167, 185, 190, 184, 247, 181, 166, 10, 106, 75, 93, 71, 89, 69, 89, 91, 103, 69, 82, 69, 85, 77, 85, 78, 82, 87, 87, 18, 53, 28, 29, 18, 19, 113, 31, 119, 84, 64, 92, 124, 98, 124, 112, 90, 118, 124, 104, 75, 103, 10, 103, 116, 104, 105, 37, 16, 18, 84, 118, 113, 116, 105, 109, 77, 82, 115, 101, 127, 97, 125, 97, 3, 14, 27, 54, 42, 14, 24, 12, 0, 2, 19, 4, 70, 38, 110, 18, 18, 30, 10, 28, 116, 118, 61, 83, 63, 18, 4, 5, 19, 5, 61, 49, 106, 118, 104, 67, 33, 61, 40, 40, 48, 99, 34, 56, 76, 103, 100, 101, 122, 26, 118, 24, 61, 43, 53, 43, 59, 39, 41, 24, 18, 119, 21, 6, 233, 161, 233, 202, 218, 198, 218, 196, 214, 218, 128, 218, 134, 139, 132, 228, 217, 207, 209, 207, 215, 203, 197, 233, 203, 195, 213, 248, 210, 151, 137, 149, 166, 171, 201, 234, 250, 230, 250, 228, 246, 250, 196, 228, 245, 228, 246, 236, 234, 239, 241, 246, 240, 191, 161, 189, 211, 240, 228, 248, 224, 254, 224, 236, 190, 146, 152, 140, 167, 171, 173, 142, 150, 138, 150, 136, 146, 158, 176, 156, 138, 158, 182, 152, 147, 154, 246, 174, 151, 159, 149, 146, 130, 215, 181, 150, 190, 162, 190, 160, 186, 182, 152, 180, 178, 166, 137, 133, 234, 231, 133, 166, 174, 178, 174, 176, 170, 166, 136, 164, 162, 182, 158, 176, 187, 178, 244, 179, 88, 68, 69, 9, 90, 77, 64, 108, 65, 87, 73, 87, 79, 83, 93, 113, 67, 75, 93, 51, 127, 92, 72, 84, 68, 90, 68, 72, 98, 78, 68, 80, 68, 106, 101, 108, 46, 50, 44, 68, 70, 78, 76, 94, 55, 67, 97, 113, 123, 114, 116, 106, 83, 83, 67, 47, 86, 118, 100, 112, 127, 123, 103, 31, 25, 14, 4, 12, 13, 27, 76, 36, 38, 79, 64, 44, 42, 56, 85, 33, 31, 15, 25, 16, 18, 12, 80, 93, 63, 63, 47, 67, 50, 18, 0, 20, 35, 39, 59, 105, 40, 61, 35, 32, 98, 15, 47, 46, 45, 50, 52, 26, 25, 52, 54, 45, 63, 60, 40, 46, 13, 23, 49, 37, 55, 53, 53, 38, 207, 139, 199, 219, 202, 202, 222, 141, 192, 218, 128, 232, 226, 135, 229, 246, 249, 177, 251, 214, 208, 203, 221, 222, 198, 254, 252, 238, 135, 243, 209, 193, 235, 226, 228, 250, 174, 178, 172, 161, 162, 206, 204, 222, 180, 195, 225, 241, 251, 242, 244, 234, 190, 162, 188, 208, 222, 162, 221, 221, 164, 196, 218, 193, 218, 219, 216, 201, 192, 197, 175, 129, 139, 134, 142, 149, 175, 131, 169, 132, 142, 143, 157, 139, 183, 155, 191, 136, 129, 135, 159, 156, 169, 185, 129, 152, 168, 174, 186, 195, 189, 170, 160, 168, 161, 183, 224, 203, 207, 138, 234, 134, 182, 178, 189, 183, 170, 150, 152, 241, 216, 218, 157, 255, 155, 182, 160, 161, 79, 89, 97, 109, 2, 37, 37, 96, 12, 120, 111, 84, 84, 7, 118, 64, 92, 102, 24, 88, 77, 31, 127, 72, 65, 71, 95, 92, 105, 121, 65, 88, 104, 110, 122, 3, 104, 125, 99, 96, 34, 9, 9, 77, 105, 104, 111, 112, 106, 68, 85, 120, 106, 107, 121, 111, 97, 76, 84, 112, 98, 118, 118, 116, 25, 14, 72, 36, 100, 0, 30, 9, 7, 17, 64, 3, 31, 71, 41, 75, 55, 26, 12, 13, 27, 13, 53, 57, 82, 50, 3, 18, 124, 58, 21, 1, 62, 46, 58, 10, 34, 38, 41, 35, 54, 10, 36, 97, 123, 103, 104, 101, 23, 58, 44, 45, 59, 45, 21, 57, 114, 110, 112, 125, 118, 20, 33, 38, 222, 196, 197, 246, 224, 218, 193, 207, 199, 209, 128, 156, 134, 227, 203, 198, 207, 214, 221, 215, 202, 251, 213, 207, 215, 208, 196, 222, 196, 206, 190, 230, 239, 231, 237, 234, 250, 175, 200, 226, 225, 246, 237, 228, 232, 243, 192, 236, 232, 254, 251, 237, 241, 237, 229, 189, 244, 225, 255, 252, 182, 225, 245, 231, 181, 172, 132, 134, 140, 142, 128, 231, 177, 134, 148, 149, 143, 137, 131, 161, 149, 152, 141, 148, 155, 145, 136, 185, 155, 129, 149, 146, 130, 152, 134, 140, 234, 246, 232, 132, 161, 161, 169, 180, 226, 143, 161, 180, 168, 163, 161, 183, 179, 181, 191, 249, 243, 255, 159, 181, 183, 176, 187, 241, 231, 154, 187, 187, 79, 82, 8, 101, 79, 90, 66, 73, 71, 81, 73, 79, 65, 7, 9, 5, 121, 83, 93, 90, 85, 31, 14, 16, 31, 126, 124, 124, 89, 89, 81, 76, 42, 71, 105, 124, 96, 107, 105, 127, 107, 109, 103, 64, 101, 115, 109, 115, 115, 111, 97, 52 };

		// The XOR transform is its own inverse, so it must run exactly once and before any Load.
		// The static constructor's run-once rule provides both conditions.
		for (int i = 0; i < encryptedData.Length; i++)
		{
			// Each byte is XORed with its position and with 170. The cast to byte keeps only the
			// low 8 bits, so position 256 uses the same mask as position 0, and position 300 uses
			// 44 ^ 170 = 134.
			encryptedData[i] = (byte)(encryptedData[i] ^ i ^ 170);
		}
	}
}
