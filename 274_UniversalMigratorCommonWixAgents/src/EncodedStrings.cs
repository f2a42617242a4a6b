/*
 * Holds sixteen UTF-8 strings packed into one byte array, which is unmasked in place once, when
 * the type is first used, and decoded one string at a time on demand. The static constructor
 * restores Data and allocates Cache. Each StringN accessor then returns Cache[N], or calls Decode
 * with that string's offset and length, and Decode stores the result so later calls skip decoding.
 * The spans lie end to end: each offset is the previous offset plus its length, running from 0 up
 * to byte 355.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Common.Wix.Agents;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class EncodedStrings
{

	/// <summary>
	/// Holds the masked bytes until the static constructor overwrites them in place with the
	/// unmasked ones. Decode reads slices from it.
	/// </summary>
	internal static byte[] Data;

	/// <summary>
	/// Has one slot per accessor, and a null slot means that string has not been decoded yet.
	/// </summary>
	internal static string[] Cache;

	/// <summary>
	/// Reads length bytes starting at offset as UTF-8 and stores the string at index. Two first
	/// calls racing on one index both decode the same bytes, so they store equal strings.
	/// </summary>
	private static string Decode(int index, int offset, int length)
	{
		string value = Encoding.UTF8.GetString(Data, offset, length);
		Cache[index] = value;
		return value;
	}

	public static string String0()
	{
		// On the first call Cache[0] is null, so bytes 0 to 27 are decoded. Later calls return the
		// cached string.
		return EncodedStrings.Cache[0] ?? EncodedStrings.Decode(0, 0, 28);
	}

	public static string String1()
	{
		return EncodedStrings.Cache[1] ?? EncodedStrings.Decode(1, 28, 33);
	}

	public static string String2()
	{
		return EncodedStrings.Cache[2] ?? EncodedStrings.Decode(2, 61, 31);
	}

	public static string String3()
	{
		return EncodedStrings.Cache[3] ?? EncodedStrings.Decode(3, 92, 22);
	}

	public static string String4()
	{
		return EncodedStrings.Cache[4] ?? EncodedStrings.Decode(4, 114, 52);
	}

	public static string String5()
	{
		return EncodedStrings.Cache[5] ?? EncodedStrings.Decode(5, 166, 26);
	}

	public static string String6()
	{
		return EncodedStrings.Cache[6] ?? EncodedStrings.Decode(6, 192, 13);
	}

	public static string String7()
	{
		return EncodedStrings.Cache[7] ?? EncodedStrings.Decode(7, 205, 24);
	}

	public static string String8()
	{
		return EncodedStrings.Cache[8] ?? EncodedStrings.Decode(8, 229, 3);
	}

	public static string String9()
	{
		return EncodedStrings.Cache[9] ?? EncodedStrings.Decode(9, 232, 2);
	}

	public static string String10()
	{
		return EncodedStrings.Cache[10] ?? EncodedStrings.Decode(10, 234, 6);
	}

	public static string String11()
	{
		return EncodedStrings.Cache[11] ?? EncodedStrings.Decode(11, 240, 18);
	}

	public static string String12()
	{
		return EncodedStrings.Cache[12] ?? EncodedStrings.Decode(12, 258, 36);
	}

	public static string String13()
	{
		return EncodedStrings.Cache[13] ?? EncodedStrings.Decode(13, 294, 36);
	}

	public static string String14()
	{
		return EncodedStrings.Cache[14] ?? EncodedStrings.Decode(14, 330, 20);
	}

	public static string String15()
	{
		return EncodedStrings.Cache[15] ?? EncodedStrings.Decode(15, 350, 5);
	}

	static EncodedStrings()
	{
		byte[] array = new byte[] { 209, 208, 136, 209, 142, 146, 140, 214, 146, 222, 140, 129, 239, 212, 229, 193, 215, 210, 214, 153, 131, 159, 199, 140, 207, 147, 205, 204, 205, 204, 148, 224, 249, 238, 250, 169, 179, 175, 247, 189, 255, 175, 160, 192, 246, 238, 199, 233, 243, 254, 246, 237, 190, 162, 188, 230, 163, 238, 176, 236, 235, 236, 239, 181, 163, 143, 200, 212, 206, 148, 220, 144, 206, 195, 161, 145, 143, 164, 136, 140, 159, 149, 140, 217, 195, 223, 135, 204, 143, 211, 141, 140, 141, 140, 212, 141, 234, 246, 232, 178, 254, 178, 224, 237, 187, 227, 253, 225, 189, 246, 185, 229, 167, 166, 163, 162, 254, 227, 226, 181, 141, 140, 132, 163, 183, 185, 167, 165, 75, 89, 77, 71, 90, 102, 72, 72, 76, 87, 73, 71, 79, 66, 86, 21, 26, 6, 24, 66, 14, 66, 16, 29, 99, 70, 85, 67, 79, 23, 9, 21, 113, 58, 117, 41, 115, 114, 61, 60, 45, 49, 48, 46, 52, 55, 54, 51, 58, 42, 46, 35, 47, 47, 38, 45, 37, 51, 61, 33, 32, 45, 36, 37, 88, 93, 70, 88, 95, 65, 94, 93, 76, 82, 86, 80, 86, 38, 17, 17, 18, 30, 22, 13, 23, 28, 29, 9, 27, 28, 30, 32, 3, 18, 1, 16, 25, 63, 41, 61, 43, 111, 55, 109, 110, 99, 11, 36, 63, 103, 121, 101, 15, 53, 49, 47, 59, 45, 47, 60, 62, 115, 29, 56, 49, 37, 53, 33, 197, 217, 158, 207, 151, 203, 159, 157, 193, 146, 141, 146, 148, 149, 149, 136, 142, 137, 220, 219, 147, 222, 137, 222, 134, 158, 129, 211, 212, 131, 128, 131, 189, 178, 234, 187, 186, 190, 185, 181, 227, 182, 181, 185, 226, 191, 169, 189, 162, 174, 175, 180, 170, 173, 254, 255, 191, 170, 164, 163, 165, 186, 245, 167, 220, 138, 220, 222, 222, 223, 212, 221, 209, 130, 161, 145, 143, 164, 136, 140, 159, 149, 140, 176, 144, 153, 147, 175, 151, 128, 133, 157, 130, 132, 135, 129, 171, 191, 173 };
		EncodedStrings.Data = array;
		int i = 0;
		// Runs exactly once, because static constructors run once per type, and that matters since
		// a second XOR pass would restore the masked bytes.
		while (i < EncodedStrings.Data.Length)
		{
			// XORs each byte with its own index and 170, keeping the low 8 bits. For example, at
			// index 300 the key is 300 ^ 170 = 390, which truncates to 134.
			EncodedStrings.Data[i] = (byte)(EncodedStrings.Data[i] ^ i ^ 170);
			i++;
		}
		// All sixteen slots start null, so each accessor decodes on its first call only.
		EncodedStrings.Cache = new string[16];
	}
}
