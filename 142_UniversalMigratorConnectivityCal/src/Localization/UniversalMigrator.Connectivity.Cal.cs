/*
 * Keeps 209 text entries packed back to back in one byte array as UTF-8, masked until the static
 * constructor runs. That constructor creates an empty cache of 209 slots, fills the array, and
 * unmasks every byte in place by XOR with its own position and the constant 170. Each numbered
 * getter passes a fixed slot number, byte offset and byte length to DecodeString on its first
 * call. DecodeString turns that slice into a string and stores it in the cache, so later calls
 * return the stored string without decoding again. Callers can use the getters in any order,
 * because the runtime finishes the static constructor before any getter can read the fields.
 */
namespace Localization
{
	/// <summary>
	/// The layout attribute only controls how instances would be laid out and marshaled. This class
	/// declares static members only, so the attribute has no bearing on the byte array, the cache
	/// or the decoding below.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Holds every entry's bytes in one contiguous run, masked as written in the initializer
		/// and plain UTF-8 once the constructor loop has run. Entries are found only through the
		/// offset and length constants in the getters. The field is internal and writable, so any
		/// later change to its bytes alters what not-yet-cached entries decode to, while entries
		/// already cached keep their earlier text.
		/// </summary>
		internal static byte[] EncodedBytes;

		/// <summary>
		/// Holds one slot per getter, 209 in all, and every slot starts out null. Null means the
		/// entry has not been decoded yet; from the first call on, the slot holds its string. Each
		/// getter's suffix and the first argument it passes to DecodeString must be the same
		/// number, otherwise one getter would fill or read another getter's slot.
		/// </summary>
		internal static string[] CachedStrings;

		/// <summary>
		/// Decodes one slice and records it in the cache, returning the same string it stored.
		/// Offset and length count bytes, not characters, so a slice containing multi-byte UTF-8
		/// sequences yields a string shorter than its byte length. There are no range checks here:
		/// a slice running past the end of the array makes GetString throw
		/// ArgumentOutOfRangeException, and an index of 209 or more throws IndexOutOfRangeException
		/// at the store.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			// The shared UTF8 encoding replaces malformed byte sequences with the replacement
			// character rather than throwing. A slice whose bounds cut a multi-byte character in
			// half therefore decodes to text containing replacement characters instead of failing,
			// so wrong offsets show up as garbled text rather than as an error.
			string text = System.Text.Encoding.UTF8.GetString(StringTable.EncodedBytes, offset, length);
			// Storing the string before returning it lets the getter's null test find it on every
			// later call. If two threads miss the cache at the same moment, both decode the same
			// bytes into equal strings and the later store replaces the earlier one. Callers may
			// then hold different string instances with equal contents.
			StringTable.CachedStrings[index] = text;
			return text;
		}

		/// <summary>
		/// Each getter follows the same three steps: read its slot, decode on a miss, and return
		/// the result. Slot 0 starts at byte 0 and spans 26 bytes, covering bytes 0 through 25, so
		/// the next entry begins at 26.
		/// </summary>
		public static string GetCachedString0()
		{
			string result;
			// The assignment inside the condition reads the slot once and keeps it in result, so a
			// hit returns without touching EncodedBytes. Every stored value is a non-null string,
			// so for each slot the decode branch runs only once, unless two threads race on the
			// first call.
			if ((result = StringTable.CachedStrings[0]) == null)
			{
				result = StringTable.DecodeString(0, 0, 26);
			}
			return result;
		}

		public static string GetCachedString1()
		{
			string result;
			if ((result = StringTable.CachedStrings[1]) == null)
			{
				// The offset 26 is 0 plus 26, where slot 0 ends. With 13 bytes the slice covers
				// bytes 26 through 38, so the next slice starts at 39. Every later offset follows
				// the same rule: the previous offset plus the previous length. This leaves no gaps
				// and no overlaps across the array.
				result = StringTable.DecodeString(1, 26, 13);
			}
			return result;
		}

		public static string GetCachedString2()
		{
			string result;
			if ((result = StringTable.CachedStrings[2]) == null)
			{
				// A length of 0 makes this slice empty, so no bytes are read and offset 39 is left
				// for slot 3. GetString still returns a non-null string for a zero count, so the
				// slot is filled and the branch does not run again on later calls.
				result = StringTable.DecodeString(2, 39, 0);
			}
			return result;
		}

		public static string GetCachedString3()
		{
			string result;
			if ((result = StringTable.CachedStrings[3]) == null)
			{
				// This slice starts at 39, the same offset as slot 2, because the empty slice
				// before it used no bytes. 39 plus 14 gives 53, where slot 4 begins.
				result = StringTable.DecodeString(3, 39, 14);
			}
			return result;
		}

		public static string GetCachedString4()
		{
			string result;
			if ((result = StringTable.CachedStrings[4]) == null)
			{
				// A three-byte slice covering bytes 53 through 55. Because the length counts
				// bytes, the resulting string can have fewer than three characters if any of them
				// take more than one byte in UTF-8.
				result = StringTable.DecodeString(4, 53, 3);
			}
			return result;
		}

		public static string GetCachedString5()
		{
			string result;
			if ((result = StringTable.CachedStrings[5]) == null)
			{
				result = StringTable.DecodeString(5, 56, 11);
			}
			return result;
		}

		public static string GetCachedString6()
		{
			string result;
			if ((result = StringTable.CachedStrings[6]) == null)
			{
				// Two bytes, 67 and 68. The end value 67 plus 2 is 69, which is exactly the offset
				// slot 7 passes, as the packing rule requires.
				result = StringTable.DecodeString(6, 67, 2);
			}
			return result;
		}

		public static string GetCachedString7()
		{
			string result;
			if ((result = StringTable.CachedStrings[7]) == null)
			{
				result = StringTable.DecodeString(7, 69, 8);
			}
			return result;
		}

		public static string GetCachedString8()
		{
			string result;
			if ((result = StringTable.CachedStrings[8]) == null)
			{
				result = StringTable.DecodeString(8, 77, 9);
			}
			return result;
		}

		public static string GetCachedString9()
		{
			string result;
			if ((result = StringTable.CachedStrings[9]) == null)
			{
				// 86 plus 8 gives 94, the start of slot 10. When an entry changes length, the
				// offsets of every slot after it have to move by the same difference.
				result = StringTable.DecodeString(9, 86, 8);
			}
			return result;
		}

		public static string GetCachedString10()
		{
			string result;
			if ((result = StringTable.CachedStrings[10]) == null)
			{
				result = StringTable.DecodeString(10, 94, 11);
			}
			return result;
		}

		public static string GetCachedString11()
		{
			string result;
			if ((result = StringTable.CachedStrings[11]) == null)
			{
				// Slot 10 ends at 94 plus 11, which is 105, the offset used here. Sixteen bytes
				// then run through 120, so slot 12 starts at 121.
				result = StringTable.DecodeString(11, 105, 16);
			}
			return result;
		}

		public static string GetCachedString12()
		{
			string result;
			if ((result = StringTable.CachedStrings[12]) == null)
			{
				result = StringTable.DecodeString(12, 121, 11);
			}
			return result;
		}

		public static string GetCachedString13()
		{
			string result;
			if ((result = StringTable.CachedStrings[13]) == null)
			{
				result = StringTable.DecodeString(13, 132, 9);
			}
			return result;
		}

		public static string GetCachedString14()
		{
			string result;
			if ((result = StringTable.CachedStrings[14]) == null)
			{
				result = StringTable.DecodeString(14, 141, 13);
			}
			return result;
		}

		public static string GetCachedString15()
		{
			string result;
			if ((result = StringTable.CachedStrings[15]) == null)
			{
				// 154 plus 12 gives 166, the next offset. Adding entries is done by appending
				// bytes at the end, adding a getter with the next slot number, and enlarging the
				// cache allocation in the constructor to match.
				result = StringTable.DecodeString(15, 154, 12);
			}
			return result;
		}

		public static string GetCachedString16()
		{
			string result;
			if ((result = StringTable.CachedStrings[16]) == null)
			{
				result = StringTable.DecodeString(16, 166, 10);
			}
			return result;
		}

		public static string GetCachedString17()
		{
			string result;
			if ((result = StringTable.CachedStrings[17]) == null)
			{
				// A four-byte slice, bytes 176 through 179. The mask applied to these bytes
				// depends on their absolute positions, so moving an entry to a different offset
				// would also mean re-masking its bytes for the new positions.
				result = StringTable.DecodeString(17, 176, 4);
			}
			return result;
		}

		public static string GetCachedString18()
		{
			string result;
			if ((result = StringTable.CachedStrings[18]) == null)
			{
				result = StringTable.DecodeString(18, 180, 13);
			}
			return result;
		}

		public static string GetCachedString19()
		{
			string result;
			if ((result = StringTable.CachedStrings[19]) == null)
			{
				// Twenty bytes starting at 193. 193 plus 20 gives 213, the offset of slot 20.
				result = StringTable.DecodeString(19, 193, 20);
			}
			return result;
		}

		public static string GetCachedString20()
		{
			string result;
			if ((result = StringTable.CachedStrings[20]) == null)
			{
				result = StringTable.DecodeString(20, 213, 18);
			}
			return result;
		}

		public static string GetCachedString21()
		{
			string result;
			if ((result = StringTable.CachedStrings[21]) == null)
			{
				result = StringTable.DecodeString(21, 231, 23);
			}
			return result;
		}

		public static string GetCachedString22()
		{
			string result;
			if ((result = StringTable.CachedStrings[22]) == null)
			{
				// Twenty-eight bytes starting at 254, which is 231 plus 23 from slot 21. The slice
				// runs through byte 281, so slot 23 opens at 282.
				result = StringTable.DecodeString(22, 254, 28);
			}
			return result;
		}

		public static string GetCachedString23()
		{
			string result;
			if ((result = StringTable.CachedStrings[23]) == null)
			{
				result = StringTable.DecodeString(23, 282, 15);
			}
			return result;
		}

		public static string GetCachedString24()
		{
			string result;
			if ((result = StringTable.CachedStrings[24]) == null)
			{
				// A single call decodes just this one slice; no other entry is decoded or cached
				// as a side effect. The remaining 208 slots stay null until their own getters are
				// called.
				result = StringTable.DecodeString(24, 297, 9);
			}
			return result;
		}

		public static string GetCachedString25()
		{
			string result;
			if ((result = StringTable.CachedStrings[25]) == null)
			{
				result = StringTable.DecodeString(25, 306, 18);
			}
			return result;
		}

		public static string GetCachedString26()
		{
			string result;
			if ((result = StringTable.CachedStrings[26]) == null)
			{
				result = StringTable.DecodeString(26, 324, 16);
			}
			return result;
		}

		public static string GetCachedString27()
		{
			string result;
			if ((result = StringTable.CachedStrings[27]) == null)
			{
				result = StringTable.DecodeString(27, 340, 15);
			}
			return result;
		}

		public static string GetCachedString28()
		{
			string result;
			if ((result = StringTable.CachedStrings[28]) == null)
			{
				// Fifteen bytes from 355, ending at 369. Slot 29 starts at 370, as its offset
				// shows.
				result = StringTable.DecodeString(28, 355, 15);
			}
			return result;
		}

		public static string GetCachedString29()
		{
			string result;
			if ((result = StringTable.CachedStrings[29]) == null)
			{
				result = StringTable.DecodeString(29, 370, 10);
			}
			return result;
		}

		public static string GetCachedString30()
		{
			string result;
			if ((result = StringTable.CachedStrings[30]) == null)
			{
				result = StringTable.DecodeString(30, 380, 15);
			}
			return result;
		}

		public static string GetCachedString31()
		{
			string result;
			if ((result = StringTable.CachedStrings[31]) == null)
			{
				result = StringTable.DecodeString(31, 395, 15);
			}
			return result;
		}

		public static string GetCachedString32()
		{
			string result;
			if ((result = StringTable.CachedStrings[32]) == null)
			{
				result = StringTable.DecodeString(32, 410, 22);
			}
			return result;
		}

		public static string GetCachedString33()
		{
			string result;
			if ((result = StringTable.CachedStrings[33]) == null)
			{
				result = StringTable.DecodeString(33, 432, 13);
			}
			return result;
		}

		public static string GetCachedString34()
		{
			string result;
			if ((result = StringTable.CachedStrings[34]) == null)
			{
				// Five bytes, 445 through 449. Slot 35 uses the same length and starts at 450, so
				// the two entries sit directly next to each other without sharing any byte.
				result = StringTable.DecodeString(34, 445, 5);
			}
			return result;
		}

		public static string GetCachedString35()
		{
			string result;
			if ((result = StringTable.CachedStrings[35]) == null)
			{
				result = StringTable.DecodeString(35, 450, 5);
			}
			return result;
		}

		public static string GetCachedString36()
		{
			string result;
			if ((result = StringTable.CachedStrings[36]) == null)
			{
				result = StringTable.DecodeString(36, 455, 15);
			}
			return result;
		}

		public static string GetCachedString37()
		{
			string result;
			if ((result = StringTable.CachedStrings[37]) == null)
			{
				result = StringTable.DecodeString(37, 470, 10);
			}
			return result;
		}

		public static string GetCachedString38()
		{
			string result;
			if ((result = StringTable.CachedStrings[38]) == null)
			{
				result = StringTable.DecodeString(38, 480, 10);
			}
			return result;
		}

		public static string GetCachedString39()
		{
			string result;
			if ((result = StringTable.CachedStrings[39]) == null)
			{
				result = StringTable.DecodeString(39, 490, 11);
			}
			return result;
		}

		public static string GetCachedString40()
		{
			string result;
			if ((result = StringTable.CachedStrings[40]) == null)
			{
				// Six bytes from 501, through 506. 501 plus 6 gives 507, the offset passed by slot
				// 41.
				result = StringTable.DecodeString(40, 501, 6);
			}
			return result;
		}

		public static string GetCachedString41()
		{
			string result;
			if ((result = StringTable.CachedStrings[41]) == null)
			{
				result = StringTable.DecodeString(41, 507, 16);
			}
			return result;
		}

		public static string GetCachedString42()
		{
			string result;
			if ((result = StringTable.CachedStrings[42]) == null)
			{
				result = StringTable.DecodeString(42, 523, 5);
			}
			return result;
		}

		public static string GetCachedString43()
		{
			string result;
			if ((result = StringTable.CachedStrings[43]) == null)
			{
				result = StringTable.DecodeString(43, 528, 15);
			}
			return result;
		}

		public static string GetCachedString44()
		{
			string result;
			if ((result = StringTable.CachedStrings[44]) == null)
			{
				// Four bytes at 543 through 546. Like every getter, it returns the exact cached
				// instance on repeat calls, so reference comparisons between two results of this
				// getter hold once the slot is filled.
				result = StringTable.DecodeString(44, 543, 4);
			}
			return result;
		}

		public static string GetCachedString45()
		{
			string result;
			if ((result = StringTable.CachedStrings[45]) == null)
			{
				result = StringTable.DecodeString(45, 547, 14);
			}
			return result;
		}

		public static string GetCachedString46()
		{
			string result;
			if ((result = StringTable.CachedStrings[46]) == null)
			{
				result = StringTable.DecodeString(46, 561, 4);
			}
			return result;
		}

		public static string GetCachedString47()
		{
			string result;
			if ((result = StringTable.CachedStrings[47]) == null)
			{
				result = StringTable.DecodeString(47, 565, 14);
			}
			return result;
		}

		public static string GetCachedString48()
		{
			string result;
			if ((result = StringTable.CachedStrings[48]) == null)
			{
				result = StringTable.DecodeString(48, 579, 12);
			}
			return result;
		}

		public static string GetCachedString49()
		{
			string result;
			if ((result = StringTable.CachedStrings[49]) == null)
			{
				result = StringTable.DecodeString(49, 591, 6);
			}
			return result;
		}

		public static string GetCachedString50()
		{
			string result;
			if ((result = StringTable.CachedStrings[50]) == null)
			{
				// Nineteen bytes from 597, ending at 615, so slot 51 starts at 616.
				result = StringTable.DecodeString(50, 597, 19);
			}
			return result;
		}

		public static string GetCachedString51()
		{
			string result;
			if ((result = StringTable.CachedStrings[51]) == null)
			{
				result = StringTable.DecodeString(51, 616, 7);
			}
			return result;
		}

		public static string GetCachedString52()
		{
			string result;
			if ((result = StringTable.CachedStrings[52]) == null)
			{
				result = StringTable.DecodeString(52, 623, 10);
			}
			return result;
		}

		public static string GetCachedString53()
		{
			string result;
			if ((result = StringTable.CachedStrings[53]) == null)
			{
				result = StringTable.DecodeString(53, 633, 17);
			}
			return result;
		}

		public static string GetCachedString54()
		{
			string result;
			if ((result = StringTable.CachedStrings[54]) == null)
			{
				result = StringTable.DecodeString(54, 650, 13);
			}
			return result;
		}

		public static string GetCachedString55()
		{
			string result;
			if ((result = StringTable.CachedStrings[55]) == null)
			{
				result = StringTable.DecodeString(55, 663, 11);
			}
			return result;
		}

		public static string GetCachedString56()
		{
			string result;
			if ((result = StringTable.CachedStrings[56]) == null)
			{
				// Thirteen bytes starting at 674. 674 plus 13 gives 687, the next offset.
				result = StringTable.DecodeString(56, 674, 13);
			}
			return result;
		}

		public static string GetCachedString57()
		{
			string result;
			if ((result = StringTable.CachedStrings[57]) == null)
			{
				result = StringTable.DecodeString(57, 687, 16);
			}
			return result;
		}

		public static string GetCachedString58()
		{
			string result;
			if ((result = StringTable.CachedStrings[58]) == null)
			{
				result = StringTable.DecodeString(58, 703, 11);
			}
			return result;
		}

		public static string GetCachedString59()
		{
			string result;
			if ((result = StringTable.CachedStrings[59]) == null)
			{
				result = StringTable.DecodeString(59, 714, 6);
			}
			return result;
		}

		public static string GetCachedString60()
		{
			string result;
			if ((result = StringTable.CachedStrings[60]) == null)
			{
				result = StringTable.DecodeString(60, 720, 10);
			}
			return result;
		}

		public static string GetCachedString61()
		{
			string result;
			if ((result = StringTable.CachedStrings[61]) == null)
			{
				// Sixteen bytes from 730 through 745. Slot 62 begins at 746.
				result = StringTable.DecodeString(61, 730, 16);
			}
			return result;
		}

		public static string GetCachedString62()
		{
			string result;
			if ((result = StringTable.CachedStrings[62]) == null)
			{
				result = StringTable.DecodeString(62, 746, 10);
			}
			return result;
		}

		public static string GetCachedString63()
		{
			string result;
			if ((result = StringTable.CachedStrings[63]) == null)
			{
				result = StringTable.DecodeString(63, 756, 11);
			}
			return result;
		}

		public static string GetCachedString64()
		{
			string result;
			if ((result = StringTable.CachedStrings[64]) == null)
			{
				result = StringTable.DecodeString(64, 767, 10);
			}
			return result;
		}

		public static string GetCachedString65()
		{
			string result;
			if ((result = StringTable.CachedStrings[65]) == null)
			{
				result = StringTable.DecodeString(65, 777, 8);
			}
			return result;
		}

		public static string GetCachedString66()
		{
			string result;
			if ((result = StringTable.CachedStrings[66]) == null)
			{
				result = StringTable.DecodeString(66, 785, 13);
			}
			return result;
		}

		public static string GetCachedString67()
		{
			string result;
			if ((result = StringTable.CachedStrings[67]) == null)
			{
				result = StringTable.DecodeString(67, 798, 16);
			}
			return result;
		}

		public static string GetCachedString68()
		{
			string result;
			if ((result = StringTable.CachedStrings[68]) == null)
			{
				result = StringTable.DecodeString(68, 814, 14);
			}
			return result;
		}

		public static string GetCachedString69()
		{
			string result;
			if ((result = StringTable.CachedStrings[69]) == null)
			{
				// Thirteen bytes from 828. The slot number, 69, is also the cache index used by
				// the null test above, so both places must be changed together.
				result = StringTable.DecodeString(69, 828, 13);
			}
			return result;
		}

		public static string GetCachedString70()
		{
			string result;
			if ((result = StringTable.CachedStrings[70]) == null)
			{
				result = StringTable.DecodeString(70, 841, 15);
			}
			return result;
		}

		public static string GetCachedString71()
		{
			string result;
			if ((result = StringTable.CachedStrings[71]) == null)
			{
				result = StringTable.DecodeString(71, 856, 14);
			}
			return result;
		}

		public static string GetCachedString72()
		{
			string result;
			if ((result = StringTable.CachedStrings[72]) == null)
			{
				result = StringTable.DecodeString(72, 870, 14);
			}
			return result;
		}

		public static string GetCachedString73()
		{
			string result;
			if ((result = StringTable.CachedStrings[73]) == null)
			{
				result = StringTable.DecodeString(73, 884, 14);
			}
			return result;
		}

		public static string GetCachedString74()
		{
			string result;
			if ((result = StringTable.CachedStrings[74]) == null)
			{
				// Twenty-seven bytes from 898 through 924, one of the longer entries. 898 plus 27
				// gives 925, the start of slot 75.
				result = StringTable.DecodeString(74, 898, 27);
			}
			return result;
		}

		public static string GetCachedString75()
		{
			string result;
			if ((result = StringTable.CachedStrings[75]) == null)
			{
				result = StringTable.DecodeString(75, 925, 23);
			}
			return result;
		}

		public static string GetCachedString76()
		{
			string result;
			if ((result = StringTable.CachedStrings[76]) == null)
			{
				result = StringTable.DecodeString(76, 948, 21);
			}
			return result;
		}

		public static string GetCachedString77()
		{
			string result;
			if ((result = StringTable.CachedStrings[77]) == null)
			{
				result = StringTable.DecodeString(77, 969, 23);
			}
			return result;
		}

		public static string GetCachedString78()
		{
			string result;
			if ((result = StringTable.CachedStrings[78]) == null)
			{
				// Twenty-three bytes from 992. Positions from 768 to 1023 use the same mask
				// pattern as positions 0 to 255, because only the low eight bits of the position
				// affect the mask.
				result = StringTable.DecodeString(78, 992, 23);
			}
			return result;
		}

		public static string GetCachedString79()
		{
			string result;
			if ((result = StringTable.CachedStrings[79]) == null)
			{
				result = StringTable.DecodeString(79, 1015, 23);
			}
			return result;
		}

		public static string GetCachedString80()
		{
			string result;
			if ((result = StringTable.CachedStrings[80]) == null)
			{
				result = StringTable.DecodeString(80, 1038, 21);
			}
			return result;
		}

		public static string GetCachedString81()
		{
			string result;
			if ((result = StringTable.CachedStrings[81]) == null)
			{
				result = StringTable.DecodeString(81, 1059, 15);
			}
			return result;
		}

		public static string GetCachedString82()
		{
			string result;
			if ((result = StringTable.CachedStrings[82]) == null)
			{
				// Eleven bytes at 1074 through 1084. Slots 83 and 84 are also 11 bytes long, at
				// offsets 1085 and 1096.
				result = StringTable.DecodeString(82, 1074, 11);
			}
			return result;
		}

		public static string GetCachedString83()
		{
			string result;
			if ((result = StringTable.CachedStrings[83]) == null)
			{
				result = StringTable.DecodeString(83, 1085, 11);
			}
			return result;
		}

		public static string GetCachedString84()
		{
			string result;
			if ((result = StringTable.CachedStrings[84]) == null)
			{
				result = StringTable.DecodeString(84, 1096, 11);
			}
			return result;
		}

		public static string GetCachedString85()
		{
			string result;
			if ((result = StringTable.CachedStrings[85]) == null)
			{
				result = StringTable.DecodeString(85, 1107, 15);
			}
			return result;
		}

		public static string GetCachedString86()
		{
			string result;
			if ((result = StringTable.CachedStrings[86]) == null)
			{
				result = StringTable.DecodeString(86, 1122, 13);
			}
			return result;
		}

		public static string GetCachedString87()
		{
			string result;
			if ((result = StringTable.CachedStrings[87]) == null)
			{
				result = StringTable.DecodeString(87, 1135, 8);
			}
			return result;
		}

		public static string GetCachedString88()
		{
			string result;
			if ((result = StringTable.CachedStrings[88]) == null)
			{
				result = StringTable.DecodeString(88, 1143, 9);
			}
			return result;
		}

		public static string GetCachedString89()
		{
			string result;
			if ((result = StringTable.CachedStrings[89]) == null)
			{
				// Twenty bytes from 1152, ending at 1171, so slot 90 begins at 1172.
				result = StringTable.DecodeString(89, 1152, 20);
			}
			return result;
		}

		public static string GetCachedString90()
		{
			string result;
			if ((result = StringTable.CachedStrings[90]) == null)
			{
				result = StringTable.DecodeString(90, 1172, 14);
			}
			return result;
		}

		public static string GetCachedString91()
		{
			string result;
			if ((result = StringTable.CachedStrings[91]) == null)
			{
				result = StringTable.DecodeString(91, 1186, 18);
			}
			return result;
		}

		public static string GetCachedString92()
		{
			string result;
			if ((result = StringTable.CachedStrings[92]) == null)
			{
				result = StringTable.DecodeString(92, 1204, 18);
			}
			return result;
		}

		public static string GetCachedString93()
		{
			string result;
			if ((result = StringTable.CachedStrings[93]) == null)
			{
				result = StringTable.DecodeString(93, 1222, 15);
			}
			return result;
		}

		public static string GetCachedString94()
		{
			string result;
			if ((result = StringTable.CachedStrings[94]) == null)
			{
				result = StringTable.DecodeString(94, 1237, 13);
			}
			return result;
		}

		public static string GetCachedString95()
		{
			string result;
			if ((result = StringTable.CachedStrings[95]) == null)
			{
				result = StringTable.DecodeString(95, 1250, 10);
			}
			return result;
		}

		public static string GetCachedString96()
		{
			string result;
			if ((result = StringTable.CachedStrings[96]) == null)
			{
				result = StringTable.DecodeString(96, 1260, 13);
			}
			return result;
		}

		public static string GetCachedString97()
		{
			string result;
			if ((result = StringTable.CachedStrings[97]) == null)
			{
				// Thirty-six bytes, 1273 through 1308. Slot 98 starts at 1309, and its 33 bytes
				// end at 1341.
				result = StringTable.DecodeString(97, 1273, 36);
			}
			return result;
		}

		public static string GetCachedString98()
		{
			string result;
			if ((result = StringTable.CachedStrings[98]) == null)
			{
				result = StringTable.DecodeString(98, 1309, 33);
			}
			return result;
		}

		public static string GetCachedString99()
		{
			string result;
			if ((result = StringTable.CachedStrings[99]) == null)
			{
				result = StringTable.DecodeString(99, 1342, 23);
			}
			return result;
		}

		public static string GetCachedString100()
		{
			string result;
			if ((result = StringTable.CachedStrings[100]) == null)
			{
				result = StringTable.DecodeString(100, 1365, 19);
			}
			return result;
		}

		public static string GetCachedString101()
		{
			string result;
			if ((result = StringTable.CachedStrings[101]) == null)
			{
				result = StringTable.DecodeString(101, 1384, 15);
			}
			return result;
		}

		public static string GetCachedString102()
		{
			string result;
			if ((result = StringTable.CachedStrings[102]) == null)
			{
				result = StringTable.DecodeString(102, 1399, 11);
			}
			return result;
		}

		public static string GetCachedString103()
		{
			string result;
			if ((result = StringTable.CachedStrings[103]) == null)
			{
				// Thirty-four bytes from 1410. 1410 plus 34 gives 1444, the offset slot 104 uses.
				result = StringTable.DecodeString(103, 1410, 34);
			}
			return result;
		}

		public static string GetCachedString104()
		{
			string result;
			if ((result = StringTable.CachedStrings[104]) == null)
			{
				result = StringTable.DecodeString(104, 1444, 12);
			}
			return result;
		}

		public static string GetCachedString105()
		{
			string result;
			if ((result = StringTable.CachedStrings[105]) == null)
			{
				result = StringTable.DecodeString(105, 1456, 10);
			}
			return result;
		}

		public static string GetCachedString106()
		{
			string result;
			if ((result = StringTable.CachedStrings[106]) == null)
			{
				result = StringTable.DecodeString(106, 1466, 15);
			}
			return result;
		}

		public static string GetCachedString107()
		{
			string result;
			if ((result = StringTable.CachedStrings[107]) == null)
			{
				result = StringTable.DecodeString(107, 1481, 27);
			}
			return result;
		}

		public static string GetCachedString108()
		{
			string result;
			if ((result = StringTable.CachedStrings[108]) == null)
			{
				result = StringTable.DecodeString(108, 1508, 17);
			}
			return result;
		}

		public static string GetCachedString109()
		{
			string result;
			if ((result = StringTable.CachedStrings[109]) == null)
			{
				// Twenty-five bytes from 1525, ending at 1549. Slot 110 starts at 1550.
				result = StringTable.DecodeString(109, 1525, 25);
			}
			return result;
		}

		public static string GetCachedString110()
		{
			string result;
			if ((result = StringTable.CachedStrings[110]) == null)
			{
				result = StringTable.DecodeString(110, 1550, 21);
			}
			return result;
		}

		public static string GetCachedString111()
		{
			string result;
			if ((result = StringTable.CachedStrings[111]) == null)
			{
				result = StringTable.DecodeString(111, 1571, 21);
			}
			return result;
		}

		public static string GetCachedString112()
		{
			string result;
			if ((result = StringTable.CachedStrings[112]) == null)
			{
				result = StringTable.DecodeString(112, 1592, 31);
			}
			return result;
		}

		public static string GetCachedString113()
		{
			string result;
			if ((result = StringTable.CachedStrings[113]) == null)
			{
				result = StringTable.DecodeString(113, 1623, 23);
			}
			return result;
		}

		public static string GetCachedString114()
		{
			string result;
			if ((result = StringTable.CachedStrings[114]) == null)
			{
				// Thirty bytes from 1646. 1646 plus 30 gives 1676, where slot 115 starts its
				// 31-byte slice, which in turn ends at 1706.
				result = StringTable.DecodeString(114, 1646, 30);
			}
			return result;
		}

		public static string GetCachedString115()
		{
			string result;
			if ((result = StringTable.CachedStrings[115]) == null)
			{
				result = StringTable.DecodeString(115, 1676, 31);
			}
			return result;
		}

		public static string GetCachedString116()
		{
			string result;
			if ((result = StringTable.CachedStrings[116]) == null)
			{
				result = StringTable.DecodeString(116, 1707, 21);
			}
			return result;
		}

		public static string GetCachedString117()
		{
			string result;
			if ((result = StringTable.CachedStrings[117]) == null)
			{
				result = StringTable.DecodeString(117, 1728, 23);
			}
			return result;
		}

		public static string GetCachedString118()
		{
			string result;
			if ((result = StringTable.CachedStrings[118]) == null)
			{
				result = StringTable.DecodeString(118, 1751, 11);
			}
			return result;
		}

		public static string GetCachedString119()
		{
			string result;
			if ((result = StringTable.CachedStrings[119]) == null)
			{
				result = StringTable.DecodeString(119, 1762, 16);
			}
			return result;
		}

		public static string GetCachedString120()
		{
			string result;
			if ((result = StringTable.CachedStrings[120]) == null)
			{
				result = StringTable.DecodeString(120, 1778, 13);
			}
			return result;
		}

		public static string GetCachedString121()
		{
			string result;
			if ((result = StringTable.CachedStrings[121]) == null)
			{
				// Thirty-one bytes from 1791 through 1821. Slot 122 starts at 1822 with only six
				// bytes.
				result = StringTable.DecodeString(121, 1791, 31);
			}
			return result;
		}

		public static string GetCachedString122()
		{
			string result;
			if ((result = StringTable.CachedStrings[122]) == null)
			{
				result = StringTable.DecodeString(122, 1822, 6);
			}
			return result;
		}

		public static string GetCachedString123()
		{
			string result;
			if ((result = StringTable.CachedStrings[123]) == null)
			{
				result = StringTable.DecodeString(123, 1828, 9);
			}
			return result;
		}

		public static string GetCachedString124()
		{
			string result;
			if ((result = StringTable.CachedStrings[124]) == null)
			{
				result = StringTable.DecodeString(124, 1837, 10);
			}
			return result;
		}

		public static string GetCachedString125()
		{
			string result;
			if ((result = StringTable.CachedStrings[125]) == null)
			{
				result = StringTable.DecodeString(125, 1847, 9);
			}
			return result;
		}

		public static string GetCachedString126()
		{
			string result;
			if ((result = StringTable.CachedStrings[126]) == null)
			{
				// Thirty-eight bytes from 1856 through 1893, the longest slice in the table. The
				// next offset is 1894.
				result = StringTable.DecodeString(126, 1856, 38);
			}
			return result;
		}

		public static string GetCachedString127()
		{
			string result;
			if ((result = StringTable.CachedStrings[127]) == null)
			{
				result = StringTable.DecodeString(127, 1894, 24);
			}
			return result;
		}

		public static string GetCachedString128()
		{
			string result;
			if ((result = StringTable.CachedStrings[128]) == null)
			{
				result = StringTable.DecodeString(128, 1918, 20);
			}
			return result;
		}

		public static string GetCachedString129()
		{
			string result;
			if ((result = StringTable.CachedStrings[129]) == null)
			{
				result = StringTable.DecodeString(129, 1938, 16);
			}
			return result;
		}

		public static string GetCachedString130()
		{
			string result;
			if ((result = StringTable.CachedStrings[130]) == null)
			{
				// Seven bytes from 1954. 1954 plus 7 gives 1961, the offset of slot 131.
				result = StringTable.DecodeString(130, 1954, 7);
			}
			return result;
		}

		public static string GetCachedString131()
		{
			string result;
			if ((result = StringTable.CachedStrings[131]) == null)
			{
				result = StringTable.DecodeString(131, 1961, 14);
			}
			return result;
		}

		public static string GetCachedString132()
		{
			string result;
			if ((result = StringTable.CachedStrings[132]) == null)
			{
				result = StringTable.DecodeString(132, 1975, 13);
			}
			return result;
		}

		public static string GetCachedString133()
		{
			string result;
			if ((result = StringTable.CachedStrings[133]) == null)
			{
				result = StringTable.DecodeString(133, 1988, 10);
			}
			return result;
		}

		public static string GetCachedString134()
		{
			string result;
			if ((result = StringTable.CachedStrings[134]) == null)
			{
				result = StringTable.DecodeString(134, 1998, 16);
			}
			return result;
		}

		public static string GetCachedString135()
		{
			string result;
			if ((result = StringTable.CachedStrings[135]) == null)
			{
				// Twenty-one bytes from 2014. Slot 136 has the same length and starts at 2035, so
				// together the two entries fill bytes 2014 through 2055.
				result = StringTable.DecodeString(135, 2014, 21);
			}
			return result;
		}

		public static string GetCachedString136()
		{
			string result;
			if ((result = StringTable.CachedStrings[136]) == null)
			{
				result = StringTable.DecodeString(136, 2035, 21);
			}
			return result;
		}

		public static string GetCachedString137()
		{
			string result;
			if ((result = StringTable.CachedStrings[137]) == null)
			{
				result = StringTable.DecodeString(137, 2056, 12);
			}
			return result;
		}

		public static string GetCachedString138()
		{
			string result;
			if ((result = StringTable.CachedStrings[138]) == null)
			{
				result = StringTable.DecodeString(138, 2068, 11);
			}
			return result;
		}

		public static string GetCachedString139()
		{
			string result;
			if ((result = StringTable.CachedStrings[139]) == null)
			{
				result = StringTable.DecodeString(139, 2079, 9);
			}
			return result;
		}

		public static string GetCachedString140()
		{
			string result;
			if ((result = StringTable.CachedStrings[140]) == null)
			{
				result = StringTable.DecodeString(140, 2088, 8);
			}
			return result;
		}

		public static string GetCachedString141()
		{
			string result;
			if ((result = StringTable.CachedStrings[141]) == null)
			{
				// Nineteen bytes from 2096. 2096 plus 19 gives 2115, the next offset.
				result = StringTable.DecodeString(141, 2096, 19);
			}
			return result;
		}

		public static string GetCachedString142()
		{
			string result;
			if ((result = StringTable.CachedStrings[142]) == null)
			{
				result = StringTable.DecodeString(142, 2115, 13);
			}
			return result;
		}

		public static string GetCachedString143()
		{
			string result;
			if ((result = StringTable.CachedStrings[143]) == null)
			{
				result = StringTable.DecodeString(143, 2128, 12);
			}
			return result;
		}

		public static string GetCachedString144()
		{
			string result;
			if ((result = StringTable.CachedStrings[144]) == null)
			{
				result = StringTable.DecodeString(144, 2140, 17);
			}
			return result;
		}

		public static string GetCachedString145()
		{
			string result;
			if ((result = StringTable.CachedStrings[145]) == null)
			{
				result = StringTable.DecodeString(145, 2157, 12);
			}
			return result;
		}

		public static string GetCachedString146()
		{
			string result;
			if ((result = StringTable.CachedStrings[146]) == null)
			{
				result = StringTable.DecodeString(146, 2169, 16);
			}
			return result;
		}

		public static string GetCachedString147()
		{
			string result;
			if ((result = StringTable.CachedStrings[147]) == null)
			{
				result = StringTable.DecodeString(147, 2185, 8);
			}
			return result;
		}

		public static string GetCachedString148()
		{
			string result;
			if ((result = StringTable.CachedStrings[148]) == null)
			{
				result = StringTable.DecodeString(148, 2193, 17);
			}
			return result;
		}

		public static string GetCachedString149()
		{
			string result;
			if ((result = StringTable.CachedStrings[149]) == null)
			{
				result = StringTable.DecodeString(149, 2210, 14);
			}
			return result;
		}

		public static string GetCachedString150()
		{
			string result;
			if ((result = StringTable.CachedStrings[150]) == null)
			{
				// Twenty-four bytes, 2224 through 2247. Slot 151 starts at 2248.
				result = StringTable.DecodeString(150, 2224, 24);
			}
			return result;
		}

		public static string GetCachedString151()
		{
			string result;
			if ((result = StringTable.CachedStrings[151]) == null)
			{
				result = StringTable.DecodeString(151, 2248, 10);
			}
			return result;
		}

		public static string GetCachedString152()
		{
			string result;
			if ((result = StringTable.CachedStrings[152]) == null)
			{
				result = StringTable.DecodeString(152, 2258, 15);
			}
			return result;
		}

		public static string GetCachedString153()
		{
			string result;
			if ((result = StringTable.CachedStrings[153]) == null)
			{
				result = StringTable.DecodeString(153, 2273, 19);
			}
			return result;
		}

		public static string GetCachedString154()
		{
			string result;
			if ((result = StringTable.CachedStrings[154]) == null)
			{
				result = StringTable.DecodeString(154, 2292, 14);
			}
			return result;
		}

		public static string GetCachedString155()
		{
			string result;
			if ((result = StringTable.CachedStrings[155]) == null)
			{
				result = StringTable.DecodeString(155, 2306, 15);
			}
			return result;
		}

		public static string GetCachedString156()
		{
			string result;
			if ((result = StringTable.CachedStrings[156]) == null)
			{
				result = StringTable.DecodeString(156, 2321, 14);
			}
			return result;
		}

		public static string GetCachedString157()
		{
			string result;
			if ((result = StringTable.CachedStrings[157]) == null)
			{
				// Six bytes from 2335, ending at 2340, so slot 158 begins at 2341.
				result = StringTable.DecodeString(157, 2335, 6);
			}
			return result;
		}

		public static string GetCachedString158()
		{
			string result;
			if ((result = StringTable.CachedStrings[158]) == null)
			{
				result = StringTable.DecodeString(158, 2341, 8);
			}
			return result;
		}

		public static string GetCachedString159()
		{
			string result;
			if ((result = StringTable.CachedStrings[159]) == null)
			{
				result = StringTable.DecodeString(159, 2349, 11);
			}
			return result;
		}

		public static string GetCachedString160()
		{
			string result;
			if ((result = StringTable.CachedStrings[160]) == null)
			{
				result = StringTable.DecodeString(160, 2360, 14);
			}
			return result;
		}

		public static string GetCachedString161()
		{
			string result;
			if ((result = StringTable.CachedStrings[161]) == null)
			{
				result = StringTable.DecodeString(161, 2374, 22);
			}
			return result;
		}

		public static string GetCachedString162()
		{
			string result;
			if ((result = StringTable.CachedStrings[162]) == null)
			{
				result = StringTable.DecodeString(162, 2396, 11);
			}
			return result;
		}

		public static string GetCachedString163()
		{
			string result;
			if ((result = StringTable.CachedStrings[163]) == null)
			{
				result = StringTable.DecodeString(163, 2407, 19);
			}
			return result;
		}

		public static string GetCachedString164()
		{
			string result;
			if ((result = StringTable.CachedStrings[164]) == null)
			{
				result = StringTable.DecodeString(164, 2426, 17);
			}
			return result;
		}

		public static string GetCachedString165()
		{
			string result;
			if ((result = StringTable.CachedStrings[165]) == null)
			{
				// Twenty-five bytes from 2443. 2443 plus 25 gives 2468, the offset of slot 166.
				result = StringTable.DecodeString(165, 2443, 25);
			}
			return result;
		}

		public static string GetCachedString166()
		{
			string result;
			if ((result = StringTable.CachedStrings[166]) == null)
			{
				result = StringTable.DecodeString(166, 2468, 13);
			}
			return result;
		}

		public static string GetCachedString167()
		{
			string result;
			if ((result = StringTable.CachedStrings[167]) == null)
			{
				result = StringTable.DecodeString(167, 2481, 17);
			}
			return result;
		}

		public static string GetCachedString168()
		{
			string result;
			if ((result = StringTable.CachedStrings[168]) == null)
			{
				result = StringTable.DecodeString(168, 2498, 17);
			}
			return result;
		}

		public static string GetCachedString169()
		{
			string result;
			if ((result = StringTable.CachedStrings[169]) == null)
			{
				result = StringTable.DecodeString(169, 2515, 12);
			}
			return result;
		}

		public static string GetCachedString170()
		{
			string result;
			if ((result = StringTable.CachedStrings[170]) == null)
			{
				result = StringTable.DecodeString(170, 2527, 9);
			}
			return result;
		}

		public static string GetCachedString171()
		{
			string result;
			if ((result = StringTable.CachedStrings[171]) == null)
			{
				result = StringTable.DecodeString(171, 2536, 16);
			}
			return result;
		}

		public static string GetCachedString172()
		{
			string result;
			if ((result = StringTable.CachedStrings[172]) == null)
			{
				// Sixteen bytes from 2552, ending at 2567. Slot 173 starts at 2568.
				result = StringTable.DecodeString(172, 2552, 16);
			}
			return result;
		}

		public static string GetCachedString173()
		{
			string result;
			if ((result = StringTable.CachedStrings[173]) == null)
			{
				result = StringTable.DecodeString(173, 2568, 18);
			}
			return result;
		}

		public static string GetCachedString174()
		{
			string result;
			if ((result = StringTable.CachedStrings[174]) == null)
			{
				result = StringTable.DecodeString(174, 2586, 13);
			}
			return result;
		}

		public static string GetCachedString175()
		{
			string result;
			if ((result = StringTable.CachedStrings[175]) == null)
			{
				result = StringTable.DecodeString(175, 2599, 7);
			}
			return result;
		}

		public static string GetCachedString176()
		{
			string result;
			if ((result = StringTable.CachedStrings[176]) == null)
			{
				// Twenty-eight bytes from 2606. 2606 plus 28 gives 2634, the next offset.
				result = StringTable.DecodeString(176, 2606, 28);
			}
			return result;
		}

		public static string GetCachedString177()
		{
			string result;
			if ((result = StringTable.CachedStrings[177]) == null)
			{
				result = StringTable.DecodeString(177, 2634, 13);
			}
			return result;
		}

		public static string GetCachedString178()
		{
			string result;
			if ((result = StringTable.CachedStrings[178]) == null)
			{
				result = StringTable.DecodeString(178, 2647, 12);
			}
			return result;
		}

		public static string GetCachedString179()
		{
			string result;
			if ((result = StringTable.CachedStrings[179]) == null)
			{
				result = StringTable.DecodeString(179, 2659, 8);
			}
			return result;
		}

		public static string GetCachedString180()
		{
			string result;
			if ((result = StringTable.CachedStrings[180]) == null)
			{
				// Five bytes, 2667 through 2671. Slot 181 starts at 2672.
				result = StringTable.DecodeString(180, 2667, 5);
			}
			return result;
		}

		public static string GetCachedString181()
		{
			string result;
			if ((result = StringTable.CachedStrings[181]) == null)
			{
				result = StringTable.DecodeString(181, 2672, 8);
			}
			return result;
		}

		public static string GetCachedString182()
		{
			string result;
			if ((result = StringTable.CachedStrings[182]) == null)
			{
				result = StringTable.DecodeString(182, 2680, 8);
			}
			return result;
		}

		public static string GetCachedString183()
		{
			string result;
			if ((result = StringTable.CachedStrings[183]) == null)
			{
				result = StringTable.DecodeString(183, 2688, 13);
			}
			return result;
		}

		public static string GetCachedString184()
		{
			string result;
			if ((result = StringTable.CachedStrings[184]) == null)
			{
				result = StringTable.DecodeString(184, 2701, 11);
			}
			return result;
		}

		public static string GetCachedString185()
		{
			string result;
			if ((result = StringTable.CachedStrings[185]) == null)
			{
				result = StringTable.DecodeString(185, 2712, 11);
			}
			return result;
		}

		public static string GetCachedString186()
		{
			string result;
			if ((result = StringTable.CachedStrings[186]) == null)
			{
				result = StringTable.DecodeString(186, 2723, 19);
			}
			return result;
		}

		public static string GetCachedString187()
		{
			string result;
			if ((result = StringTable.CachedStrings[187]) == null)
			{
				result = StringTable.DecodeString(187, 2742, 14);
			}
			return result;
		}

		public static string GetCachedString188()
		{
			string result;
			if ((result = StringTable.CachedStrings[188]) == null)
			{
				result = StringTable.DecodeString(188, 2756, 17);
			}
			return result;
		}

		public static string GetCachedString189()
		{
			string result;
			if ((result = StringTable.CachedStrings[189]) == null)
			{
				// Twenty-one bytes from 2773, ending at 2793. Slot 190 starts at 2794.
				result = StringTable.DecodeString(189, 2773, 21);
			}
			return result;
		}

		public static string GetCachedString190()
		{
			string result;
			if ((result = StringTable.CachedStrings[190]) == null)
			{
				result = StringTable.DecodeString(190, 2794, 18);
			}
			return result;
		}

		public static string GetCachedString191()
		{
			string result;
			if ((result = StringTable.CachedStrings[191]) == null)
			{
				result = StringTable.DecodeString(191, 2812, 10);
			}
			return result;
		}

		public static string GetCachedString192()
		{
			string result;
			if ((result = StringTable.CachedStrings[192]) == null)
			{
				result = StringTable.DecodeString(192, 2822, 18);
			}
			return result;
		}

		public static string GetCachedString193()
		{
			string result;
			if ((result = StringTable.CachedStrings[193]) == null)
			{
				result = StringTable.DecodeString(193, 2840, 9);
			}
			return result;
		}

		public static string GetCachedString194()
		{
			string result;
			if ((result = StringTable.CachedStrings[194]) == null)
			{
				result = StringTable.DecodeString(194, 2849, 10);
			}
			return result;
		}

		public static string GetCachedString195()
		{
			string result;
			if ((result = StringTable.CachedStrings[195]) == null)
			{
				result = StringTable.DecodeString(195, 2859, 12);
			}
			return result;
		}

		public static string GetCachedString196()
		{
			string result;
			if ((result = StringTable.CachedStrings[196]) == null)
			{
				result = StringTable.DecodeString(196, 2871, 7);
			}
			return result;
		}

		public static string GetCachedString197()
		{
			string result;
			if ((result = StringTable.CachedStrings[197]) == null)
			{
				// Six bytes from 2878. Slots 196 through 198 are 7, 6 and 7 bytes long, covering
				// 2871 through 2890.
				result = StringTable.DecodeString(197, 2878, 6);
			}
			return result;
		}

		public static string GetCachedString198()
		{
			string result;
			if ((result = StringTable.CachedStrings[198]) == null)
			{
				result = StringTable.DecodeString(198, 2884, 7);
			}
			return result;
		}

		public static string GetCachedString199()
		{
			string result;
			if ((result = StringTable.CachedStrings[199]) == null)
			{
				result = StringTable.DecodeString(199, 2891, 16);
			}
			return result;
		}

		public static string GetCachedString200()
		{
			string result;
			if ((result = StringTable.CachedStrings[200]) == null)
			{
				result = StringTable.DecodeString(200, 2907, 9);
			}
			return result;
		}

		public static string GetCachedString201()
		{
			string result;
			if ((result = StringTable.CachedStrings[201]) == null)
			{
				result = StringTable.DecodeString(201, 2916, 14);
			}
			return result;
		}

		public static string GetCachedString202()
		{
			string result;
			if ((result = StringTable.CachedStrings[202]) == null)
			{
				result = StringTable.DecodeString(202, 2930, 14);
			}
			return result;
		}

		public static string GetCachedString203()
		{
			string result;
			if ((result = StringTable.CachedStrings[203]) == null)
			{
				// Fifteen bytes from 2944. 2944 plus 15 gives 2959, the offset of slot 204.
				result = StringTable.DecodeString(203, 2944, 15);
			}
			return result;
		}

		public static string GetCachedString204()
		{
			string result;
			if ((result = StringTable.CachedStrings[204]) == null)
			{
				result = StringTable.DecodeString(204, 2959, 8);
			}
			return result;
		}

		public static string GetCachedString205()
		{
			string result;
			if ((result = StringTable.CachedStrings[205]) == null)
			{
				result = StringTable.DecodeString(205, 2967, 13);
			}
			return result;
		}

		public static string GetCachedString206()
		{
			string result;
			if ((result = StringTable.CachedStrings[206]) == null)
			{
				result = StringTable.DecodeString(206, 2980, 9);
			}
			return result;
		}

		public static string GetCachedString207()
		{
			string result;
			if ((result = StringTable.CachedStrings[207]) == null)
			{
				// Four bytes at 2989 through 2992. The last slot follows at 2993.
				result = StringTable.DecodeString(207, 2989, 4);
			}
			return result;
		}

		public static string GetCachedString208()
		{
			string result;
			if ((result = StringTable.CachedStrings[208]) == null)
			{
				// The final entry covers bytes 2993 through 2995. The byte array therefore has to
				// hold at least 2996 bytes; a shorter array would make this getter throw on its
				// first call.
				result = StringTable.DecodeString(208, 2993, 3);
			}
			return result;
		}

		/// <summary>
		/// Because the class declares an explicit static constructor, the runtime runs it exactly
		/// once, before the first access to any static member. No getter can therefore see a null
		/// cache array or still-masked bytes. Inside it, the cache is created first, then the array
		/// is filled, then it is unmasked.
		/// </summary>
		static StringTable()
		{
			// The size 209 matches getters 0 through 208. The null default in every slot is the
			// not-yet-decoded marker that the getters test for.
			StringTable.CachedStrings = new string[209];
			// The values written here are the masked form. They do not become the stored UTF-8
			// until the loop below has run over every position.
			StringTable.EncodedBytes = new byte[]
			{
				155, 154, 135, 155, 158, 128, 158, 157, 144, 149,
				128, 144, 144, 157, 149, 149, 128, 139, 143, 153,
				147, 143, 138, 135, 130, 131, 130, 135, 152, 134,
				133, 155, 184, 187, 166, 184, 184, 190, 188, 204,
				242, 234, 195, 237, 239, 226, 234, 241, 206, 244,
				243, 252, 240, 191, 231, 189, 211, 227, 224, 253,
				255, 244, 245, 225, 131, 132, 134, 197, 206, 188,
				132, 140, 144, 135, 192, 220, 198, 203, 196, 171,
				155, 150, 157, 217, 195, 223, 208, 221, 185, 150,
				137, 209, 203, 215, 216, 213, 153, 174, 171, 187,
				171, 187, 236, 240, 226, 239, 224, 147, 163, 163,
				173, 183, 191, 184, 172, 140, 172, 182, 252, 224,
				242, 255, 240, 130, 181, 184, 164, 176, 89, 11,
				21, 9, 77, 67, 69, 72, 76, 87, 127, 72,
				66, 68, 72, 76, 95, 85, 76, 102, 77, 90,
				95, 79, 87, 71, 66, 84, 82, 94, 70, 80,
				105, 127, 87, 124, 124, 102, 107, 127, 99, 109,
				116, 94, 114, 126, 116, 96, 121, 116, 124, 124,
				108, 122, 122, 111, 119, 96, 120, 78, 98, 120,
				127, 112, 4, 42, 29, 29, 6, 0, 30, 4,
				24, 2, 20, 8, 9, 9, 54, 0, 11, 14,
				29, 10, 10, 62, 12, 13, 30, 26, 19, 16,
				2, 30, 27, 27, 21, 0, 45, 48, 110, 114,
				108, 97, 98, 2, 48, 49, 42, 46, 39, 36,
				46, 50, 55, 55, 1, 12, 57, 62, 32, 54,
				36, 113, 107, 119, 120, 117, 235, 219, 216, 197,
				199, 204, 205, 217, 203, 204, 206, 254, 244, 194,
				192, 204, 200, 222, 219, 205, 235, 205, 213, 157,
				143, 147, 156, 145, 241, 197, 213, 219, 254, 212,
				220, 240, 254, 234, 172, 176, 162, 175, 160, 194,
				233, 227, 225, 165, 167, 187, 180, 185, 204, 250,
				250, 239, 247, 224, 248, 206, 194, 248, 255, 240,
				132, 203, 213, 201, 175, 154, 152, 133, 176, 134,
				147, 145, 137, 137, 151, 128, 176, 136, 151, 151,
				191, 156, 159, 152, 129, 128, 175, 165, 153, 156,
				145, 155, 234, 246, 232, 229, 238, 155, 163, 166,
				167, 173, 159, 149, 191, 183, 161, 229, 231, 251,
				244, 249, 141, 188, 179, 173, 183, 243, 237, 241,
				250, 247, 145, 173, 90, 66, 90, 76, 93, 112,
				101, 67, 2, 30, 0, 13, 6, 98, 92, 85,
				83, 73, 93, 74, 97, 126, 72, 29, 15, 19,
				31, 80, 67, 67, 92, 26, 101, 106, 125, 125,
				102, 61, 35, 108, 119, 119, 104, 110, 116, 110,
				126, 96, 104, 126, 107, 105, 113, 113, 111, 120,
				77, 103, 105, 97, 115, 100, 119, 122, 26, 14,
				27, 29, 15, 27, 9, 14, 3, 15, 77, 0,
				22, 14, 73, 19, 31, 9, 11, 16, 17, 17,
				78, 77, 64, 71, 93, 65, 64, 90, 69, 65,
				120, 123, 122, 127, 99, 127, 121, 96, 114, 114,
				51, 46, 52, 51, 7, 55, 63, 58, 44, 60,
				58, 60, 41, 47, 33, 60, 34, 18, 35, 37,
				39, 58, 216, 234, 218, 206, 252, 202, 221, 216,
				199, 208, 212, 205, 207, 202, 205, 209, 246, 210,
				213, 208, 202, 254, 206, 218, 224, 214, 193, 196,
				211, 196, 192, 198, 225, 226, 248, 218, 229, 230,
				252, 204, 240, 228, 210, 228, 247, 242, 225, 246,
				238, 239, 249, 242, 251, 203, 253, 246, 247, 210,
				226, 246, 196, 242, 229, 224, 143, 152, 156, 198,
				152, 221, 195, 143, 141, 140, 139, 136, 136, 128,
				151, 164, 152, 136, 157, 151, 138, 189, 147, 146,
				153, 154, 158, 150, 188, 132, 155, 155, 139, 191,
				188, 172, 160, 171, 169, 168, 140, 162, 173, 164,
				230, 250, 228, 233, 250, 158, 181, 184, 183, 179,
				252, 224, 242, 255, 240, 149, 191, 164, 164, 185,
				75, 82, 109, 68, 79, 70, 64, 13, 31, 3,
				12, 1, 114, 78, 73, 64, 96, 84, 86, 92,
				30, 2, 28, 17, 18, 114, 82, 66, 83, 89,
				64, 21, 55, 43, 36, 41, 66, 110, 98, 106,
				119, 98, 103, 100, 38, 58, 36, 41, 58, 75,
				112, 118, 112, 122, 82, 104, 127, 113, 117, 99,
				54, 42, 52, 87, 5, 4, 3, 0, 0, 8,
				38, 30, 13, 13, 53, 8, 2, 71, 89, 69,
				86, 91, 44, 16, 10, 19, 25, 93, 79, 83,
				92, 81, 50, 18, 7, 22, 56, 34, 56, 61,
				39, 32, 34, 109, 127, 99, 108, 97, 14, 40,
				55, 49, 41, 123, 101, 121, 114, 127, 15, 41,
				51, 39, 37, 34, 118, 106, 116, 121, 138, 248,
				220, 200, 220, 219, 140, 144, 130, 143, 128, 228,
				200, 195, 132, 152, 154, 151, 152, 253, 203, 205,
				221, 201, 219, 220, 222, 145, 139, 151, 152, 149,
				207, 253, 237, 231, 250, 219, 245, 253, 231, 202,
				228, 161, 187, 167, 168, 165, 223, 237, 253, 247,
				234, 203, 229, 237, 247, 179, 173, 177, 186, 183,
				216, 250, 137, 138, 156, 128, 129, 129, 204, 208,
				194, 207, 192, 160, 132, 148, 129, 139, 142, 179,
				151, 138, 138, 223, 193, 221, 222, 211, 179, 131,
				147, 150, 128, 144, 174, 138, 188, 233, 243, 239,
				224, 237, 151, 179, 164, 160, 178, 162, 160, 132,
				174, 251, 229, 249, 242, 255, 157, 169, 166, 182,
				190, 181, 179, 178, 167, 245, 23, 11, 4, 9,
				108, 64, 67, 70, 75, 77, 71, 103, 79, 66,
				72, 65, 73, 105, 93, 74, 78, 80, 82, 78,
				87, 64, 16, 12, 22, 27, 20, 118, 107, 101,
				107, 108, 98, 99, 109, 121, 107, 108, 110, 83,
				99, 102, 119, 106, 116, 59, 37, 57, 50, 63,
				95, 124, 124, 112, 117, 125, 122, 114, 112, 87,
				19, 46, 5, 8, 7, 3, 76, 80, 66, 79,
				64, 51, 3, 20, 7, 13, 31, 31, 13, 21,
				23, 17, 27, 47, 23, 18, 3, 30, 24, 87,
				73, 85, 102, 107, 26, 44, 61, 44, 36, 40,
				38, 54, 44, 36, 34, 5, 61, 0, 55, 58,
				49, 53, 126, 98, 124, 113, 114, 1, 53, 34,
				53, 63, 49, 49, 223, 199, 205, 205, 232, 221,
				195, 192, 247, 202, 196, 129, 155, 135, 136, 133,
				232, 222, 203, 218, 214, 218, 216, 200, 222, 214,
				212, 229, 217, 226, 221, 209, 170, 182, 168, 165,
				174, 194, 233, 232, 246, 234, 238, 230, 211, 245,
				232, 165, 167, 187, 180, 185, 204, 254, 232, 244,
				252, 244, 176, 172, 182, 187, 180, 220, 137, 152,
				189, 128, 138, 207, 209, 205, 206, 195, 167, 148,
				131, 148, 144, 150, 218, 198, 216, 214, 136, 205,
				211, 152, 132, 150, 158, 133, 219, 131, 141, 133,
				175, 184, 141, 191, 171, 161, 184, 153, 187, 179,
				165, 139, 181, 168, 170, 145, 179, 175, 180, 188,
				254, 226, 252, 241, 242, 128, 188, 164, 177, 247,
				233, 245, 6, 11, 100, 76, 64, 72, 88, 69,
				107, 77, 109, 72, 72, 82, 80, 64, 73, 27,
				5, 25, 18, 31, 112, 82, 81, 82, 68, 88,
				89, 89, 71, 21, 55, 43, 36, 41, 76, 96,
				99, 102, 107, 109, 103, 71, 111, 98, 104, 97,
				105, 59, 37, 57, 50, 63, 88, 116, 97, 114,
				114, 125, 115, 80, 97, 112, 25, 31, 27, 73,
				83, 79, 64, 77, 48, 6, 3, 20, 20, 21,
				1, 11, 25, 30, 88, 68, 94, 83, 92, 48,
				23, 7, 17, 53, 23, 3, 21, 85, 119, 107,
				100, 105, 30, 61, 37, 46, 39, 99, 125, 97,
				106, 103, 7, 48, 40, 41, 61, 55, 61, 38,
				124, 96, 114, 127, 112, 29, 57, 52, 63, 1,
				195, 198, 205, 243, 193, 193, 201, 249, 205, 196,
				199, 205, 195, 232, 202, 231, 213, 212, 211, 208,
				208, 216, 236, 220, 213, 214, 144, 140, 150, 155,
				148, 243, 229, 249, 255, 232, 252, 235, 220, 236,
				240, 226, 237, 242, 213, 242, 231, 230, 255, 232,
				235, 203, 251, 251, 245, 239, 247, 240, 228, 177,
				171, 183, 184, 181, 185, 158, 139, 138, 139, 156,
				159, 191, 135, 135, 137, 147, 131, 132, 144, 176,
				136, 151, 216, 196, 222, 211, 220, 180, 129, 186,
				158, 130, 130, 150, 154, 129, 143, 189, 173, 167,
				186, 239, 241, 237, 238, 227, 147, 162, 174, 162,
				160, 176, 182, 190, 145, 189, 254, 226, 252, 241,
				242, 155, 185, 181, 178, 178, 186, 245, 23, 11,
				4, 9, 108, 64, 67, 70, 75, 77, 71, 115,
				67, 86, 81, 76, 72, 94, 75, 120, 75, 75,
				84, 88, 92, 71, 89, 82, 87, 67, 93, 90,
				100, 43, 53, 41, 34, 47, 67, 122, 108, 102,
				114, 72, 98, 39, 57, 37, 54, 59, 77, 106,
				123, 109, 111, 61, 47, 51, 60, 49, 84, 120,
				123, 126, 3, 5, 15, 60, 28, 3, 76, 80,
				66, 79, 64, 45, 3, 9, 3, 17, 18, 50,
				22, 52, 23, 17, 9, 9, 23, 0, 63, 1,
				2, 30, 27, 27, 57, 107, 117, 105, 98, 111,
				31, 33, 45, 55, 9, 47, 50, 34, 54, 51,
				59, 55, 120, 100, 126, 115, 124, 16, 59, 61,
				57, 60, 35, 58, 22, 58, 197, 192, 193, 199,
				201, 225, 195, 217, 203, 192, 197, 129, 155, 135,
				136, 133, 251, 221, 204, 220, 204, 250, 202, 216,
				220, 199, 242, 196, 208, 209, 209, 199, 170, 182,
				168, 165, 174, 220, 233, 236, 246, 240, 208, 228,
				244, 211, 237, 232, 255, 200, 244, 246, 234, 191,
				161, 189, 190, 179, 195, 244, 247, 227, 231, 198,
				130, 132, 159, 168, 152, 142, 133, 129, 131, 129,
				137, 141, 143, 147, 157, 166, 149, 142, 150, 141,
				222, 194, 220, 209, 210, 177, 159, 158, 157, 158,
				154, 146, 134, 162, 165, 160, 186, 188, 143, 162,
				183, 173, 180, 225, 251, 231, 232, 229, 152, 180,
				183, 178, 187, 173, 157, 190, 166, 186, 166, 180,
				148, 184, 187, 190, 67, 69, 79, 90, 98, 70,
				65, 68, 86, 3, 29, 1, 10, 7, 107, 75,
				86, 66, 107, 81, 81, 72, 122, 84, 64, 64,
				68, 112, 64, 86, 93, 89, 107, 105, 100, 108,
				93, 99, 99, 121, 34, 62, 32, 68, 112, 98,
				106, 113, 78, 98, 104, 124, 84, 108, 115, 115,
				95, 118, 100, 112, 82, 118, 96, 116, 47, 29,
				13, 7, 26, 59, 21, 29, 7, 41, 19, 14,
				8, 53, 1, 6, 15, 9, 10, 28, 16, 28,
				25, 52, 28, 7, 21, 3, 0, 22, 24, 85,
				119, 107, 100, 105, 1, 44, 47, 56, 48, 49,
				37, 47, 37, 34, 55, 101, 103, 123, 116, 121,
				26, 54, 47, 60, 48, 63, 53, 53, 118, 106,
				116, 16, 220, 206, 198, 221, 250, 214, 220, 200,
				232, 208, 207, 207, 228, 200, 203, 206, 211, 213,
				223, 245, 215, 210, 213, 201, 193, 240, 223, 196,
				216, 195, 240, 212, 243, 171, 181, 169, 162, 175,
				219, 232, 231, 232, 160, 188, 166, 171, 164, 200,
				245, 245, 236, 241, 190, 162, 188, 177, 178, 202,
				245, 240, 228, 183, 169, 181, 175, 157, 141, 135,
				154, 187, 149, 157, 135, 169, 147, 142, 136, 165,
				139, 138, 145, 158, 138, 184, 157, 139, 149, 139,
				151, 177, 159, 158, 157, 158, 154, 146, 185, 135,
				161, 164, 167, 187, 129, 172, 186, 170, 173, 180,
				171, 134, 167, 177, 179, 173, 189, 155, 177, 176,
				183, 180, 188, 180, 163, 241, 235, 247, 248, 245,
				101, 77, 78, 76, 92, 125, 73, 94, 65, 75,
				69, 69, 83, 75, 65, 5, 7, 27, 122, 86,
				81, 84, 85, 83, 85, 117, 89, 84, 90, 83,
				126, 70, 101, 101, 92, 112, 126, 106, 44, 48,
				34, 47, 32, 72, 117, 67, 97, 99, 123, 110,
				116, 109, 62, 34, 60, 49, 50, 65, 117, 96,
				99, 126, 102, 112, 14, 75, 85, 73, 66, 79,
				32, 12, 0, 6, 12, 65, 91, 71, 72, 69,
				42, 23, 25, 26, 27, 23, 19, 17, 22, 22,
				2, 81, 75, 87, 88, 85, 14, 34, 59, 40,
				44, 35, 41, 2, 44, 19, 50, 36, 32, 46,
				40, 41, 122, 102, 120, 28, 40, 58, 50, 41,
				6, 42, 32, 52, 28, 36, 59, 59, 230, 196,
				203, 200, 218, 198, 195, 195, 142, 131, 225, 197,
				194, 213, 193, 214, 201, 155, 133, 153, 146, 159,
				236, 200, 208, 223, 217, 210, 150, 138, 148, 154,
				252, 185, 167, 253, 235, 238, 225, 254, 214, 230,
				225, 236, 204, 244, 235, 235, 182, 187, 209, 234,
				209, 237, 251, 252, 252, 250, 234, 240, 226, 254,
				251, 251, 202, 214, 200, 197, 206, 191, 141, 159,
				135, 141, 148, 168, 130, 199, 217, 197, 214, 219,
				180, 150, 153, 144, 169, 143, 158, 211, 205, 209,
				218, 215, 183, 148, 166, 157, 161, 173, 171, 160,
				128, 162, 165, 172, 224, 252, 230, 235, 228, 132,
				170, 171, 148, 182, 185, 176, 252, 224, 242, 255,
				240, 144, 166, 167, 157, 182, 69, 69, 100, 70,
				73, 64, 12, 16, 2, 15, 0, 99, 79, 72,
				4, 24, 26, 23, 24, 113, 87, 91, 89, 127,
				64, 82, 94, 85, 95, 89, 83, 21, 55, 43,
				36, 41, 71, 124, 92, 127, 107, 117, 97, 117,
				99, 39, 57, 37, 54, 59, 80, 112, 122, 122,
				94, 114, 125, 120, 81, 69, 115, 118, 121, 88,
				15, 6, 10, 12, 28, 79, 81, 77, 78, 67,
				52, 9, 3, 10, 1, 69, 71, 91, 84, 89,
				60, 13, 29, 19, 22, 48, 31, 29, 25, 5,
				84, 72, 106, 103, 104, 13, 47, 61, 39, 15,
				48, 34, 46, 37, 5, 40, 40, 42, 40, 123,
				101, 121, 114, 127, 30, 60, 60, 61, 53, 35,
				3, 37, 56, 117, 151, 139, 132, 137, 250, 198,
				193, 200, 228, 204, 210, 204, 199, 211, 132, 152,
				154, 151, 152, 238, 219, 218, 215, 238, 198, 210,
				194, 197, 150, 138, 148, 154, 252, 185, 167, 228,
				235, 218, 255, 232, 240, 201, 243, 238, 232, 210,
				247, 224, 232, 213, 249, 244, 251, 191, 161, 189,
				190, 179, 209, 231, 247, 227, 245, 231, 191, 153,
				132, 201, 211, 207, 192, 205, 166, 134, 134, 128,
				147, 139, 144, 182, 153, 147, 157, 157, 139, 147,
				153, 180, 150, 211, 205, 209, 218, 215, 184, 154,
				169, 170, 164, 172, 238, 242, 236, 225, 226, 140,
				178, 166, 167, 169, 173, 191, 187, 175, 177, 182,
				176, 150, 184, 253, 239, 243, 252, 241, 153, 165,
				179, 180, 68, 66, 82, 72, 90, 70, 67, 67,
				2, 30, 0, 110, 84, 64, 69, 75, 83, 65,
				89, 77, 87, 80, 82, 111, 87, 85, 85, 67,
				83, 89, 87, 80, 64, 120, 103, 103, 71, 124,
				92, 97, 99, 119, 102, 110, 116, 106, 36, 56,
				58, 92, 116, 118, 124, 126, 112, 92, 98, 99,
				124, 120, 117, 118, 96, 124, 5, 5, 68, 73,
				47, 31, 28, 1, 11, 0, 1, 21, 15, 8,
				10, 22, 90, 70, 88, 43, 27, 12, 12, 18,
				28, 0, 21, 59, 5, 24, 26, 38, 62, 42,
				60, 60, 61, 111, 113, 109, 11, 55, 37, 44,
				20, 34, 55, 53, 53, 53, 43, 60, 20, 44,
				51, 51, 30, 58, 35, 37, 4, 50, 39, 37,
				197, 197, 219, 204, 228, 220, 195, 195, 225, 214,
				210, 210, 201, 213, 246, 192, 201, 203, 215, 215,
				205, 218, 246, 206, 221, 221, 224, 208, 209, 222,
				218, 212, 254, 226, 231, 231, 174, 178, 172, 197,
				227, 240, 205, 238, 244, 226, 199, 240, 232, 232,
				247, 235, 204, 250, 239, 237, 253, 253, 227, 244,
				220, 228, 251, 251, 186, 138, 143, 128, 128, 142,
				152, 132, 141, 141, 174, 132, 158, 147, 167, 144,
				136, 136, 151, 139, 222, 194, 220, 209, 210, 187,
				145, 130, 187, 152, 134, 144, 234, 246, 232, 131,
				189, 160, 162, 143, 163, 176, 165, 146, 174, 166,
				182, 161, 246, 251, 153, 169, 183, 255, 225, 253,
				254, 243, 135, 180, 180, 247, 233, 245, 100, 68,
				90, 93, 70, 15, 109, 64, 71, 81, 73, 66,
				71, 70, 84, 76, 20, 88, 89, 85, 16, 92,
				83, 80, 83, 67, 64, 31, 85, 86, 88, 27,
				105, 100, 101, 70, 79, 122, 120, 101, 67, 115,
				105, 66, 106, 110, 97, 107, 110, 79, 119, 114,
				123, 113, 93, 126, 113, 118, 99, 98, 66, 120,
				127, 112, 4, 75, 85, 73, 66, 79, 62, 8,
				4, 17, 5, 18, 14, 51, 11, 14, 31, 21,
				88, 68, 94, 80, 10, 79, 93, 18, 5, 5,
				30, 88, 27, 20, 63, 63, 32, 123, 97, 59,
				35, 38, 39, 45, 33, 52, 50, 47, 43, 55,
				51, 33, 57, 45, 55, 48, 50, 2, 49, 60,
				52, 52, 23, 37, 51, 7, 207, 218, 221, 204,
				221, 219, 131, 219, 144, 140, 207, 211, 193, 198,
				202, 204, 192, 218, 204, 208, 209, 209, 207, 146,
				157, 209, 223, 222, 221, 222, 218, 210, 249, 164,
				254, 187, 161, 251, 233, 236, 239, 240, 175, 174,
				227, 241, 225, 235, 238, 182, 236, 224, 238, 250,
				239, 178, 230, 246, 241, 252, 229, 184, 187, 224,
				153, 142, 154, 154, 170, 142, 152, 140, 194, 222,
				192, 178, 137, 149, 144, 167, 131, 186, 138, 158,
				172, 154, 141, 136, 151, 128, 132, 162, 153, 133,
				128, 183, 179, 235, 245, 233, 226, 239, 141, 190,
				161, 166, 174, 165, 175, 169, 163, 229, 231, 251,
				150, 182, 176, 186, 157, 175, 181, 129, 181, 160,
				163, 178, 167, 161, 124, 74, 68, 92, 75, 110,
				94, 74, 112, 70, 81, 84, 67, 84, 80, 115,
				91, 87, 77, 92, 30, 2, 28, 124, 92, 87,
				113, 67, 81, 101, 81, 68, 127, 110, 123, 125,
				88, 110, 96, 120, 103, 112, 32, 60, 38, 99,
				97, 118, 121, 122, 107, 122
			};
			// The loop walks the whole array once. Because XOR with the same key undoes itself, a
			// second pass would restore the masked values, so it must run only here.
			for (int i = 0; i < StringTable.EncodedBytes.Length; i++)
			{
				// The expression is computed as an int and cast to byte, which keeps only the low
				// eight bits. The effective key for position i is therefore (i mod 256) XOR 170.
				// For i = 300, 300 XOR 170 is 390, and the cast keeps 134, the same as 44 XOR 170.
				// At i = 0 the key is 170, and at i = 170 it is 0, leaving that byte unchanged.
				StringTable.EncodedBytes[i] = (byte)(StringTable.EncodedBytes[i] ^ i ^ 170);
			}
		}
	}
}
