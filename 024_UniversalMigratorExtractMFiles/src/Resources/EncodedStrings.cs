/*
 * Turns one embedded byte table into 86 strings, each built on first request and reused after
 * that. The type initializer rewrites every byte of data in place once, before any method here can
 * run, so the table has already been transformed by the time it is read. Each StringN accessor
 * checks its own cache slot. When that slot is null, it calls Decode with a fixed offset and byte
 * length, and Decode converts that UTF-8 range and stores the result in the slot. The ranges sit
 * end to end in slot order, from byte 0 up to byte 1526, so each slot begins where the previous
 * slot ends.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Extract.MFiles.Resources
{
	/// <summary>
	/// No instance members are declared, so the StructLayout settings have no fields to arrange
	/// here; all state lives in the two static arrays below.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class EncodedStrings
	{
		/// <summary>
		/// Holds 1526 bytes that are read only after the static constructor has transformed them.
		/// Every offset and length pair in the accessors points into this array, so inserting or
		/// removing bytes shifts every later string. Because the transform depends on each byte's
		/// position, bytes added here must be prepared for the index they will occupy.
		/// </summary>
		internal static byte[] data = new byte[]
		{
			209, 208, 136, 209, 142, 146, 140, 214, 146, 222,
			140, 129, 223, 135, 153, 133, 193, 138, 197, 153,
			195, 194, 141, 140, 157, 129, 128, 158, 132, 135,
			134, 131, 170, 186, 190, 179, 191, 191, 182, 189,
			181, 163, 173, 177, 176, 189, 180, 181, 168, 173,
			182, 168, 175, 177, 174, 173, 188, 162, 166, 160,
			166, 208, 241, 225, 169, 158, 155, 157, 129, 130,
			184, 148, 146, 134, 178, 132, 149, 146, 136, 145,
			218, 128, 216, 213, 222, 190, 159, 137, 135, 146,
			156, 165, 143, 135, 145, 213, 247, 235, 228, 233,
			141, 186, 191, 185, 173, 174, 148, 184, 182, 162,
			228, 248, 250, 142, 171, 188, 172, 158, 187, 184,
			188, 167, 157, 184, 177, 165, 181, 161, 67, 68,
			70, 108, 64, 72, 69, 67, 71, 108, 80, 85,
			79, 72, 74, 86, 123, 78, 76, 81, 81, 77,
			85, 71, 83, 71, 89, 94, 88, 104, 118, 90,
			126, 72, 100, 96, 109, 100, 105, 127, 34, 62,
			32, 45, 38, 70, 113, 113, 114, 116, 106, 112,
			100, 126, 104, 116, 125, 125, 79, 68, 100, 123,
			93, 123, 28, 4, 3, 12, 28, 48, 47, 12,
			1, 11, 5, 49, 7, 19, 12, 69, 71, 91,
			84, 89, 63, 10, 8, 21, 29, 1, 25, 11,
			23, 3, 29, 26, 36, 20, 29, 58, 43, 61,
			63, 109, 127, 99, 108, 97, 7, 50, 48, 45,
			53, 41, 49, 35, 63, 43, 53, 50, 60, 12,
			3, 57, 55, 37, 48, 117, 151, 139, 132, 137,
			239, 218, 216, 197, 205, 209, 201, 219, 199, 211,
			205, 202, 212, 228, 235, 218, 209, 207, 217, 157,
			143, 147, 156, 145, 247, 194, 192, 221, 229, 249,
			225, 243, 239, 251, 229, 226, 236, 220, 193, 241,
			239, 196, 232, 236, 255, 245, 236, 234, 190, 162,
			188, 177, 178, 218, 254, 242, 250, 226, 240, 240,
			181, 190, 155, 140, 156, 207, 209, 205, 206, 195,
			169, 143, 133, 139, 145, 129, 159, 164, 173, 138,
			155, 141, 191, 156, 134, 150, 151, 158, 132, 142,
			212, 200, 234, 231, 232, 128, 160, 172, 160, 184,
			166, 166, 159, 130, 179, 180, 176, 170, 183, 148,
			186, 179, 187, 188, 168, 153, 183, 181, 185, 191,
			191, 163, 189, 186, 68, 11, 21, 9, 2, 15,
			101, 67, 65, 79, 85, 69, 67, 120, 103, 80,
			73, 79, 87, 84, 113, 93, 86, 88, 81, 71,
			121, 95, 69, 67, 85, 91, 105, 110, 40, 52,
			46, 35, 44, 68, 108, 96, 108, 116, 98, 98,
			91, 70, 111, 104, 108, 118, 115, 80, 126, 119,
			119, 112, 100, 82, 99, 100, 96, 122, 7, 45,
			1, 12, 2, 11, 40, 8, 4, 10, 14, 8,
			18, 14, 11, 11, 90, 70, 88, 85, 94, 54,
			18, 30, 30, 6, 20, 20, 41, 52, 1, 6,
			62, 36, 37, 6, 44, 37, 41, 46, 54, 0,
			53, 50, 50, 40, 41, 3, 51, 62, 52, 61,
			8, 62, 48, 40, 55, 115, 109, 113, 122, 119,
			29, 59, 201, 199, 221, 205, 203, 240, 239, 194,
			204, 215, 193, 194, 210, 135, 153, 133, 150, 155,
			241, 215, 221, 211, 201, 217, 215, 236, 243, 222,
			216, 195, 213, 214, 254, 219, 231, 250, 250, 238,
			224, 204, 230, 231, 242, 228, 245, 244, 164, 184,
			186, 183, 184, 208, 240, 252, 240, 232, 246, 246,
			207, 210, 249, 249, 224, 244, 137, 159, 184, 129,
			129, 129, 137, 163, 151, 142, 130, 132, 148, 199,
			217, 197, 214, 219, 177, 151, 157, 147, 137, 153,
			151, 172, 179, 158, 152, 131, 149, 150, 190, 142,
			165, 168, 167, 163, 141, 169, 166, 177, 165, 178,
			181, 231, 249, 229, 246, 251, 145, 183, 189, 179,
			169, 185, 183, 140, 147, 190, 184, 163, 181, 182,
			94, 104, 93, 90, 90, 64, 65, 107, 75, 70,
			76, 69, 98, 66, 66, 76, 84, 82, 76, 80,
			81, 81, 28, 0, 18, 31, 16, 120, 88, 84,
			88, 64, 110, 110, 87, 74, 97, 97, 120, 108,
			97, 119, 67, 116, 117, 115, 107, 104, 92, 114,
			125, 117, 122, 73, 125, 113, 103, 118, 48, 44,
			54, 59, 52, 92, 4, 8, 4, 28, 10, 10,
			51, 61, 16, 2, 3, 21, 15, 4, 1, 36,
			8, 30, 25, 89, 67, 95, 80, 93, 59, 29,
			19, 29, 3, 19, 17, 42, 7, 42, 60, 61,
			43, 61, 108, 112, 98, 111, 96, 8, 40, 36,
			40, 48, 62, 62, 7, 20, 63, 43, 40, 56,
			32, 16, 37, 34, 34, 56, 57, 19, 195, 206,
			196, 205, 234, 202, 202, 196, 204, 202, 212, 200,
			201, 201, 132, 152, 154, 151, 152, 240, 208, 220,
			208, 200, 214, 214, 239, 252, 215, 195, 192, 208,
			248, 200, 253, 250, 250, 224, 225, 203, 235, 230,
			236, 229, 208, 230, 232, 240, 255, 187, 165, 185,
			178, 191, 213, 243, 241, 255, 229, 245, 243, 200,
			208, 250, 137, 158, 133, 140, 128, 155, 175, 140,
			150, 134, 135, 142, 148, 158, 196, 216, 218, 215,
			216, 176, 144, 156, 144, 136, 150, 150, 175, 181,
			153, 148, 129, 152, 175, 165, 188, 143, 167, 163,
			169, 237, 255, 227, 236, 225, 143, 169, 167, 169,
			175, 191, 189, 134, 154, 176, 191, 168, 191, 182,
			190, 165, 144, 190, 184, 176, 105, 94, 91, 93,
			65, 66, 106, 68, 71, 79, 68, 101, 67, 65,
			77, 75, 83, 79, 81, 86, 80, 31, 1, 29,
			30, 19, 121, 95, 85, 91, 65, 81, 111, 84,
			76, 102, 109, 122, 97, 104, 108, 119, 70, 104,
			106, 98, 71, 112, 105, 111, 119, 116, 88, 118,
			121, 113, 118, 69, 113, 125, 99, 114, 52, 40,
			74, 71, 72, 32, 0, 12, 0, 24, 6, 6,
			63, 37, 9, 4, 17, 8, 31, 21, 12, 63,
			23, 19, 25, 43, 23, 1, 3, 24, 25, 25,
			84, 72, 106, 103, 104, 0, 32, 44, 32, 56,
			38, 38, 31, 5, 41, 36, 49, 40, 63, 53,
			44, 31, 55, 51, 57, 11, 55, 33, 35, 56,
			57, 57, 23, 32, 217, 223, 199, 196, 232, 198,
			201, 193, 198, 231, 197, 199, 207, 201, 205, 209,
			211, 212, 214, 153, 131, 159, 144, 157, 251, 221,
			211, 221, 195, 211, 209, 234, 206, 228, 235, 252,
			227, 234, 226, 249, 196, 234, 236, 228, 208, 226,
			246, 246, 243, 244, 246, 218, 235, 236, 232, 242,
			255, 213, 249, 244, 250, 243, 194, 244, 134, 158,
			141, 201, 211, 207, 192, 205, 171, 141, 131, 141,
			147, 131, 129, 186, 190, 148, 155, 140, 147, 154,
			146, 137, 177, 156, 158, 133, 147, 153, 128, 170,
			137, 170, 171, 161, 171, 159, 173, 185, 170, 227,
			253, 225, 137, 165, 174, 160, 185, 175, 136, 171,
			177, 175, 185, 175, 166, 170, 148, 180, 176, 190,
			186, 188, 94, 66, 71, 71, 97, 77, 70, 72,
			65, 87, 100, 68, 64, 78, 74, 76, 78, 82,
			87, 87, 125, 83, 93, 78, 65, 102, 67, 84,
			68, 113, 93, 89, 111, 79, 71, 74, 93, 33,
			92, 127, 99, 96, 116, 104, 101, 98, 36, 68,
			104, 126, 121, 90, 114, 118, 121, 115, 102, 80,
			124, 120, 115, 121, 96, 53, 41, 4, 6, 29,
			15, 12, 24, 46, 3, 16, 5, 65, 69, 35,
			5, 17, 31, 91, 55, 9, 27, 17, 25, 25,
			61, 3, 21, 31, 86, 51, 21, 1, 47, 4,
			56, 44, 32, 42, 40, 109, 6, 34, 52, 36,
			2, 38, 48, 32, 122, 24, 52, 54, 45, 58,
			56, 30, 62, 60, 35, 52, 118, 19, 53, 33,
			207, 232, 196, 198, 221, 202, 200, 141, 230, 194,
			212, 196, 226, 194, 215, 198, 200, 210, 200, 205,
			215, 208, 210, 252, 214, 215, 194, 212, 197, 196,
			148, 249, 227, 229, 237, 169, 191, 206, 232, 233,
			240, 230, 243, 242, 166, 203, 237, 235, 255, 187,
			170, 218, 247, 235, 229, 206, 230, 242, 228, 244,
			198, 229, 251, 227, 131, 133, 139, 140, 180, 134,
			156, 189, 141, 144, 148, 128, 138, 199, 167, 138,
			158, 158, 187, 156, 146, 147, 220, 173, 154, 156,
			158, 148, 166, 159, 155, 155, 175, 235, 134, 188,
			163, 173, 169, 191, 132, 162, 163, 178, 175, 170,
			173, 169, 191, 157, 185, 161, 155, 178, 189, 180,
			190, 243, 225, 148, 187, 182, 189, 185, 10, 106,
			76, 77, 92, 74, 95, 94, 103, 78, 65, 72,
			74, 98, 73, 68, 83, 87, 24, 11, 123, 82,
			93, 84, 94, 19, 113, 85, 82, 69, 81, 70,
			121, 43, 58, 90, 107, 108, 99, 99, 102, 98,
			114, 120, 38, 66, 105, 100, 115, 119, 56, 88,
			122, 123, 110, 120, 97, 96, 85, 124, 119, 126,
			120, 53, 43, 15, 12, 27, 11, 28, 31, 77,
			74, 48, 5, 2, 9, 9, 0, 4, 8, 2,
			81, 72, 76, 60, 25, 17, 30, 60, 4, 25,
			19, 5, 57, 20, 62, 63, 45, 59, 13, 46,
			63, 40, 1, 44, 46, 53, 39, 36, 48, 6,
			53, 54, 40, 56, 48, 38
		};

		/// <summary>
		/// Holds one slot per accessor, indexed 0 to 85. A slot stays null until its accessor first
		/// runs, and after that it keeps the decoded string for later calls. The size must be at
		/// least the highest slot number plus one; otherwise the last accessors throw
		/// IndexOutOfRangeException when they read or store.
		/// </summary>
		internal static string[] cache = new string[86];

		/// <summary>
		/// Runs once as the type initializer, after the field initializers have filled data and
		/// created cache, and before any static method of this class executes. This means Decode
		/// only ever reads bytes that have already been transformed.
		/// </summary>
		static EncodedStrings()
		{
			// Walks the whole array, so the value combined with each byte depends on its position
			// as well as on the constant.
			for (int index = 0; index < EncodedStrings.data.Length; index++)
			{
				// Combines each byte with its index and 170 by XOR, and the cast to byte keeps
				// only the low eight bits of the int result, so only the low byte of the index
				// counts. For example, at index 300 the low byte is 44, and 44 XOR 170 gives 134,
				// which is the value combined with the stored byte there. Running the same step a
				// second time would restore the stored values, so it must run exactly once.
				EncodedStrings.data[index] = (byte)(EncodedStrings.data[index] ^ index ^ 170);
			}
		}

		/// <summary>
		/// Converts length bytes starting at offset as UTF-8 and writes the result into cache[slot]
		/// before returning it, so later calls through the same accessor skip the conversion.
		/// Length counts bytes, not characters, so multi-byte sequences give a string shorter than
		/// length. Encoding.UTF8 replaces invalid sequences with U+FFFD instead of throwing, and a
		/// range that runs past the array end throws ArgumentOutOfRangeException.
		/// </summary>
		private static string Decode(int slot, int offset, int length)
		{
			string text = Encoding.UTF8.GetString(EncodedStrings.data, offset, length);
			// The store comes after the conversion. If two threads call the same accessor for the
			// first time, both may convert and both may store; each stores an equal string, and
			// the later write replaces the earlier reference.
			EncodedStrings.cache[slot] = text;
			return text;
		}

		/// <summary>
		/// Covers bytes 0 through 21 (offset 0, length 22). The ?? operator returns the cached
		/// string when there is one and otherwise falls through to Decode, which fills slot 0.
		/// </summary>
		public static string String0()
		{
			return EncodedStrings.cache[0] ?? EncodedStrings.Decode(0, 0, 22);
		}

		/// <summary>
		/// Starts at 22, which is String0's offset 0 plus its length 22, and covers 26 bytes, up to
		/// byte 47.
		/// </summary>
		public static string String1()
		{
			return EncodedStrings.cache[1] ?? EncodedStrings.Decode(1, 22, 26);
		}

		public static string String2()
		{
			return EncodedStrings.cache[2] ?? EncodedStrings.Decode(2, 48, 13);
		}

		/// <summary>
		/// Has length 0 at offset 61, so Decode returns an empty string. That result is not null,
		/// so slot 3 counts as filled after the first call and later calls return it directly.
		/// String4 then starts at the same offset 61.
		/// </summary>
		public static string String3()
		{
			return EncodedStrings.cache[3] ?? EncodedStrings.Decode(3, 61, 0);
		}

		public static string String4()
		{
			return EncodedStrings.cache[4] ?? EncodedStrings.Decode(4, 61, 19);
		}

		public static string String5()
		{
			return EncodedStrings.cache[5] ?? EncodedStrings.Decode(5, 80, 3);
		}

		public static string String6()
		{
			return EncodedStrings.cache[6] ?? EncodedStrings.Decode(6, 83, 2);
		}

		public static string String7()
		{
			return EncodedStrings.cache[7] ?? EncodedStrings.Decode(7, 85, 13);
		}

		public static string String8()
		{
			return EncodedStrings.cache[8] ?? EncodedStrings.Decode(8, 98, 15);
		}

		public static string String9()
		{
			return EncodedStrings.cache[9] ?? EncodedStrings.Decode(9, 113, 9);
		}

		public static string String10()
		{
			return EncodedStrings.cache[10] ?? EncodedStrings.Decode(10, 122, 22);
		}

		public static string String11()
		{
			return EncodedStrings.cache[11] ?? EncodedStrings.Decode(11, 144, 27);
		}

		public static string String12()
		{
			return EncodedStrings.cache[12] ?? EncodedStrings.Decode(12, 171, 39);
		}

		public static string String13()
		{
			return EncodedStrings.cache[13] ?? EncodedStrings.Decode(13, 210, 24);
		}

		public static string String14()
		{
			return EncodedStrings.cache[14] ?? EncodedStrings.Decode(14, 234, 24);
		}

		public static string String15()
		{
			return EncodedStrings.cache[15] ?? EncodedStrings.Decode(15, 258, 24);
		}

		public static string String16()
		{
			return EncodedStrings.cache[16] ?? EncodedStrings.Decode(16, 282, 29);
		}

		public static string String17()
		{
			return EncodedStrings.cache[17] ?? EncodedStrings.Decode(17, 311, 17);
		}

		public static string String18()
		{
			return EncodedStrings.cache[18] ?? EncodedStrings.Decode(18, 328, 25);
		}

		public static string String19()
		{
			return EncodedStrings.cache[19] ?? EncodedStrings.Decode(19, 353, 35);
		}

		public static string String20()
		{
			return EncodedStrings.cache[20] ?? EncodedStrings.Decode(20, 388, 33);
		}

		public static string String21()
		{
			return EncodedStrings.cache[21] ?? EncodedStrings.Decode(21, 421, 46);
		}

		/// <summary>
		/// Begins at 467, which is 421 plus String21's length of 46. A changed length in any
		/// accessor must be carried into every later offset, or the strings after it will read the
		/// wrong bytes.
		/// </summary>
		public static string String22()
		{
			return EncodedStrings.cache[22] ?? EncodedStrings.Decode(22, 467, 41);
		}

		public static string String23()
		{
			return EncodedStrings.cache[23] ?? EncodedStrings.Decode(23, 508, 20);
		}

		public static string String24()
		{
			return EncodedStrings.cache[24] ?? EncodedStrings.Decode(24, 528, 33);
		}

		public static string String25()
		{
			return EncodedStrings.cache[25] ?? EncodedStrings.Decode(25, 561, 31);
		}

		public static string String26()
		{
			return EncodedStrings.cache[26] ?? EncodedStrings.Decode(26, 592, 32);
		}

		public static string String27()
		{
			return EncodedStrings.cache[27] ?? EncodedStrings.Decode(27, 624, 41);
		}

		public static string String28()
		{
			return EncodedStrings.cache[28] ?? EncodedStrings.Decode(28, 665, 36);
		}

		public static string String29()
		{
			return EncodedStrings.cache[29] ?? EncodedStrings.Decode(29, 701, 25);
		}

		public static string String30()
		{
			return EncodedStrings.cache[30] ?? EncodedStrings.Decode(30, 726, 19);
		}

		public static string String31()
		{
			return EncodedStrings.cache[31] ?? EncodedStrings.Decode(31, 745, 40);
		}

		public static string String32()
		{
			return EncodedStrings.cache[32] ?? EncodedStrings.Decode(32, 785, 35);
		}

		public static string String33()
		{
			return EncodedStrings.cache[33] ?? EncodedStrings.Decode(33, 820, 29);
		}

		public static string String34()
		{
			return EncodedStrings.cache[34] ?? EncodedStrings.Decode(34, 849, 25);
		}

		public static string String35()
		{
			return EncodedStrings.cache[35] ?? EncodedStrings.Decode(35, 874, 46);
		}

		public static string String36()
		{
			return EncodedStrings.cache[36] ?? EncodedStrings.Decode(36, 920, 41);
		}

		public static string String37()
		{
			return EncodedStrings.cache[37] ?? EncodedStrings.Decode(37, 961, 32);
		}

		/// <summary>
		/// This is the longest range: 53 bytes from 993 through 1045. As with every accessor, the
		/// result can hold fewer than 53 characters when the bytes include multi-byte UTF-8
		/// sequences.
		/// </summary>
		public static string String38()
		{
			return EncodedStrings.cache[38] ?? EncodedStrings.Decode(38, 993, 53);
		}

		public static string String39()
		{
			return EncodedStrings.cache[39] ?? EncodedStrings.Decode(39, 1046, 48);
		}

		public static string String40()
		{
			return EncodedStrings.cache[40] ?? EncodedStrings.Decode(40, 1094, 38);
		}

		public static string String41()
		{
			return EncodedStrings.cache[41] ?? EncodedStrings.Decode(41, 1132, 6);
		}

		public static string String42()
		{
			return EncodedStrings.cache[42] ?? EncodedStrings.Decode(42, 1138, 18);
		}

		public static string String43()
		{
			return EncodedStrings.cache[43] ?? EncodedStrings.Decode(43, 1156, 16);
		}

		/// <summary>
		/// From here the ranges get short. String44 through String47 take 5, 4, 4 and 4 bytes,
		/// starting at 1172 and ending at 1188.
		/// </summary>
		public static string String44()
		{
			return EncodedStrings.cache[44] ?? EncodedStrings.Decode(44, 1172, 5);
		}

		public static string String45()
		{
			return EncodedStrings.cache[45] ?? EncodedStrings.Decode(45, 1177, 4);
		}

		public static string String46()
		{
			return EncodedStrings.cache[46] ?? EncodedStrings.Decode(46, 1181, 4);
		}

		public static string String47()
		{
			return EncodedStrings.cache[47] ?? EncodedStrings.Decode(47, 1185, 4);
		}

		/// <summary>
		/// Takes a single byte at 1189. In UTF-8, one byte forms a whole character only when it is
		/// below 128; otherwise Decode returns the replacement character.
		/// </summary>
		public static string String48()
		{
			return EncodedStrings.cache[48] ?? EncodedStrings.Decode(48, 1189, 1);
		}

		public static string String49()
		{
			return EncodedStrings.cache[49] ?? EncodedStrings.Decode(49, 1190, 13);
		}

		public static string String50()
		{
			return EncodedStrings.cache[50] ?? EncodedStrings.Decode(50, 1203, 6);
		}

		public static string String51()
		{
			return EncodedStrings.cache[51] ?? EncodedStrings.Decode(51, 1209, 14);
		}

		public static string String52()
		{
			return EncodedStrings.cache[52] ?? EncodedStrings.Decode(52, 1223, 6);
		}

		public static string String53()
		{
			return EncodedStrings.cache[53] ?? EncodedStrings.Decode(53, 1229, 11);
		}

		public static string String54()
		{
			return EncodedStrings.cache[54] ?? EncodedStrings.Decode(54, 1240, 9);
		}

		public static string String55()
		{
			return EncodedStrings.cache[55] ?? EncodedStrings.Decode(55, 1249, 11);
		}

		public static string String56()
		{
			return EncodedStrings.cache[56] ?? EncodedStrings.Decode(56, 1260, 11);
		}

		public static string String57()
		{
			return EncodedStrings.cache[57] ?? EncodedStrings.Decode(57, 1271, 10);
		}

		public static string String58()
		{
			return EncodedStrings.cache[58] ?? EncodedStrings.Decode(58, 1281, 11);
		}

		public static string String59()
		{
			return EncodedStrings.cache[59] ?? EncodedStrings.Decode(59, 1292, 11);
		}

		public static string String60()
		{
			return EncodedStrings.cache[60] ?? EncodedStrings.Decode(60, 1303, 14);
		}

		public static string String61()
		{
			return EncodedStrings.cache[61] ?? EncodedStrings.Decode(61, 1317, 14);
		}

		public static string String62()
		{
			return EncodedStrings.cache[62] ?? EncodedStrings.Decode(62, 1331, 4);
		}

		public static string String63()
		{
			return EncodedStrings.cache[63] ?? EncodedStrings.Decode(63, 1335, 5);
		}

		public static string String64()
		{
			return EncodedStrings.cache[64] ?? EncodedStrings.Decode(64, 1340, 8);
		}

		/// <summary>
		/// Three bytes at 1348 through 1350. String66 then continues at 1351.
		/// </summary>
		public static string String65()
		{
			return EncodedStrings.cache[65] ?? EncodedStrings.Decode(65, 1348, 3);
		}

		public static string String66()
		{
			return EncodedStrings.cache[66] ?? EncodedStrings.Decode(66, 1351, 11);
		}

		public static string String67()
		{
			return EncodedStrings.cache[67] ?? EncodedStrings.Decode(67, 1362, 10);
		}

		public static string String68()
		{
			return EncodedStrings.cache[68] ?? EncodedStrings.Decode(68, 1372, 12);
		}

		public static string String69()
		{
			return EncodedStrings.cache[69] ?? EncodedStrings.Decode(69, 1384, 9);
		}

		public static string String70()
		{
			return EncodedStrings.cache[70] ?? EncodedStrings.Decode(70, 1393, 3);
		}

		public static string String71()
		{
			return EncodedStrings.cache[71] ?? EncodedStrings.Decode(71, 1396, 7);
		}

		public static string String72()
		{
			return EncodedStrings.cache[72] ?? EncodedStrings.Decode(72, 1403, 13);
		}

		public static string String73()
		{
			return EncodedStrings.cache[73] ?? EncodedStrings.Decode(73, 1416, 5);
		}

		public static string String74()
		{
			return EncodedStrings.cache[74] ?? EncodedStrings.Decode(74, 1421, 7);
		}

		public static string String75()
		{
			return EncodedStrings.cache[75] ?? EncodedStrings.Decode(75, 1428, 15);
		}

		public static string String76()
		{
			return EncodedStrings.cache[76] ?? EncodedStrings.Decode(76, 1443, 23);
		}

		public static string String77()
		{
			return EncodedStrings.cache[77] ?? EncodedStrings.Decode(77, 1466, 25);
		}

		/// <summary>
		/// String78 and String79 each take one byte, at 1491 and 1492, so each follows the same
		/// single-byte rule as String48.
		/// </summary>
		public static string String78()
		{
			return EncodedStrings.cache[78] ?? EncodedStrings.Decode(78, 1491, 1);
		}

		public static string String79()
		{
			return EncodedStrings.cache[79] ?? EncodedStrings.Decode(79, 1492, 1);
		}

		public static string String80()
		{
			return EncodedStrings.cache[80] ?? EncodedStrings.Decode(80, 1493, 4);
		}

		public static string String81()
		{
			return EncodedStrings.cache[81] ?? EncodedStrings.Decode(81, 1497, 5);
		}

		public static string String82()
		{
			return EncodedStrings.cache[82] ?? EncodedStrings.Decode(82, 1502, 6);
		}

		public static string String83()
		{
			return EncodedStrings.cache[83] ?? EncodedStrings.Decode(83, 1508, 4);
		}

		public static string String84()
		{
			return EncodedStrings.cache[84] ?? EncodedStrings.Decode(84, 1512, 7);
		}

		/// <summary>
		/// This is the last slot: 7 bytes from 1519, ending at 1526, the end of data. A string
		/// appended after it would start at 1526, and cache would need to grow to 87 entries.
		/// </summary>
		public static string String85()
		{
			return EncodedStrings.cache[85] ?? EncodedStrings.Decode(85, 1519, 7);
		}
	}
}
