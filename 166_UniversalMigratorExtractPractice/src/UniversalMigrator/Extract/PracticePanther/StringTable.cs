/*
 * Holds a table of text values as one masked byte array and hands them out through numbered
 * accessors that decode on demand. The static constructor allocates an 83-slot cache and unmasks
 * the whole array in place, once, before any accessor can run. Each StringN accessor returns its
 * own cache slot if it is filled; otherwise it calls Decode with its slot index and a fixed offset
 * and length into the unmasked bytes. Decode reads that slice as UTF-8, stores the result in the
 * slot and returns it, so on a single thread each value is built at most once.
 */
using System.Text;
namespace UniversalMigrator.Extract.PracticePanther
{
	/// <summary>
	/// The class has only static fields and no instance data, so this layout and character-set
	/// setting governs no instance memory and does not change how the table is read.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// After the static constructor finishes, this holds the unmasked bytes for all 83 values,
		/// laid end to end with no gaps. Each accessor's offset equals the previous accessor's
		/// offset plus its length. Decode reads whatever this array holds at the moment of the
		/// call.
		/// </summary>
		internal static byte[] data;
		/// <summary>
		/// Has one slot per accessor, indexed 0 to 82 to match the number in the accessor's name. A
		/// null slot means that value has not been decoded yet. A filled slot is returned as is on
		/// every later call.
		/// </summary>
		internal static string[] cache;
		/// <summary>
		/// Needs index within 0..82 and offset plus length within data. A slot index past 82 or a
		/// slice past the end of data makes the array access or GetString throw an
		/// ArgumentOutOfRangeException. Encoding.UTF8 replaces invalid byte sequences with the
		/// replacement character instead of throwing, so a misaligned slice yields altered text
		/// rather than an error.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			string value = Encoding.UTF8.GetString(StringTable.data, offset, length);
			// Storing before returning is what lets the accessor's null check skip decoding on
			// later calls. If two threads reach an empty slot at the same moment, both decode the
			// same bytes and the later write replaces the earlier one with an equal string.
			StringTable.cache[index] = value;
			return value;
		}

		public static string String0()
		{
			// The null-coalescing operator decodes only while the slot is empty. This first value
			// starts at byte 0 and spans 26 bytes, so it ends just before byte 26.
			return StringTable.cache[0] ?? StringTable.Decode(0, 0, 26);
		}

		public static string String1()
		{
			// Offset 26 is 0 plus String0's length of 26, which is the rule every accessor
			// follows. Changing one length means shifting the offset of every later accessor by
			// the same amount, or neighbouring values will overlap or leave gaps.
			return StringTable.cache[1] ?? StringTable.Decode(1, 26, 13);
		}

		public static string String2()
		{
			// Worked example of the chain: String1 covers bytes 26 to 38, so this slice starts at
			// 39 and its 28 bytes run to 66, which is why String3 starts at 67.
			return StringTable.cache[2] ?? StringTable.Decode(2, 39, 28);
		}

		public static string String3()
		{
			return StringTable.cache[3] ?? StringTable.Decode(3, 67, 26);
		}

		public static string String4()
		{
			return StringTable.cache[4] ?? StringTable.Decode(4, 93, 18);
		}

		public static string String5()
		{
			return StringTable.cache[5] ?? StringTable.Decode(5, 111, 16);
		}

		public static string String6()
		{
			return StringTable.cache[6] ?? StringTable.Decode(6, 127, 18);
		}

		public static string String7()
		{
			return StringTable.cache[7] ?? StringTable.Decode(7, 145, 22);
		}

		public static string String8()
		{
			// A 3-byte slice covering bytes 167, 168 and 169. String9 therefore begins at 170.
			return StringTable.cache[8] ?? StringTable.Decode(8, 167, 3);
		}

		public static string String9()
		{
			// The 2-byte slice at 170 ends at 171, which puts String10 at 172.
			return StringTable.cache[9] ?? StringTable.Decode(9, 170, 2);
		}

		public static string String10()
		{
			return StringTable.cache[10] ?? StringTable.Decode(10, 172, 27);
		}

		public static string String11()
		{
			return StringTable.cache[11] ?? StringTable.Decode(11, 199, 26);
		}

		public static string String12()
		{
			return StringTable.cache[12] ?? StringTable.Decode(12, 225, 24);
		}

		public static string String13()
		{
			return StringTable.cache[13] ?? StringTable.Decode(13, 249, 31);
		}

		public static string String14()
		{
			return StringTable.cache[14] ?? StringTable.Decode(14, 280, 32);
		}

		public static string String15()
		{
			return StringTable.cache[15] ?? StringTable.Decode(15, 312, 17);
		}

		public static string String16()
		{
			return StringTable.cache[16] ?? StringTable.Decode(16, 329, 20);
		}

		public static string String17()
		{
			return StringTable.cache[17] ?? StringTable.Decode(17, 349, 31);
		}

		public static string String18()
		{
			return StringTable.cache[18] ?? StringTable.Decode(18, 380, 32);
		}

		public static string String19()
		{
			return StringTable.cache[19] ?? StringTable.Decode(19, 412, 33);
		}

		public static string String20()
		{
			return StringTable.cache[20] ?? StringTable.Decode(20, 445, 24);
		}

		public static string String21()
		{
			return StringTable.cache[21] ?? StringTable.Decode(21, 469, 34);
		}

		public static string String22()
		{
			// At 41 bytes this is one of the longer slices; it runs from 503 to 543, so String23
			// begins at 544.
			return StringTable.cache[22] ?? StringTable.Decode(22, 503, 41);
		}

		public static string String23()
		{
			return StringTable.cache[23] ?? StringTable.Decode(23, 544, 37);
		}

		public static string String24()
		{
			return StringTable.cache[24] ?? StringTable.Decode(24, 581, 36);
		}

		public static string String25()
		{
			return StringTable.cache[25] ?? StringTable.Decode(25, 617, 19);
		}

		public static string String26()
		{
			return StringTable.cache[26] ?? StringTable.Decode(26, 636, 23);
		}

		public static string String27()
		{
			return StringTable.cache[27] ?? StringTable.Decode(27, 659, 36);
		}

		public static string String28()
		{
			return StringTable.cache[28] ?? StringTable.Decode(28, 695, 39);
		}

		public static string String29()
		{
			return StringTable.cache[29] ?? StringTable.Decode(29, 734, 40);
		}

		public static string String30()
		{
			return StringTable.cache[30] ?? StringTable.Decode(30, 774, 36);
		}

		public static string String31()
		{
			return StringTable.cache[31] ?? StringTable.Decode(31, 810, 35);
		}

		public static string String32()
		{
			return StringTable.cache[32] ?? StringTable.Decode(32, 845, 22);
		}

		public static string String33()
		{
			return StringTable.cache[33] ?? StringTable.Decode(33, 867, 35);
		}

		public static string String34()
		{
			return StringTable.cache[34] ?? StringTable.Decode(34, 902, 33);
		}

		public static string String35()
		{
			return StringTable.cache[35] ?? StringTable.Decode(35, 935, 36);
		}

		public static string String36()
		{
			return StringTable.cache[36] ?? StringTable.Decode(36, 971, 32);
		}

		public static string String37()
		{
			return StringTable.cache[37] ?? StringTable.Decode(37, 1003, 26);
		}

		public static string String38()
		{
			return StringTable.cache[38] ?? StringTable.Decode(38, 1029, 26);
		}

		public static string String39()
		{
			return StringTable.cache[39] ?? StringTable.Decode(39, 1055, 23);
		}

		public static string String40()
		{
			return StringTable.cache[40] ?? StringTable.Decode(40, 1078, 25);
		}

		public static string String41()
		{
			return StringTable.cache[41] ?? StringTable.Decode(41, 1103, 28);
		}

		public static string String42()
		{
			return StringTable.cache[42] ?? StringTable.Decode(42, 1131, 24);
		}

		public static string String43()
		{
			return StringTable.cache[43] ?? StringTable.Decode(43, 1155, 26);
		}

		public static string String44()
		{
			return StringTable.cache[44] ?? StringTable.Decode(44, 1181, 39);
		}

		public static string String45()
		{
			return StringTable.cache[45] ?? StringTable.Decode(45, 1220, 22);
		}

		public static string String46()
		{
			return StringTable.cache[46] ?? StringTable.Decode(46, 1242, 35);
		}

		public static string String47()
		{
			return StringTable.cache[47] ?? StringTable.Decode(47, 1277, 36);
		}

		public static string String48()
		{
			return StringTable.cache[48] ?? StringTable.Decode(48, 1313, 39);
		}

		public static string String49()
		{
			return StringTable.cache[49] ?? StringTable.Decode(49, 1352, 25);
		}

		public static string String50()
		{
			return StringTable.cache[50] ?? StringTable.Decode(50, 1377, 39);
		}

		public static string String51()
		{
			return StringTable.cache[51] ?? StringTable.Decode(51, 1416, 38);
		}

		public static string String52()
		{
			return StringTable.cache[52] ?? StringTable.Decode(52, 1454, 26);
		}

		public static string String53()
		{
			return StringTable.cache[53] ?? StringTable.Decode(53, 1480, 39);
		}

		public static string String54()
		{
			// The longest slice in the table, 51 bytes from 1519 to 1569, after which String55
			// starts at 1570.
			return StringTable.cache[54] ?? StringTable.Decode(54, 1519, 51);
		}

		public static string String55()
		{
			return StringTable.cache[55] ?? StringTable.Decode(55, 1570, 46);
		}

		public static string String56()
		{
			return StringTable.cache[56] ?? StringTable.Decode(56, 1616, 43);
		}

		public static string String57()
		{
			return StringTable.cache[57] ?? StringTable.Decode(57, 1659, 21);
		}

		public static string String58()
		{
			return StringTable.cache[58] ?? StringTable.Decode(58, 1680, 31);
		}

		public static string String59()
		{
			return StringTable.cache[59] ?? StringTable.Decode(59, 1711, 30);
		}

		public static string String60()
		{
			// Length 0 means GetString reads no bytes and returns an empty, non-null string.
			// Because that result is not null, it is cached like any other and later calls do not
			// decode again. It consumes no bytes, so String61 shares the same offset.
			return StringTable.cache[60] ?? StringTable.Decode(60, 1741, 0);
		}

		public static string String61()
		{
			// Starts at 1741, the same offset as String60, because the zero-length slice before it
			// uses no bytes.
			return StringTable.cache[61] ?? StringTable.Decode(61, 1741, 6);
		}

		public static string String62()
		{
			return StringTable.cache[62] ?? StringTable.Decode(62, 1747, 7);
		}

		public static string String63()
		{
			return StringTable.cache[63] ?? StringTable.Decode(63, 1754, 7);
		}

		public static string String64()
		{
			return StringTable.cache[64] ?? StringTable.Decode(64, 1761, 7);
		}

		public static string String65()
		{
			return StringTable.cache[65] ?? StringTable.Decode(65, 1768, 5);
		}

		public static string String66()
		{
			return StringTable.cache[66] ?? StringTable.Decode(66, 1773, 9);
		}

		public static string String67()
		{
			return StringTable.cache[67] ?? StringTable.Decode(67, 1782, 4);
		}

		public static string String68()
		{
			return StringTable.cache[68] ?? StringTable.Decode(68, 1786, 6);
		}

		public static string String69()
		{
			return StringTable.cache[69] ?? StringTable.Decode(69, 1792, 6);
		}

		public static string String70()
		{
			return StringTable.cache[70] ?? StringTable.Decode(70, 1798, 3);
		}

		public static string String71()
		{
			return StringTable.cache[71] ?? StringTable.Decode(71, 1801, 9);
		}

		public static string String72()
		{
			return StringTable.cache[72] ?? StringTable.Decode(72, 1810, 5);
		}

		public static string String73()
		{
			return StringTable.cache[73] ?? StringTable.Decode(73, 1815, 7);
		}

		public static string String74()
		{
			return StringTable.cache[74] ?? StringTable.Decode(74, 1822, 5);
		}

		public static string String75()
		{
			return StringTable.cache[75] ?? StringTable.Decode(75, 1827, 9);
		}

		public static string String76()
		{
			return StringTable.cache[76] ?? StringTable.Decode(76, 1836, 8);
		}

		public static string String77()
		{
			// A 15-byte slice from 1844 to 1858 sits among a run of short ones; String78 follows
			// at 1859.
			return StringTable.cache[77] ?? StringTable.Decode(77, 1844, 15);
		}

		public static string String78()
		{
			return StringTable.cache[78] ?? StringTable.Decode(78, 1859, 4);
		}

		public static string String79()
		{
			return StringTable.cache[79] ?? StringTable.Decode(79, 1863, 6);
		}

		public static string String80()
		{
			// The last three accessors each read 36 bytes: 1869 to 1904, 1905 to 1940 and 1941 to
			// 1976.
			return StringTable.cache[80] ?? StringTable.Decode(80, 1869, 36);
		}

		public static string String81()
		{
			return StringTable.cache[81] ?? StringTable.Decode(81, 1905, 36);
		}

		public static string String82()
		{
			// This slice ends at 1941 + 36 = 1977, the highest end of any accessor. The data array
			// must hold at least 1977 bytes, or this call throws when it first runs.
			return StringTable.cache[82] ?? StringTable.Decode(82, 1941, 36);
		}

		/// <summary>
		/// The runtime runs a static constructor exactly once, before the first access to any
		/// static member of the class. This guarantees that data is unmasked and cache is allocated
		/// before any accessor or Decode can read them.
		/// </summary>
		static StringTable()
		{
			// 83 slots, one for each accessor from String0 to String82. Adding an accessor with a
			// higher index needs a larger array, or its first call throws
			// IndexOutOfRangeException.
			StringTable.cache = new string[83];
			// The stored bytes are masked. The slices named by the accessors become meaningful
			// only after the loop below has rewritten every byte.
			StringTable.data = new byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 242, 234, 195, 237, 239, 226, 234, 241, 219, 238, 236, 241, 251, 241, 232, 244, 241, 242, 228, 248, 249, 249, 213, 242, 143, 133, 156, 171, 156, 128, 155, 158, 135, 145, 161, 148, 146, 143, 129, 139, 142, 146, 155, 152, 138, 150, 147, 147, 179, 148, 149, 159, 130, 182, 132, 156, 137, 167, 161, 172, 160, 187, 133, 163, 164, 172, 129, 166, 163, 169, 176, 144, 169, 190, 170, 152, 185, 186, 178, 169, 141, 146, 179, 165, 191, 161, 177, 128, 89, 78, 90, 104, 73, 74, 66, 89, 125, 98, 82, 66, 78, 78, 82, 64, 94, 118, 81, 94, 76, 94, 72, 84, 93, 93, 117, 95, 81, 94, 90, 80, 69, 123, 124, 96, 97, 97, 127, 45, 121, 35, 44, 33, 71, 114, 112, 109, 117, 105, 113, 99, 127, 107, 117, 114, 124, 76, 81, 97, 127, 84, 120, 124, 15, 5, 28, 26, 78, 82, 76, 65, 66, 34, 21, 21, 14, 8, 22, 12, 0, 26, 12, 16, 17, 17, 35, 63, 0, 28, 7, 2, 19, 5, 84, 72, 106, 103, 104, 8, 59, 59, 36, 34, 48, 42, 58, 32, 50, 46, 43, 43, 5, 8, 48, 56, 44, 59, 124, 96, 114, 127, 112, 16, 35, 35, 60, 58, 216, 194, 210, 200, 218, 198, 195, 195, 253, 226, 195, 194, 195, 212, 215, 241, 213, 208, 221, 215, 205, 159, 129, 157, 158, 147, 241, 196, 194, 223, 219, 199, 227, 241, 233, 253, 231, 224, 226, 210, 208, 230, 230, 243, 227, 244, 236, 209, 245, 240, 253, 247, 237, 191, 161, 189, 190, 179, 217, 255, 245, 251, 225, 241, 143, 180, 189, 154, 139, 157, 204, 208, 194, 207, 192, 168, 136, 132, 136, 144, 158, 158, 167, 186, 145, 145, 136, 156, 145, 135, 208, 204, 214, 219, 212, 188, 164, 168, 164, 188, 170, 170, 147, 142, 173, 173, 180, 160, 165, 179, 148, 173, 181, 181, 189, 151, 171, 178, 190, 184, 160, 243, 237, 241, 250, 247, 157, 187, 73, 71, 93, 77, 75, 112, 111, 66, 76, 87, 65, 66, 82, 98, 73, 68, 83, 87, 121, 93, 90, 77, 89, 78, 65, 19, 13, 17, 26, 23, 125, 91, 105, 103, 125, 109, 107, 80, 79, 98, 108, 119, 97, 98, 114, 87, 107, 118, 110, 122, 116, 88, 122, 123, 110, 120, 97, 96, 48, 44, 54, 59, 52, 92, 4, 8, 4, 28, 10, 10, 51, 46, 13, 13, 20, 0, 5, 19, 42, 10, 14, 30, 88, 68, 94, 83, 92, 52, 28, 16, 28, 4, 18, 18, 43, 54, 37, 37, 60, 40, 45, 59, 30, 40, 46, 34, 52, 36, 34, 4, 43, 43, 46, 58, 59, 45, 126, 98, 124, 113, 114, 26, 62, 50, 58, 34, 48, 48, 245, 232, 199, 199, 218, 206, 207, 217, 225, 214, 211, 213, 201, 202, 226, 204, 223, 215, 220, 253, 219, 217, 213, 211, 219, 199, 217, 222, 216, 151, 137, 149, 166, 171, 193, 231, 237, 227, 249, 233, 231, 220, 195, 238, 232, 243, 229, 230, 238, 216, 237, 234, 234, 240, 241, 219, 251, 246, 252, 245, 198, 229, 241, 230, 143, 159, 200, 212, 206, 195, 204, 164, 140, 128, 140, 148, 130, 130, 187, 166, 149, 149, 140, 152, 157, 139, 191, 136, 129, 135, 159, 156, 176, 158, 145, 153, 174, 157, 169, 165, 187, 170, 236, 240, 226, 239, 224, 136, 168, 164, 168, 176, 190, 190, 135, 148, 191, 171, 168, 184, 160, 243, 237, 241, 250, 247, 157, 187, 73, 71, 93, 77, 75, 112, 97, 76, 86, 87, 69, 83, 104, 72, 80, 64, 26, 6, 24, 21, 30, 118, 82, 94, 94, 70, 84, 84, 105, 122, 85, 65, 126, 110, 122, 89, 111, 125, 120, 100, 97, 106, 112, 96, 114, 110, 106, 98, 79, 104, 125, 107, 62, 34, 60, 49, 50, 90, 126, 114, 122, 98, 112, 112, 53, 38, 9, 29, 26, 10, 30, 61, 3, 17, 20, 8, 5, 14, 20, 4, 14, 18, 22, 30, 61, 16, 18, 9, 19, 16, 4, 81, 75, 87, 88, 85, 3, 37, 43, 37, 59, 43, 41, 18, 15, 34, 52, 53, 35, 53, 7, 48, 41, 47, 55, 52, 24, 54, 57, 49, 54, 23, 53, 55, 63, 57, 61, 33, 195, 196, 198, 137, 147, 143, 128, 141, 235, 205, 195, 205, 211, 195, 193, 250, 247, 218, 204, 205, 219, 205, 255, 200, 193, 199, 223, 220, 240, 222, 209, 217, 238, 219, 250, 236, 253, 234, 248, 173, 191, 163, 172, 161, 207, 233, 231, 233, 239, 255, 253, 198, 211, 254, 232, 233, 247, 225, 211, 228, 229, 227, 251, 248, 172, 130, 141, 133, 138, 185, 141, 129, 151, 134, 192, 220, 198, 203, 196, 172, 148, 152, 148, 140, 154, 154, 163, 188, 128, 186, 158, 135, 153, 158, 151, 144, 234, 246, 232, 229, 238, 134, 162, 174, 174, 182, 164, 164, 153, 134, 182, 140, 180, 173, 183, 176, 189, 186, 142, 184, 190, 178, 164, 180, 178, 154, 181, 161, 94, 78, 90, 9, 19, 15, 0, 13, 107, 77, 67, 77, 83, 67, 65, 122, 110, 82, 85, 92, 127, 92, 72, 84, 68, 90, 68, 72, 98, 82, 89, 69, 102, 106, 124, 108, 46, 50, 44, 33, 34, 74, 110, 98, 106, 114, 96, 96, 69, 94, 96, 105, 123, 113, 111, 120, 83, 112, 100, 120, 96, 126, 96, 108, 62, 14, 5, 25, 2, 14, 24, 8, 66, 94, 64, 77, 70, 46, 10, 6, 22, 14, 28, 28, 33, 57, 25, 24, 51, 16, 4, 24, 0, 30, 0, 12, 30, 46, 37, 57, 34, 46, 56, 40, 98, 126, 96, 109, 102, 14, 42, 38, 54, 46, 60, 60, 1, 24, 48, 31, 51, 61, 59, 16, 53, 52, 59, 32, 196, 223, 136, 148, 142, 131, 140, 228, 204, 192, 204, 212, 194, 194, 251, 226, 214, 239, 202, 216, 208, 204, 221, 222, 198, 218, 223, 223, 150, 138, 148, 153, 170, 194, 230, 234, 226, 250, 232, 232, 221, 196, 236, 192, 229, 243, 237, 243, 243, 239, 225, 185, 163, 191, 176, 189, 219, 253, 243, 253, 227, 243, 241, 202, 190, 130, 133, 140, 175, 140, 152, 132, 148, 138, 148, 152, 198, 218, 196, 201, 218, 178, 150, 154, 146, 138, 152, 152, 173, 182, 136, 129, 147, 153, 135, 144, 139, 168, 188, 160, 184, 166, 184, 180, 226, 254, 224, 237, 230, 142, 170, 166, 182, 174, 188, 188, 129, 153, 185, 184, 147, 176, 164, 184, 160, 190, 160, 172, 10, 22, 8, 5, 14, 102, 66, 78, 78, 86, 68, 68, 121, 100, 69, 73, 95, 85, 92, 88, 76, 122, 82, 73, 64, 74, 16, 12, 22, 27, 20, 124, 100, 104, 100, 124, 106, 106, 83, 78, 99, 111, 101, 111, 98, 102, 118, 64, 116, 111, 106, 96, 76, 122, 112, 124, 102, 118, 116, 92, 119, 99, 96, 112, 24, 75, 85, 73, 66, 79, 37, 3, 1, 15, 21, 5, 3, 56, 48, 4, 9, 16, 61, 23, 10, 13, 5, 93, 79, 83, 92, 81, 63, 25, 23, 25, 63, 47, 45, 22, 26, 46, 63, 38, 7, 45, 52, 51, 63, 21, 33, 41, 59, 47, 61, 61, 19, 62, 40, 41, 55, 33, 112, 108, 118, 123, 116, 28, 196, 200, 196, 220, 202, 202, 243, 249, 195, 208, 203, 228, 200, 211, 214, 220, 251, 200, 203, 208, 217, 209, 217, 217, 230, 220, 229, 194, 211, 197, 148, 136, 170, 167, 168, 192, 224, 236, 224, 248, 230, 230, 223, 213, 231, 244, 239, 192, 244, 239, 234, 224, 223, 236, 239, 244, 245, 253, 245, 245, 194, 248, 215, 250, 132, 159, 137, 138, 154, 207, 209, 205, 206, 195, 169, 143, 133, 139, 145, 129, 159, 164, 188, 150, 157, 138, 145, 152, 156, 135, 182, 152, 154, 146, 212, 200, 234, 231, 232, 128, 160, 172, 160, 184, 166, 166, 159, 133, 169, 164, 177, 168, 191, 181, 172, 159, 183, 179, 185, 139, 183, 161, 163, 184, 185, 185, 139, 153, 75, 95, 77, 90, 90, 15, 17, 13, 14, 3, 105, 79, 69, 75, 81, 65, 95, 100, 124, 86, 93, 74, 81, 88, 92, 71, 115, 94, 88, 67, 81, 91, 126, 84, 75, 104, 109, 103, 105, 93, 99, 119, 104, 33, 59, 39, 40, 37, 83, 117, 123, 117, 107, 123, 121, 66, 81, 124, 125, 124, 99, 121, 125, 118, 11, 31, 1, 6, 0, 79, 81, 77, 78, 67, 41, 15, 5, 11, 17, 1, 31, 36, 59, 22, 19, 18, 9, 19, 27, 16, 17, 5, 31, 24, 26, 39, 47, 39, 41, 61, 43, 43, 1, 44, 54, 55, 37, 51, 102, 122, 100, 105, 122, 18, 54, 58, 50, 42, 56, 56, 13, 16, 63, 60, 59, 34, 58, 60, 201, 202, 220, 192, 193, 193, 252, 204, 208, 215, 201, 194, 207, 215, 197, 209, 211, 213, 223, 252, 211, 222, 213, 209, 243, 215, 212, 195, 211, 196, 199, 149, 183, 171, 164, 169, 199, 225, 239, 225, 247, 231, 229, 222, 197, 232, 233, 232, 239, 245, 241, 250, 255, 235, 245, 242, 252, 195, 241, 227, 226, 254, 247, 252, 154, 138, 156, 128, 128, 136, 175, 130, 140, 151, 129, 130, 146, 199, 217, 197, 214, 219, 177, 151, 157, 147, 137, 153, 151, 172, 179, 158, 155, 154, 129, 155, 163, 168, 169, 189, 167, 160, 162, 157, 163, 177, 180, 168, 165, 174, 180, 164, 174, 178, 182, 190, 139, 172, 185, 175, 242, 238, 240, 253, 246, 158, 186, 182, 70, 94, 76, 76, 113, 123, 73, 94, 86, 96, 79, 69, 67, 7, 25, 5, 22, 27, 113, 87, 93, 83, 73, 89, 87, 108, 115, 94, 88, 67, 85, 86, 126, 84, 94, 96, 111, 80, 95, 104, 99, 113, 99, 105, 38, 58, 36, 41, 58, 82, 118, 122, 114, 106, 120, 120, 77, 94, 113, 101, 98, 114, 102, 74, 60, 2, 9, 54, 61, 10, 13, 31, 1, 11, 64, 92, 70, 37, 45, 41, 54, 62, 60, 56, 29, 28, 19, 8, 28, 7, 51, 30, 24, 3, 21, 22, 62, 6, 45, 58, 61, 46, 43, 40, 18, 43, 47, 47, 35, 9, 43, 49, 63, 29, 49, 60, 50, 59, 20, 50, 63, 54, 29, 62, 52, 62, 56, 48, 229, 205, 206, 192, 205, 202, 234, 204, 218, 236, 208, 196, 212, 198, 208, 204, 212, 220, 236, 203, 203, 204, 200, 232, 220, 216, 222, 222, 193, 217, 224, 218, 254, 234, 228, 200, 226, 227, 227, 238, 227, 247, 229, 229, 212, 226, 226, 240, 244, 255, 253, 253, 204, 250, 250, 232, 252, 247, 245, 245, 182, 214, 249, 250, 159, 133, 156, 173, 161, 172, 191, 160, 131, 151, 148, 132, 148, 211, 208, 210, 158, 207, 201, 203, 157, 210, 200, 159, 192, 150, 221, 197, 193, 198, 196, 216, 242, 175, 254, 253, 227, 174, 255, 250, 245, 247, 246, 160, 245, 166, 240, 161, 227, 184, 186, 189, 232, 187, 236, 191, 183, 254, 178, 231, 179, 181, 249, 225, 31, 79, 29, 4, 79, 78, 24, 79, 15, 18, 66, 16, 18, 23, 65, 65, 13, 9, 9, 0, 7, 10, 90, 11, 2, 87, 85, 8, 14, 26, 0, 5, 108, 62, 37, 61, 60, 56, 52, 32, 59, 55, 56, 101, 43, 49, 54, 97, 34, 126, 41, 44, 47, 45, 127, 47, 35 };
			// The loop visits every byte, including any that lie past the last accessor's slice,
			// so the whole array is unmasked regardless of which values are ever read.
			for (int index = 0; index < StringTable.data.Length; index++)
			{
				// Each byte is XORed with its own position and with 170. The cast to byte keeps
				// only the low 8 bits, so past position 255 only the low byte of the position
				// matters. For example, at position 300 the mask is 300 ^ 170 = 390, truncated to
				// 134. XOR undoes itself, so running this loop a second time would restore the
				// stored bytes and corrupt every later decode.
				StringTable.data[index] = (byte)(StringTable.data[index] ^ index ^ 170);
			}
		}
	}
}
