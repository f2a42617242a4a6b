/*
 * Holds 76 UTF-8 strings packed end to end in one byte array, and hands each out through its own
 * numbered accessor. The static constructor creates the cache and rewrites every byte in place
 * with a position-dependent XOR, so the array is already restored before any accessor can run.
 * Each accessor passes a fixed slot, byte offset and byte length to DecodeString. That method
 * decodes the slice once and stores it, so later calls return the cached string without touching
 * the bytes again.
 */
using System.Runtime.InteropServices;
using System.Text;
namespace App.Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Packed UTF-8 bytes for every string, rewritten in place by the static constructor. Slot
		/// i occupies bytes [offset, offset+length) as given in GetString{i}, and slot i+1 starts
		/// where slot i ends. The first 1004 bytes are covered this way. Replacing or changing this
		/// array after startup would make later decodes return different text, while strings that
		/// are already cached would stay as they are.
		/// </summary>
		internal static byte[] EncodedData;
		/// <summary>
		/// One entry per accessor, indices 0 to 75. Null means the slot has not been decoded yet.
		/// Any non-null value, even a zero-length string, counts as cached and is returned
		/// directly.
		/// </summary>
		internal static string[] CachedStrings;
		/// <summary>
		/// Offset and length count bytes, not characters, so a slice holding multi-byte UTF-8
		/// characters produces a string shorter than its length. A range that runs past the end of
		/// EncodedData throws from GetString before anything is cached. Invalid byte sequences do
		/// not throw: the UTF8 encoding property substitutes replacement characters for them.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			string value = Encoding.UTF8.GetString(EncodedData, offset, length);
			// Storing the string before returning it is what makes every later call for this index
			// hit the cache. There is no lock, so two threads may both decode the same slot; both
			// write strings with the same content, and whichever write lands last stays.
			CachedStrings[index] = value;
			return value;
		}
		/// <summary>
		/// Every accessor has the same shape: return the cached slot, or decode and cache it on the
		/// first call. Offsets are cumulative, so changing one slice's length means shifting the
		/// offset of every later accessor and rebuilding the byte data to match.
		/// </summary>
		public static string GetString0()
		{
			// Example: the first call sees slot 0 as null and decodes bytes 0 through 25 (length
			// 26). The next slice therefore starts at 26, which is the offset GetString1 uses.
			return CachedStrings[0] ?? DecodeString(0, 0, 26);
		}
		public static string GetString1()
		{
			// 26 + 13 = 39, the offset GetString2 starts from; the same sum links each accessor to
			// the next.
			return CachedStrings[1] ?? DecodeString(1, 26, 13);
		}
		public static string GetString2()
		{
			return CachedStrings[2] ?? DecodeString(2, 39, 6);
		}
		public static string GetString3()
		{
			return CachedStrings[3] ?? DecodeString(3, 45, 7);
		}
		public static string GetString4()
		{
			return CachedStrings[4] ?? DecodeString(4, 52, 9);
		}
		public static string GetString5()
		{
			return CachedStrings[5] ?? DecodeString(5, 61, 17);
		}
		public static string GetString6()
		{
			return CachedStrings[6] ?? DecodeString(6, 78, 13);
		}
		public static string GetString7()
		{
			return CachedStrings[7] ?? DecodeString(7, 91, 21);
		}
		public static string GetString8()
		{
			return CachedStrings[8] ?? DecodeString(8, 112, 12);
		}
		public static string GetString9()
		{
			return CachedStrings[9] ?? DecodeString(9, 124, 22);
		}
		public static string GetString10()
		{
			return CachedStrings[10] ?? DecodeString(10, 146, 3);
		}
		public static string GetString11()
		{
			return CachedStrings[11] ?? DecodeString(11, 149, 2);
		}
		public static string GetString12()
		{
			return CachedStrings[12] ?? DecodeString(12, 151, 26);
		}
		public static string GetString13()
		{
			// The longest slice, 48 bytes, spanning offsets 177 to 224; GetString14 starts at 225.
			return CachedStrings[13] ?? DecodeString(13, 177, 48);
		}
		public static string GetString14()
		{
			return CachedStrings[14] ?? DecodeString(14, 225, 20);
		}
		public static string GetString15()
		{
			return CachedStrings[15] ?? DecodeString(15, 245, 31);
		}
		public static string GetString16()
		{
			return CachedStrings[16] ?? DecodeString(16, 276, 33);
		}
		public static string GetString17()
		{
			return CachedStrings[17] ?? DecodeString(17, 309, 32);
		}
		public static string GetString18()
		{
			return CachedStrings[18] ?? DecodeString(18, 341, 41);
		}
		public static string GetString19()
		{
			return CachedStrings[19] ?? DecodeString(19, 382, 36);
		}
		public static string GetString20()
		{
			return CachedStrings[20] ?? DecodeString(20, 418, 12);
		}
		public static string GetString21()
		{
			return CachedStrings[21] ?? DecodeString(21, 430, 6);
		}
		public static string GetString22()
		{
			return CachedStrings[22] ?? DecodeString(22, 436, 7);
		}
		public static string GetString23()
		{
			return CachedStrings[23] ?? DecodeString(23, 443, 8);
		}
		public static string GetString24()
		{
			return CachedStrings[24] ?? DecodeString(24, 451, 4);
		}
		public static string GetString25()
		{
			return CachedStrings[25] ?? DecodeString(25, 455, 5);
		}
		public static string GetString26()
		{
			return CachedStrings[26] ?? DecodeString(26, 460, 5);
		}
		public static string GetString27()
		{
			return CachedStrings[27] ?? DecodeString(27, 465, 5);
		}
		public static string GetString28()
		{
			return CachedStrings[28] ?? DecodeString(28, 470, 4);
		}
		public static string GetString29()
		{
			return CachedStrings[29] ?? DecodeString(29, 474, 5);
		}
		public static string GetString30()
		{
			return CachedStrings[30] ?? DecodeString(30, 479, 7);
		}
		public static string GetString31()
		{
			return CachedStrings[31] ?? DecodeString(31, 486, 3);
		}
		public static string GetString32()
		{
			return CachedStrings[32] ?? DecodeString(32, 489, 5);
		}
		public static string GetString33()
		{
			return CachedStrings[33] ?? DecodeString(33, 494, 9);
		}
		public static string GetString34()
		{
			return CachedStrings[34] ?? DecodeString(34, 503, 10);
		}
		public static string GetString35()
		{
			return CachedStrings[35] ?? DecodeString(35, 513, 14);
		}
		public static string GetString36()
		{
			return CachedStrings[36] ?? DecodeString(36, 527, 13);
		}
		public static string GetString37()
		{
			return CachedStrings[37] ?? DecodeString(37, 540, 11);
		}
		public static string GetString38()
		{
			return CachedStrings[38] ?? DecodeString(38, 551, 8);
		}
		public static string GetString39()
		{
			return CachedStrings[39] ?? DecodeString(39, 559, 9);
		}
		public static string GetString40()
		{
			return CachedStrings[40] ?? DecodeString(40, 568, 12);
		}
		public static string GetString41()
		{
			return CachedStrings[41] ?? DecodeString(41, 580, 8);
		}
		public static string GetString42()
		{
			return CachedStrings[42] ?? DecodeString(42, 588, 12);
		}
		public static string GetString43()
		{
			return CachedStrings[43] ?? DecodeString(43, 600, 32);
		}
		public static string GetString44()
		{
			return CachedStrings[44] ?? DecodeString(44, 632, 7);
		}
		public static string GetString45()
		{
			return CachedStrings[45] ?? DecodeString(45, 639, 23);
		}
		public static string GetString46()
		{
			return CachedStrings[46] ?? DecodeString(46, 662, 13);
		}
		public static string GetString47()
		{
			return CachedStrings[47] ?? DecodeString(47, 675, 14);
		}
		public static string GetString48()
		{
			return CachedStrings[48] ?? DecodeString(48, 689, 13);
		}
		public static string GetString49()
		{
			return CachedStrings[49] ?? DecodeString(49, 702, 13);
		}
		public static string GetString50()
		{
			return CachedStrings[50] ?? DecodeString(50, 715, 13);
		}
		public static string GetString51()
		{
			return CachedStrings[51] ?? DecodeString(51, 728, 9);
		}
		public static string GetString52()
		{
			return CachedStrings[52] ?? DecodeString(52, 737, 10);
		}
		public static string GetString53()
		{
			return CachedStrings[53] ?? DecodeString(53, 747, 12);
		}
		public static string GetString54()
		{
			return CachedStrings[54] ?? DecodeString(54, 759, 8);
		}
		public static string GetString55()
		{
			return CachedStrings[55] ?? DecodeString(55, 767, 26);
		}
		public static string GetString56()
		{
			return CachedStrings[56] ?? DecodeString(56, 793, 10);
		}
		public static string GetString57()
		{
			return CachedStrings[57] ?? DecodeString(57, 803, 14);
		}
		public static string GetString58()
		{
			return CachedStrings[58] ?? DecodeString(58, 817, 15);
		}
		public static string GetString59()
		{
			return CachedStrings[59] ?? DecodeString(59, 832, 17);
		}
		public static string GetString60()
		{
			return CachedStrings[60] ?? DecodeString(60, 849, 12);
		}
		public static string GetString61()
		{
			return CachedStrings[61] ?? DecodeString(61, 861, 17);
		}
		public static string GetString62()
		{
			return CachedStrings[62] ?? DecodeString(62, 878, 19);
		}
		public static string GetString63()
		{
			return CachedStrings[63] ?? DecodeString(63, 897, 22);
		}
		public static string GetString64()
		{
			return CachedStrings[64] ?? DecodeString(64, 919, 13);
		}
		public static string GetString65()
		{
			return CachedStrings[65] ?? DecodeString(65, 932, 17);
		}
		public static string GetString66()
		{
			return CachedStrings[66] ?? DecodeString(66, 949, 13);
		}
		public static string GetString67()
		{
			return CachedStrings[67] ?? DecodeString(67, 962, 18);
		}
		public static string GetString68()
		{
			return CachedStrings[68] ?? DecodeString(68, 980, 8);
		}
		public static string GetString69()
		{
			return CachedStrings[69] ?? DecodeString(69, 988, 6);
		}
		public static string GetString70()
		{
			// Length 0 decodes to a zero-length string. It is non-null, so it is cached and the
			// null check succeeds from the second call onward.
			return CachedStrings[70] ?? DecodeString(70, 994, 0);
		}
		public static string GetString71()
		{
			// Starts at the same offset as GetString70, because the zero-length slice before it
			// consumes no bytes.
			return CachedStrings[71] ?? DecodeString(71, 994, 2);
		}
		public static string GetString72()
		{
			return CachedStrings[72] ?? DecodeString(72, 996, 2);
		}
		public static string GetString73()
		{
			return CachedStrings[73] ?? DecodeString(73, 998, 2);
		}
		public static string GetString74()
		{
			return CachedStrings[74] ?? DecodeString(74, 1000, 2);
		}
		public static string GetString75()
		{
			// The last slice covers bytes 1002 and 1003. No accessor reads data at or beyond
			// offset 1004.
			return CachedStrings[75] ?? DecodeString(75, 1002, 2);
		}
		/// <summary>
		/// The runtime runs this once, before the first access to any static member. So the cache
		/// exists and the bytes are restored before any accessor reads CachedStrings or
		/// EncodedData.
		/// </summary>
		static StringTable()
		{
			// The size must cover the highest slot index an accessor uses (75). A smaller array
			// would make those accessors throw IndexOutOfRangeException on their first read of the
			// cache.
			CachedStrings = new string[76];
			// These stored values are not the text bytes. The loop below turns them into UTF-8 in
			// place, and only after that do the accessor offsets line up with readable strings.
			EncodedData = new byte[]{155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 222, 246, 226, 244, 232, 229, 206, 247, 165, 171, 171, 161, 160, 209, 241, 249, 189, 209, 251, 245, 242, 253, 208, 230, 244, 137, 142, 200, 185, 139, 157, 133, 130, 134, 195, 164, 128, 159, 148, 160, 144, 159, 219, 188, 152, 138, 154, 220, 185, 147, 138, 131, 189, 151, 132, 128, 213, 152, 174, 174, 172, 188, 170, 162, 174, 167, 227, 142, 180, 171, 165, 161, 183, 153, 180, 182, 173, 191, 188, 168, 156, 181, 182, 190, 165, 155, 190, 179, 167, 75, 95, 65, 70, 64, 106, 66, 74, 75, 77, 69, 110, 86, 83, 77, 74, 84, 72, 24, 66, 30, 19, 28, 116, 92, 80, 92, 68, 82, 82, 107, 118, 101, 101, 124, 104, 109, 123, 79, 108, 118, 102, 103, 110, 116, 126, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104, 118, 118, 79, 82, 121, 121, 96, 116, 9, 31, 43, 8, 26, 10, 11, 2, 16, 26, 48, 0, 20, 19, 13, 6, 19, 11, 25, 13, 23, 17, 27, 62, 29, 29, 4, 16, 21, 3, 84, 72, 106, 103, 104, 0, 32, 44, 32, 56, 38, 38, 31, 2, 41, 41, 48, 36, 57, 47, 120, 100, 126, 115, 124, 20, 60, 48, 60, 36, 50, 50, 11, 22, 197, 197, 220, 200, 205, 219, 252, 197, 205, 205, 197, 239, 211, 202, 198, 192, 200, 155, 133, 153, 146, 159, 245, 211, 209, 223, 197, 213, 211, 232, 247, 218, 228, 255, 233, 234, 250, 223, 227, 254, 246, 226, 236, 192, 226, 227, 246, 224, 233, 232, 184, 164, 190, 179, 188, 212, 252, 240, 252, 228, 242, 242, 203, 214, 133, 133, 156, 136, 141, 155, 169, 128, 131, 138, 140, 160, 130, 131, 150, 128, 137, 136, 216, 196, 222, 211, 220, 180, 156, 144, 156, 132, 146, 146, 171, 182, 165, 165, 188, 168, 173, 187, 143, 184, 177, 183, 175, 172, 128, 174, 161, 169, 190, 159, 189, 191, 183, 177, 181, 169, 187, 188, 190, 241, 235, 247, 248, 245, 99, 69, 75, 69, 91, 75, 73, 114, 97, 76, 78, 85, 71, 68, 80, 102, 79, 72, 76, 86, 83, 121, 85, 88, 94, 87, 102, 80, 90, 66, 81, 21, 55, 43, 87, 122, 107, 126, 121, 104, 108, 96, 101, 94, 104, 104, 114, 96, 116, 127, 119, 107, 125, 112, 114, 105, 115, 112, 100, 120, 120, 118, 119, 97, 3, 29, 13, 7, 15, 2, 9, 12, 6, 7, 18, 80, 7, 3, 0, 23, 72, 26, 28, 29, 12, 76, 31, 20, 6, 10, 3, 5, 23, 3, 17, 22, 37, 62, 38, 61, 60, 54, 54, 36, 50, 51, 40, 46, 40, 34, 34, 36, 34, 4, 40, 49, 49, 49, 57, 53, 61, 62, 53, 14, 38, 63, 59, 59, 207, 200, 205, 197, 194, 218, 192, 204, 208, 252, 208, 201, 201, 201, 193, 192, 215, 218, 209, 213, 225, 222, 216, 217, 192, 214, 195, 194, 219, 222, 199, 214, 213, 253, 237, 231, 234, 224, 254, 188, 178, 186, 185, 222, 228, 232, 252, 234, 244, 254, 199, 250, 246, 250, 255, 246, 245, 225, 241, 242, 243, 200, 228, 240, 152, 130, 135, 141, 138, 154, 137, 178, 134, 130, 153, 146, 138, 134, 151, 145, 165, 137, 157, 159, 161, 145, 137, 144, 248, 249, 131, 148, 154, 146, 151, 129, 192, 235, 232, 233, 238, 229, 198, 171, 176, 172, 173, 203, 230, 231, 228, 229, 172, 190, 182, 189, 177, 173, 214, 215, 145, 188, 190, 165, 183, 180, 160, 131, 79, 69, 76, 70, 92, 112, 126, 72, 68, 70, 82, 68, 72, 68, 65, 102, 85, 95, 93, 25, 3, 31, 16, 29, 116, 70, 92, 93, 120, 86, 89, 80, 42, 54, 40, 37, 46, 70, 127, 78, 109, 110, 112, 96, 104, 126, 36, 56, 58, 55, 56, 74, 106, 109, 121, 120, 102, 76, 33, 49, 43, 55, 56, 53, 57, 31, 26, 12, 11, 27, 51, 95, 66, 94, 64, 77, 70, 52, 16, 23, 31, 30, 12, 38, 77, 95, 65, 93, 94, 83, 51, 24, 2, 14, 84, 72, 106, 103, 104, 26, 58, 46, 56, 40, 98, 126, 96, 109, 102, 4, 43, 48, 52, 47, 42, 32, 126, 98, 124, 113, 114, 9, 57, 33, 118, 106, 116, 121, 138, 232, 199, 199, 218, 206, 207, 217, 253, 241, 197, 199, 195, 213, 193, 203, 217, 222, 251, 214, 218, 218, 156, 128, 146, 159, 144, 225, 222, 216, 218, 208, 170, 182, 168, 165, 174, 223, 228, 226, 236, 230, 223, 199, 231, 255, 164, 184, 186, 183, 184, 201, 246, 240, 242, 248, 205, 219, 255, 252, 243, 183, 169, 181, 198, 203, 184, 129, 129, 129, 137, 178, 175, 140, 130, 136, 138, 130, 196, 216, 218, 215, 216, 176, 141, 160, 205, 205, 203, 202, 208, 204, 214, 219, 212, 188, 185, 148, 135, 167, 171, 144, 175, 165, 167, 160, 171, 225, 251, 231, 232, 229, 147, 168, 135, 148, 183, 172, 191, 130, 132, 182, 190, 181, 185, 165, 244, 232, 10, 7, 8, 109, 79, 86, 95, 114, 101, 81, 65, 66, 67, 120, 116, 64, 72, 82, 87, 93, 30, 2, 28, 17, 18, 119, 81, 72, 69, 104, 112, 64, 111, 43, 53, 41, 34, 47, 64, 108, 113, 119, 95, 83, 99, 97, 91, 75, 111, 118, 56, 36, 62, 51, 60, 84, 97, 82, 115, 101, 127, 97, 113, 53, 87, 75, 68, 73, 43, 2, 13, 4, 14, 60, 33, 5, 2, 21, 1, 22, 9, 91, 69, 89, 63, 27, 24, 24, 22, 83, 50, 8, 37, 3, 55, 26, 36, 61, 120, 120, 126, 125, 124, 126, 114, 119, 112, 113};
			// Loops over the whole array, not just the 1004 bytes the accessors use, so any
			// trailing bytes are transformed as well.
			for (int index = 0; index < EncodedData.Length; index++)
			{
				// The key for each byte is its position XOR 170. The result is cast back to byte,
				// so only the low 8 bits of the position matter. Example: at position 300 the low
				// byte is 44, and 44 ^ 170 = 134, so that byte is XORed with 134; position 44 uses
				// the same key. XOR is its own inverse, so running this loop a second time would
				// turn the bytes back into the stored values and make every later decode return
				// unreadable text.
				EncodedData[index] = (byte)(EncodedData[index] ^ index ^ 170);
			}
		}
	}
}
