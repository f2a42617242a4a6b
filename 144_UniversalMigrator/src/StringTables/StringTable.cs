/*
 * Holds 29 strings as one UTF-8 byte buffer that is unmasked in place when the type initializes
 * and then decoded lazily, one entry at a time. The static constructor creates the cache array and
 * XORs every byte with its own index and 170. After that, the buffer is plain UTF-8 before any
 * accessor runs. Each GetStringN accessor returns its cached slot or, on first use, calls
 * DecodeString with a fixed index, byte offset and byte length. Slices sit end to end: each offset
 * is the previous offset plus the previous length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace StringTables {
	
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable {
		
		/// <summary>
		/// Shared by every accessor. After the static constructor it holds UTF-8 text, and the
		/// offsets and lengths passed to DecodeString count bytes in it, not characters.
		/// </summary>
		internal static byte[] encodedData;
		/// <summary>
		/// One slot per accessor, indexed 0 to 28. A null slot means that entry has not been
		/// decoded yet.
		/// </summary>
		internal static string[] cachedStrings;
		
		/// <summary>
		/// Decodes length bytes starting at offset and stores the text in the slot for index before
		/// returning it, so later calls through the same accessor skip decoding. The index must be
		/// below 29 and the byte range must lie inside the buffer, or the array access throws.
		/// </summary>
		private static string DecodeString(int index, int offset, int length) {
			string value = Encoding.UTF8.GetString(encodedData, offset, length);
			cachedStrings[index] = value;
			return value;
		}
		
		public static string GetString0() {
			// Every accessor follows this pattern: ?? returns the cached string when present and
			// decodes only when the slot is null. Entry 0 covers bytes 0 to 25, so entry 1 starts
			// right after it at 0 + 26 = 26.
			return cachedStrings[0] ?? DecodeString(0, 0, 26);
		}
		
		public static string GetString1() {
			return cachedStrings[1] ?? DecodeString(1, 26, 13);
		}
		
		public static string GetString2() {
			return cachedStrings[2] ?? DecodeString(2, 39, 28);
		}
		
		public static string GetString3() {
			return cachedStrings[3] ?? DecodeString(3, 67, 18);
		}
		
		public static string GetString4() {
			return cachedStrings[4] ?? DecodeString(4, 85, 22);
		}
		
		public static string GetString5() {
			return cachedStrings[5] ?? DecodeString(5, 107, 3);
		}
		
		public static string GetString6() {
			return cachedStrings[6] ?? DecodeString(6, 110, 2);
		}
		
		public static string GetString7() {
			return cachedStrings[7] ?? DecodeString(7, 112, 22);
		}
		
		public static string GetString8() {
			return cachedStrings[8] ?? DecodeString(8, 134, 26);
		}
		
		public static string GetString9() {
			return cachedStrings[9] ?? DecodeString(9, 160, 29);
		}
		
		public static string GetString10() {
			return cachedStrings[10] ?? DecodeString(10, 189, 31);
		}
		
		public static string GetString11() {
			return cachedStrings[11] ?? DecodeString(11, 220, 16);
		}
		
		public static string GetString12() {
			return cachedStrings[12] ?? DecodeString(12, 236, 16);
		}
		
		public static string GetString13() {
			return cachedStrings[13] ?? DecodeString(13, 252, 25);
		}
		
		public static string GetString14() {
			return cachedStrings[14] ?? DecodeString(14, 277, 42);
		}
		
		public static string GetString15() {
			return cachedStrings[15] ?? DecodeString(15, 319, 17);
		}
		
		public static string GetString16() {
			return cachedStrings[16] ?? DecodeString(16, 336, 27);
		}
		
		public static string GetString17() {
			return cachedStrings[17] ?? DecodeString(17, 363, 25);
		}
		
		public static string GetString18() {
			// A zero length reads no bytes, so this entry's range is empty and entry 19 starts at
			// the same offset, 388.
			return cachedStrings[18] ?? DecodeString(18, 388, 0);
		}
		
		public static string GetString19() {
			return cachedStrings[19] ?? DecodeString(19, 388, 12);
		}
		
		public static string GetString20() {
			return cachedStrings[20] ?? DecodeString(20, 400, 12);
		}
		
		public static string GetString21() {
			return cachedStrings[21] ?? DecodeString(21, 412, 1);
		}
		
		public static string GetString22() {
			// This is the largest slice: 104 bytes from 413, ending where entry 23 begins at 413 +
			// 104 = 517.
			return cachedStrings[22] ?? DecodeString(22, 413, 104);
		}
		
		public static string GetString23() {
			return cachedStrings[23] ?? DecodeString(23, 517, 32);
		}
		
		public static string GetString24() {
			return cachedStrings[24] ?? DecodeString(24, 549, 9);
		}
		
		public static string GetString25() {
			return cachedStrings[25] ?? DecodeString(25, 558, 1);
		}
		
		public static string GetString26() {
			return cachedStrings[26] ?? DecodeString(26, 559, 2);
		}
		
		public static string GetString27() {
			return cachedStrings[27] ?? DecodeString(27, 561, 1);
		}
		
		public static string GetString28() {
			// The last entry reads the single byte at 562.
			return cachedStrings[28] ?? DecodeString(28, 562, 1);
		}
		
		static StringTable() {
			// Sized to match the 29 accessors, indices 0 to 28.
			cachedStrings = new string[29];
			encodedData = new byte[]{155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242, 143, 133, 156, 168, 158, 134, 175, 129, 139, 134, 142, 149, 175, 137, 130, 138, 187, 156, 157, 151, 138, 178, 149, 154, 128, 146, 132, 152, 153, 153, 177, 155, 173, 162, 166, 172, 129, 191, 184, 164, 173, 173, 179, 225, 189, 231, 232, 229, 155, 174, 172, 177, 177, 173, 181, 167, 179, 167, 185, 190, 184, 136, 135, 189, 75, 89, 76, 9, 19, 15, 0, 13, 99, 86, 84, 73, 73, 85, 77, 95, 91, 79, 81, 86, 80, 96, 126, 79, 93, 68, 67, 84, 68, 23, 9, 21, 38, 43, 73, 124, 122, 103, 99, 127, 107, 121, 97, 117, 111, 104, 106, 90, 91, 107, 113, 90, 114, 118, 121, 115, 102, 96, 48, 44, 54, 59, 52, 84, 31, 31, 0, 6, 28, 6, 22, 12, 22, 10, 15, 15, 57, 38, 7, 6, 31, 8, 11, 45, 17, 20, 25, 19, 1, 83, 77, 81, 90, 87, 48, 20, 62, 42, 23, 0, 32, 60, 41, 63, 54, 99, 125, 97, 106, 103, 0, 36, 46, 58, 7, 12, 46, 59, 61, 41, 55, 115, 109, 113, 122, 119, 29, 59, 201, 199, 221, 205, 203, 240, 249, 222, 199, 209, 227, 192, 210, 194, 195, 202, 200, 194, 152, 132, 158, 147, 156, 244, 220, 208, 220, 196, 210, 210, 235, 224, 249, 238, 250, 202, 239, 251, 233, 234, 237, 241, 249, 209, 231, 245, 240, 236, 249, 242, 232, 248, 234, 246, 242, 250, 199, 224, 245, 227, 182, 170, 180, 185, 202, 162, 134, 138, 130, 154, 136, 136, 189, 182, 147, 132, 148, 199, 217, 197, 214, 219, 177, 151, 157, 147, 137, 153, 151, 172, 180, 158, 149, 130, 153, 144, 164, 191, 142, 166, 162, 171, 169, 191, 226, 254, 224, 237, 230, 142, 170, 166, 182, 174, 188, 188, 129, 155, 179, 190, 167, 190, 181, 191, 162, 145, 189, 185, 79, 11, 21, 9, 111, 72, 73, 67, 86, 96, 79, 79, 82, 66, 92, 81, 123, 75, 81, 122, 82, 86, 89, 83, 70, 19, 13, 17, 78, 100, 95, 92, 122, 123, 97, 103, 105, 47, 120, 101, 107, 112, 32, 119, 99, 117, 119, 108, 117, 117, 56, 123, 123, 124, 125, 104, 97, 118, 48, 120, 101, 55, 113, 124, 30, 3, 13, 27, 78, 12, 3, 0, 18, 15, 5, 21, 3, 71, 11, 23, 90, 18, 12, 89, 23, 12, 92, 18, 30, 23, 21, 3, 86, 3, 28, 20, 36, 107, 60, 33, 43, 111, 33, 34, 49, 55, 96, 51, 35, 36, 33, 43, 46, 55, 33, 121, 43, 47, 48, 50, 51, 55, 53, 53, 118, 33, 49, 39, 217, 194, 199, 199, 128, 253, 201, 204, 198, 202, 206, 198, 134, 228, 203, 203, 206, 222, 214, 205, 158, 217, 211, 207, 146, 200, 230, 212, 196, 196, 221, 218, 228, 246, 166, 167, 160, 241, 168, 216, 210, 207, 207, 192, 194, 216, 170, 161, 228, 179, 177};
			// The mask depends on each byte's position. The loop must run exactly once and before
			// any accessor reads the buffer; the static constructor ensures this, since a second
			// pass would put the mask back.
			for (int x = 0; x < encodedData.Length; x++) {
				encodedData[x] = (byte)(encodedData[x] ^ x ^ 170);
			}
		}
	}
}
