/*
 * Holds a table of UTF-8 text stored as masked bytes and hands out each entry on demand through
 * numbered lookup methods. The static constructor allocates the cache and unmasks the whole byte
 * table in place before any member can run, so every later decode reads plain UTF-8. Each lookup
 * returns its cached string or, on first use, decodes its fixed byte range and stores the result
 * in the slot with the same number. Other code, such as the agents below, calls these lookups
 * wherever it needs one of the stored strings.
 */
namespace Support
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringDecoder
	{
		/// <summary>
		/// Starts out masked and is unmasked in place by the static constructor; from then on it
		/// holds the plain UTF-8 bytes that every lookup slices by offset and length.
		/// </summary>
		internal static byte[] EncodedBytes;
		/// <summary>
		/// One slot per lookup method; a null slot means the entry has not been decoded yet, and
		/// nothing here ever clears a filled slot, so later calls reuse the stored string.
		/// </summary>
		internal static string[] TextCache;

		/// <summary>
		/// Turns Length bytes starting at Offset into a string and caches it under Index. Length
		/// counts bytes, not characters, so a multi-byte character takes several of them. Offset
		/// plus Length must stay within the table, or GetString throws.
		/// </summary>
		private static string DecodeText(int Index, int Offset, int Length)
		{
			string Text = System.Text.Encoding.UTF8.GetString(EncodedBytes, Offset, Length);
			TextCache[Index] = Text;
			return Text;
		}

		/// <summary>
		/// The ranges are packed back to back, with each offset equal to the previous offset plus
		/// the previous length. Entry 1 starts at 26 (0 + 26) and entry 2 at 39 (26 + 13). The
		/// index passed in must match the method's own number so that the cache check and the store
		/// use the same slot.
		/// </summary>
		public static string LookupText0() { return TextCache[0] ?? DecodeText(0, 0, 26); }
		public static string LookupText1() { return TextCache[1] ?? DecodeText(1, 26, 13); }
		public static string LookupText2() { return TextCache[2] ?? DecodeText(2, 39, 28); }
		public static string LookupText3() { return TextCache[3] ?? DecodeText(3, 67, 31); }
		public static string LookupText4() { return TextCache[4] ?? DecodeText(4, 98, 18); }
		public static string LookupText5() { return TextCache[5] ?? DecodeText(5, 116, 9); }
		public static string LookupText6() { return TextCache[6] ?? DecodeText(6, 125, 22); }
		public static string LookupText7() { return TextCache[7] ?? DecodeText(7, 147, 3); }
		public static string LookupText8() { return TextCache[8] ?? DecodeText(8, 150, 2); }
		public static string LookupText9() { return TextCache[9] ?? DecodeText(9, 152, 22); }
		public static string LookupText10() { return TextCache[10] ?? DecodeText(10, 174, 29); }
		public static string LookupText11() { return TextCache[11] ?? DecodeText(11, 203, 39); }
		public static string LookupText12() { return TextCache[12] ?? DecodeText(12, 242, 32); }
		public static string LookupText13() { return TextCache[13] ?? DecodeText(13, 274, 29); }
		public static string LookupText14() { return TextCache[14] ?? DecodeText(14, 303, 25); }
		public static string LookupText15() { return TextCache[15] ?? DecodeText(15, 328, 42); }
		public static string LookupText16() { return TextCache[16] ?? DecodeText(16, 370, 17); }
		public static string LookupText17() { return TextCache[17] ?? DecodeText(17, 387, 34); }
		public static string LookupText18() { return TextCache[18] ?? DecodeText(18, 421, 60); }
		public static string LookupText19() { return TextCache[19] ?? DecodeText(19, 481, 26); }
		public static string LookupText20() { return TextCache[20] ?? DecodeText(20, 507, 43); }
		public static string LookupText21() { return TextCache[21] ?? DecodeText(21, 550, 51); }
		public static string LookupText22() { return TextCache[22] ?? DecodeText(22, 601, 47); }
		public static string LookupText23() { return TextCache[23] ?? DecodeText(23, 648, 43); }
		public static string LookupText24() { return TextCache[24] ?? DecodeText(24, 691, 42); }
		public static string LookupText25() { return TextCache[25] ?? DecodeText(25, 733, 12); }
		public static string LookupText26() { return TextCache[26] ?? DecodeText(26, 745, 11); }
		public static string LookupText27() { return TextCache[27] ?? DecodeText(27, 756, 10); }
		public static string LookupText28() { return TextCache[28] ?? DecodeText(28, 766, 10); }
		public static string LookupText29() { return TextCache[29] ?? DecodeText(29, 776, 8); }
		public static string LookupText30() { return TextCache[30] ?? DecodeText(30, 784, 13); }
		/// <summary>
		/// This is a zero-length range, so it decodes no bytes, and entry 32 therefore starts at
		/// the same offset, 797. Its result is not null, so it is cached and later calls skip
		/// DecodeText.
		/// </summary>
		public static string LookupText31() { return TextCache[31] ?? DecodeText(31, 797, 0); }
		public static string LookupText32() { return TextCache[32] ?? DecodeText(32, 797, 7); }
		/// <summary>
		/// The last range ends at 804 + 11 = 815, which is the full length of the byte table.
		/// </summary>
		public static string LookupText33() { return TextCache[33] ?? DecodeText(33, 804, 11); }

		static StringDecoder()
		{
			// Sized for the 34 lookup methods, indices 0 through 33; any index outside that range
			// would throw.
			TextCache = new string[34];
			EncodedBytes = new byte[]
			{
				155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155,
				184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242,
				143, 133, 156, 186, 139, 156, 159, 132, 141, 141, 180, 142, 141, 130, 138, 164, 143, 143, 144, 156, 144, 139, 149, 158, 147, 135, 153, 158, 152, 182, 147, 144,
				164, 191, 137, 185, 167, 140, 160, 164, 167, 173, 180, 136, 168, 161, 171, 132, 189, 190, 182, 173, 139, 172, 185, 175, 147, 180, 181, 191, 162, 154, 189, 178,
				88, 74, 92, 64, 65, 65, 105, 67, 69, 74, 78, 68, 105, 87, 80, 76, 85, 85, 75, 25, 69, 31, 16, 29, 115, 70, 68, 89, 89, 69, 93, 79,
				107, 127, 97, 102, 96, 80, 95, 101, 99, 113, 100, 33, 59, 39, 40, 37, 91, 110, 108, 113, 113, 109, 117, 103, 115, 103, 121, 126, 120, 72, 86, 122,
				30, 40, 4, 0, 13, 4, 9, 31, 66, 94, 64, 77, 70, 38, 17, 17, 18, 20, 10, 16, 4, 30, 8, 20, 29, 29, 47, 36, 4, 27, 61, 27,
				60, 36, 35, 44, 60, 16, 15, 44, 33, 43, 37, 17, 39, 51, 44, 101, 103, 123, 116, 121, 31, 42, 40, 53, 61, 33, 57, 43, 55, 35, 61, 58,
				196, 244, 251, 204, 221, 220, 197, 194, 204, 247, 207, 202, 195, 201, 215, 133, 135, 155, 148, 153, 255, 202, 200, 213, 221, 193, 217, 203, 215, 195, 221, 218,
				228, 212, 201, 249, 231, 204, 224, 228, 231, 237, 244, 242, 166, 186, 164, 169, 186, 210, 246, 250, 242, 234, 248, 248, 205, 198, 227, 244, 228, 212, 245, 225,
				143, 140, 135, 155, 151, 207, 209, 205, 206, 195, 169, 143, 133, 139, 145, 129, 159, 164, 173, 138, 155, 141, 191, 156, 134, 150, 151, 158, 132, 142, 164, 148,
				184, 191, 161, 170, 167, 191, 173, 185, 171, 173, 167, 148, 181, 162, 182, 229, 231, 251, 244, 249, 151, 177, 191, 177, 167, 183, 181, 142, 131, 164, 177, 167,
				10, 22, 8, 5, 14, 102, 66, 78, 78, 86, 68, 68, 121, 100, 69, 73, 95, 85, 92, 88, 76, 122, 82, 73, 64, 74, 115, 80, 66, 82, 83, 90,
				120, 114, 40, 52, 46, 35, 44, 68, 108, 96, 108, 116, 98, 98, 91, 70, 123, 119, 125, 119, 122, 126, 110, 88, 124, 103, 98, 104, 85, 118, 96, 112,
				13, 4, 26, 16, 62, 14, 30, 25, 11, 0, 9, 17, 7, 19, 13, 11, 29, 56, 25, 21, 27, 17, 24, 28, 0, 54, 30, 5, 4, 14, 84, 72,
				106, 103, 104, 0, 32, 44, 32, 56, 38, 38, 31, 2, 39, 43, 33, 43, 62, 58, 42, 28, 48, 43, 46, 36, 114, 110, 112, 125, 118, 30, 58, 54,
				198, 222, 204, 204, 241, 236, 205, 193, 199, 205, 196, 192, 212, 226, 202, 209, 200, 194, 232, 216, 204, 203, 213, 222, 219, 195, 209, 197, 223, 217, 211, 224,
				249, 238, 250, 169, 179, 175, 160, 173, 203, 237, 227, 237, 243, 227, 225, 218, 217, 250, 244, 252, 240, 251, 253, 239, 215, 253, 228, 227, 239, 199, 245, 231,
				158, 130, 139, 128, 158, 142, 152, 132, 140, 132, 165, 140, 135, 142, 136, 164, 158, 159, 138, 156, 141, 140, 220, 192, 210, 223, 208, 184, 152, 148, 152, 128,
				174, 174, 151, 138, 175, 163, 169, 163, 166, 162, 178, 132, 168, 179, 182, 188, 153, 174, 171, 173, 177, 178, 154, 180, 183, 191, 180, 149, 179, 177, 189, 187,
				67, 95, 65, 70, 64, 15, 17, 13, 14, 3, 105, 79, 69, 75, 81, 65, 95, 100, 123, 88, 82, 90, 82, 89, 83, 65, 117, 95, 66, 69, 77, 118,
				127, 120, 124, 102, 99, 73, 101, 104, 110, 103, 80, 115, 99, 116, 97, 113, 58, 38, 56, 53, 62, 86, 114, 126, 126, 102, 116, 116, 73, 84, 117, 121,
				15, 5, 12, 8, 28, 42, 2, 25, 16, 26, 35, 20, 21, 19, 11, 8, 60, 18, 29, 21, 26, 41, 29, 17, 7, 22, 80, 76, 86, 34, 0, 24,
				21, 8, 41, 36, 62, 46, 37, 42, 44, 22, 52, 44, 25, 4, 43, 43, 46, 62, 54, 45, 11, 43, 49, 2, 31, 54, 52, 56, 35, 58, 1, 33,
				199, 244, 251, 198, 219, 221, 207, 200, 247, 215, 205, 254, 242, 194, 214, 200, 232, 212, 205, 205, 215, 209, 219, 251, 221, 193, 221, 248, 210, 226, 218, 222,
				228, 228, 255, 231, 220, 224, 249, 249, 235, 237, 231, 199, 233, 245, 233
			};
			// This loop runs once, when the runtime initialises the class before its first use, so
			// no lookup ever reads masked bytes.
			for (int Index = 0; Index < EncodedBytes.Length; Index++)
			{
				// Each byte is XORed with its own position and with 170. The int result is cast
				// back to byte, which keeps only the low eight bits, so from position 256 on the
				// index pattern repeats and position 300 masks like 44. Running this step a second
				// time would mask the bytes again, so it must not be repeated.
				EncodedBytes[Index] = (byte)(EncodedBytes[Index] ^ Index ^ 170);
			}
		}
	}
}
