/*
 * Hands out strings cut from one shared byte table, decoding each string the first time it is
 * asked for and caching it after that. The static constructor runs before any getter. It allocates
 * 275 cache slots and rewrites every byte of the table in place, XORing it with the low eight bits
 * of its own index and with 0xAA, so that Decode can read the bytes as UTF-8. Each StringN getter
 * checks cache slot N and, while that slot is null, calls Decode with N and a fixed offset and
 * length; Decode converts that slice, stores the result in slot N and returns it. The slices lie
 * end to end, from byte 0 through byte 4303. Each offset therefore depends on the lengths of every
 * slice before it, and each byte's mask depends on its absolute position.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// The class declares no instance fields, so the layout choice governs no instance data, and
/// CharSet affects only how strings are marshaled to native code.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class StringCipher
{
	/// <summary>
	/// Filled by the static constructor with 4304 values that are then XORed in place, so after
	/// construction the field holds the transformed bytes, not the literal ones. Any later change
	/// to it affects only slots that have not yet been cached.
	/// </summary>
	internal static byte[] encodedBytes;

	/// <summary>
	/// One slot per getter, indices 0 to 274, with null meaning "not decoded yet". A slot never
	/// returns to null once Decode has stored a string in it, even an empty one.
	/// </summary>
	internal static string[] cache;

	/// <summary>
	/// Shared worker for every getter: index names the cache slot, while offset and length give the
	/// byte range in encodedBytes. The length counts bytes, not characters, so a slice of n bytes
	/// yields at most n UTF-16 characters.
	/// </summary>
	private static string Decode(int index, int offset, int length)
	{
		// Encoding.UTF8 substitutes U+FFFD for invalid sequences instead of throwing. It does
		// throw ArgumentOutOfRangeException if offset or length is negative or the range runs past
		// the array end. A length of 0 gives the empty string.
		string value = global::System.Text.Encoding.UTF8.GetString(global::UniversalMigrator.Connectivity.CasePacer.StringCipher.encodedBytes, offset, length);
		// Storing the result is what makes later calls skip decoding. If two threads both find the
		// slot null, each decodes its own copy, and the slot keeps whichever write lands last;
		// both hold the same text.
		global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[index] = value;
		// The caller gets the freshly decoded instance; on later calls the getter returns the
		// reference held in the slot instead.
		return value;
	}

	/// <summary>
	/// Reads bytes 0 to 25, the first slice. The mask at byte 0 is just 0xAA (170), because the
	/// index contributes zero.
	/// </summary>
	public static string String0()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[0] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(0, 0, 26);
	}

	/// <summary>
	/// Reads bytes 26 to 38, right after String0. At byte 26 the mask is 26 ^ 170 = 176.
	/// </summary>
	public static string String1()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[1] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(1, 26, 13);
	}

	/// <summary>
	/// Reads bytes 39 to 47, ending just before the zero-length slot 3.
	/// </summary>
	public static string String2()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[2] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(2, 39, 9);
	}

	/// <summary>
	/// A zero-length slice: Decode returns the empty string. Since empty is non-null, the ?? check
	/// still finds it cached on every later call.
	/// </summary>
	public static string String3()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[3] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(3, 48, 0);
	}

	/// <summary>
	/// Starts at 48, the same offset as String3, because slot 3 consumed no bytes. It covers 48 to
	/// 61, and the mask at 48 is 48 ^ 170 = 154.
	/// </summary>
	public static string String4()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[4] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(4, 48, 14);
	}

	/// <summary>
	/// Three bytes, 62 to 64.
	/// </summary>
	public static string String5()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[5] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(5, 62, 3);
	}

	/// <summary>
	/// Two bytes, 65 and 66.
	/// </summary>
	public static string String6()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[6] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(6, 65, 2);
	}

	/// <summary>
	/// Bytes 67 to 76, ten bytes.
	/// </summary>
	public static string String7()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[7] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(7, 67, 10);
	}

	/// <summary>
	/// A single byte at index 77, masked with 77 ^ 170 = 231, so the result is at most one
	/// character.
	/// </summary>
	public static string String8()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[8] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(8, 77, 1);
	}

	/// <summary>
	/// Bytes 78 to 82.
	/// </summary>
	public static string String9()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[9] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(9, 78, 5);
	}

	/// <summary>
	/// Bytes 83 to 86. Byte 85 has mask 85 ^ 170 = 255, so every bit of it is flipped.
	/// </summary>
	public static string String10()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[10] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(10, 83, 4);
	}

	/// <summary>
	/// Bytes 87 to 103, seventeen bytes.
	/// </summary>
	public static string String11()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[11] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(11, 87, 17);
	}

	/// <summary>
	/// Bytes 104 to 129.
	/// </summary>
	public static string String12()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[12] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(12, 104, 26);
	}

	/// <summary>
	/// Bytes 130 to 158, twenty-nine bytes.
	/// </summary>
	public static string String13()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[13] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(13, 130, 29);
	}

	/// <summary>
	/// Bytes 159 to 186. Byte 170 inside it has mask 170 ^ 170 = 0, so the constructor leaves that
	/// byte unchanged.
	/// </summary>
	public static string String14()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[14] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(14, 159, 28);
	}

	/// <summary>
	/// Bytes 187 to 213.
	/// </summary>
	public static string String15()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[15] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(15, 187, 27);
	}

	/// <summary>
	/// Bytes 214 to 234.
	/// </summary>
	public static string String16()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[16] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(16, 214, 21);
	}

	/// <summary>
	/// Bytes 235 to 247, the last slice lying wholly below index 256.
	/// </summary>
	public static string String17()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[17] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(17, 235, 13);
	}

	/// <summary>
	/// Bytes 248 to 268 cross index 256. There the cast to byte drops the high bits, so byte 256
	/// gets the same mask as byte 0 (170) and the pattern restarts.
	/// </summary>
	public static string String18()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[18] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(18, 248, 21);
	}

	/// <summary>
	/// Bytes 269 to 281. The masks here equal those of bytes 13 to 25, since only the index modulo
	/// 256 matters.
	/// </summary>
	public static string String19()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[19] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(19, 269, 13);
	}

	/// <summary>
	/// Bytes 282 to 298.
	/// </summary>
	public static string String20()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[20] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(20, 282, 17);
	}

	/// <summary>
	/// Bytes 299 to 319.
	/// </summary>
	public static string String21()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[21] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(21, 299, 21);
	}

	/// <summary>
	/// Bytes 320 to 329, ten bytes.
	/// </summary>
	public static string String22()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[22] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(22, 320, 10);
	}

	/// <summary>
	/// Bytes 330 to 351.
	/// </summary>
	public static string String23()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[23] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(23, 330, 22);
	}

	/// <summary>
	/// Bytes 352 to 364.
	/// </summary>
	public static string String24()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[24] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(24, 352, 13);
	}

	/// <summary>
	/// Bytes 365 to 382.
	/// </summary>
	public static string String25()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[25] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(25, 365, 18);
	}

	/// <summary>
	/// Bytes 383 to 404.
	/// </summary>
	public static string String26()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[26] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(26, 383, 22);
	}

	/// <summary>
	/// Bytes 405 to 426. Its last byte, 426 = 256 + 170, has mask 0 and is left as stored.
	/// </summary>
	public static string String27()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[27] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(27, 405, 22);
	}

	/// <summary>
	/// Bytes 427 to 444.
	/// </summary>
	public static string String28()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[28] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(28, 427, 18);
	}

	/// <summary>
	/// Bytes 445 to 461.
	/// </summary>
	public static string String29()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[29] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(29, 445, 17);
	}

	/// <summary>
	/// Bytes 462 to 478.
	/// </summary>
	public static string String30()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[30] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(30, 462, 17);
	}

	/// <summary>
	/// Bytes 479 to 504, twenty-six bytes.
	/// </summary>
	public static string String31()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[31] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(31, 479, 26);
	}

	/// <summary>
	/// Bytes 505 to 522 straddle 512, where the mask cycle restarts at 170.
	/// </summary>
	public static string String32()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[32] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(32, 505, 18);
	}

	/// <summary>
	/// Bytes 523 to 537.
	/// </summary>
	public static string String33()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[33] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(33, 523, 15);
	}

	/// <summary>
	/// Bytes 538 to 549.
	/// </summary>
	public static string String34()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[34] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(34, 538, 12);
	}

	/// <summary>
	/// Bytes 550 to 562.
	/// </summary>
	public static string String35()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[35] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(35, 550, 13);
	}

	/// <summary>
	/// Bytes 563 to 583.
	/// </summary>
	public static string String36()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[36] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(36, 563, 21);
	}

	/// <summary>
	/// Four bytes, 584 to 587.
	/// </summary>
	public static string String37()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[37] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(37, 584, 4);
	}

	/// <summary>
	/// Four bytes, 588 to 591, directly after String37.
	/// </summary>
	public static string String38()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[38] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(38, 588, 4);
	}

	/// <summary>
	/// Bytes 592 to 598.
	/// </summary>
	public static string String39()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[39] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(39, 592, 7);
	}

	/// <summary>
	/// Bytes 599 to 606.
	/// </summary>
	public static string String40()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[40] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(40, 599, 8);
	}

	/// <summary>
	/// Bytes 607 to 611.
	/// </summary>
	public static string String41()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[41] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(41, 607, 5);
	}

	/// <summary>
	/// Bytes 612 to 618.
	/// </summary>
	public static string String42()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[42] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(42, 612, 7);
	}

	/// <summary>
	/// Bytes 619 to 626.
	/// </summary>
	public static string String43()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[43] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(43, 619, 8);
	}

	/// <summary>
	/// Bytes 627 to 638.
	/// </summary>
	public static string String44()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[44] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(44, 627, 12);
	}

	/// <summary>
	/// Bytes 639 to 654.
	/// </summary>
	public static string String45()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[45] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(45, 639, 16);
	}

	/// <summary>
	/// Bytes 655 to 672.
	/// </summary>
	public static string String46()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[46] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(46, 655, 18);
	}

	/// <summary>
	/// Bytes 673 to 688. Byte 682 = 512 + 170 inside it has mask 0.
	/// </summary>
	public static string String47()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[47] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(47, 673, 16);
	}

	/// <summary>
	/// Bytes 689 to 707.
	/// </summary>
	public static string String48()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[48] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(48, 689, 19);
	}

	/// <summary>
	/// Bytes 708 to 726.
	/// </summary>
	public static string String49()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[49] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(49, 708, 19);
	}

	/// <summary>
	/// Bytes 727 to 743.
	/// </summary>
	public static string String50()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[50] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(50, 727, 17);
	}

	/// <summary>
	/// Bytes 744 to 760. The first byte's mask is (744 &amp; 255) ^ 170 = 232 ^ 170 = 66.
	/// </summary>
	public static string String51()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[51] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(51, 744, 17);
	}

	/// <summary>
	/// Bytes 761 to 766.
	/// </summary>
	public static string String52()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[52] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(52, 761, 6);
	}

	/// <summary>
	/// Bytes 767 to 773 cross 768: byte 767 has mask 85, and byte 768 goes back to 170.
	/// </summary>
	public static string String53()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[53] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(53, 767, 7);
	}

	/// <summary>
	/// Bytes 774 to 794.
	/// </summary>
	public static string String54()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[54] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(54, 774, 21);
	}

	/// <summary>
	/// Bytes 795 to 799.
	/// </summary>
	public static string String55()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[55] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(55, 795, 5);
	}

	/// <summary>
	/// Bytes 800 to 804.
	/// </summary>
	public static string String56()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[56] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(56, 800, 5);
	}

	/// <summary>
	/// Three bytes, 805 to 807.
	/// </summary>
	public static string String57()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[57] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(57, 805, 3);
	}

	/// <summary>
	/// Bytes 808 to 814.
	/// </summary>
	public static string String58()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[58] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(58, 808, 7);
	}

	/// <summary>
	/// Bytes 815 to 820.
	/// </summary>
	public static string String59()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[59] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(59, 815, 6);
	}

	/// <summary>
	/// Bytes 821 to 832.
	/// </summary>
	public static string String60()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[60] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(60, 821, 12);
	}

	/// <summary>
	/// Bytes 833 to 842.
	/// </summary>
	public static string String61()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[61] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(61, 833, 10);
	}

	/// <summary>
	/// Bytes 843 to 858.
	/// </summary>
	public static string String62()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[62] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(62, 843, 16);
	}

	/// <summary>
	/// Bytes 859 to 874, also sixteen bytes long like String62.
	/// </summary>
	public static string String63()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[63] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(63, 859, 16);
	}

	/// <summary>
	/// Bytes 875 to 881.
	/// </summary>
	public static string String64()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[64] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(64, 875, 7);
	}

	/// <summary>
	/// Bytes 882 to 886.
	/// </summary>
	public static string String65()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[65] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(65, 882, 5);
	}

	/// <summary>
	/// Bytes 887 to 893.
	/// </summary>
	public static string String66()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[66] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(66, 887, 7);
	}

	/// <summary>
	/// Bytes 894 to 906.
	/// </summary>
	public static string String67()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[67] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(67, 894, 13);
	}

	/// <summary>
	/// Bytes 907 to 918.
	/// </summary>
	public static string String68()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[68] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(68, 907, 12);
	}

	/// <summary>
	/// Bytes 919 to 930.
	/// </summary>
	public static string String69()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[69] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(69, 919, 12);
	}

	/// <summary>
	/// Bytes 931 to 941. Byte 938 = 768 + 170 has mask 0.
	/// </summary>
	public static string String70()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[70] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(70, 931, 11);
	}

	/// <summary>
	/// Bytes 942 to 954.
	/// </summary>
	public static string String71()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[71] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(71, 942, 13);
	}

	/// <summary>
	/// Bytes 955 to 967.
	/// </summary>
	public static string String72()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[72] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(72, 955, 13);
	}

	/// <summary>
	/// Bytes 968 to 987, twenty bytes.
	/// </summary>
	public static string String73()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[73] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(73, 968, 20);
	}

	/// <summary>
	/// Bytes 988 to 1004.
	/// </summary>
	public static string String74()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[74] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(74, 988, 17);
	}

	/// <summary>
	/// Bytes 1005 to 1020.
	/// </summary>
	public static string String75()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[75] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(75, 1005, 16);
	}

	/// <summary>
	/// A single byte, 1021, masked with (1021 &amp; 255) ^ 170 = 253 ^ 170 = 87.
	/// </summary>
	public static string String76()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[76] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(76, 1021, 1);
	}

	/// <summary>
	/// Bytes 1022 to 1029 cross 1024, so the masks run 84, 85 and then restart at 170.
	/// </summary>
	public static string String77()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[77] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(77, 1022, 8);
	}

	/// <summary>
	/// Bytes 1030 to 1037.
	/// </summary>
	public static string String78()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[78] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(78, 1030, 8);
	}

	/// <summary>
	/// Bytes 1038 to 1051.
	/// </summary>
	public static string String79()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[79] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(79, 1038, 14);
	}

	/// <summary>
	/// Bytes 1052 to 1066.
	/// </summary>
	public static string String80()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[80] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(80, 1052, 15);
	}

	/// <summary>
	/// Bytes 1067 to 1086.
	/// </summary>
	public static string String81()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[81] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(81, 1067, 20);
	}

	/// <summary>
	/// Bytes 1087 to 1114, twenty-eight bytes; the next two slices have the same length.
	/// </summary>
	public static string String82()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[82] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(82, 1087, 28);
	}

	/// <summary>
	/// Bytes 1115 to 1142.
	/// </summary>
	public static string String83()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[83] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(83, 1115, 28);
	}

	/// <summary>
	/// Bytes 1143 to 1170.
	/// </summary>
	public static string String84()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[84] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(84, 1143, 28);
	}

	/// <summary>
	/// Bytes 1171 to 1181.
	/// </summary>
	public static string String85()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[85] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(85, 1171, 11);
	}

	/// <summary>
	/// Bytes 1182 to 1195. Byte 1194 = 1024 + 170 keeps its stored value.
	/// </summary>
	public static string String86()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[86] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(86, 1182, 14);
	}

	/// <summary>
	/// Bytes 1196 to 1207.
	/// </summary>
	public static string String87()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[87] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(87, 1196, 12);
	}

	/// <summary>
	/// Bytes 1208 to 1220.
	/// </summary>
	public static string String88()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[88] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(88, 1208, 13);
	}

	/// <summary>
	/// Bytes 1221 to 1234.
	/// </summary>
	public static string String89()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[89] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(89, 1221, 14);
	}

	/// <summary>
	/// Bytes 1235 to 1248.
	/// </summary>
	public static string String90()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[90] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(90, 1235, 14);
	}

	/// <summary>
	/// Bytes 1249 to 1270.
	/// </summary>
	public static string String91()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[91] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(91, 1249, 22);
	}

	/// <summary>
	/// Bytes 1271 to 1283 straddle 1280, where the mask returns to 170.
	/// </summary>
	public static string String92()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[92] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(92, 1271, 13);
	}

	/// <summary>
	/// Bytes 1284 to 1308.
	/// </summary>
	public static string String93()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[93] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(93, 1284, 25);
	}

	/// <summary>
	/// Bytes 1309 to 1335.
	/// </summary>
	public static string String94()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[94] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(94, 1309, 27);
	}

	/// <summary>
	/// Bytes 1336 to 1360.
	/// </summary>
	public static string String95()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[95] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(95, 1336, 25);
	}

	/// <summary>
	/// Bytes 1361 to 1386.
	/// </summary>
	public static string String96()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[96] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(96, 1361, 26);
	}

	/// <summary>
	/// Bytes 1387 to 1418; at thirty-two bytes it is one of the longer slices.
	/// </summary>
	public static string String97()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[97] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(97, 1387, 32);
	}

	/// <summary>
	/// Bytes 1419 to 1444.
	/// </summary>
	public static string String98()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[98] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(98, 1419, 26);
	}

	/// <summary>
	/// Bytes 1445 to 1473. Byte 1450 = 1280 + 170 has mask 0.
	/// </summary>
	public static string String99()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[99] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(99, 1445, 29);
	}

	/// <summary>
	/// Bytes 1474 to 1498.
	/// </summary>
	public static string String100()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[100] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(100, 1474, 25);
	}

	/// <summary>
	/// Bytes 1499 to 1517.
	/// </summary>
	public static string String101()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[101] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(101, 1499, 19);
	}

	/// <summary>
	/// Bytes 1518 to 1539 cross 1536, which is a multiple of 256.
	/// </summary>
	public static string String102()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[102] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(102, 1518, 22);
	}

	/// <summary>
	/// Bytes 1540 to 1558.
	/// </summary>
	public static string String103()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[103] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(103, 1540, 19);
	}

	/// <summary>
	/// Bytes 1559 to 1569.
	/// </summary>
	public static string String104()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[104] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(104, 1559, 11);
	}

	/// <summary>
	/// Bytes 1570 to 1583.
	/// </summary>
	public static string String105()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[105] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(105, 1570, 14);
	}

	/// <summary>
	/// Bytes 1584 to 1594.
	/// </summary>
	public static string String106()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[106] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(106, 1584, 11);
	}

	/// <summary>
	/// Bytes 1595 to 1606.
	/// </summary>
	public static string String107()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[107] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(107, 1595, 12);
	}

	/// <summary>
	/// Bytes 1607 to 1623.
	/// </summary>
	public static string String108()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[108] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(108, 1607, 17);
	}

	/// <summary>
	/// Bytes 1624 to 1641.
	/// </summary>
	public static string String109()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[109] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(109, 1624, 18);
	}

	/// <summary>
	/// Bytes 1642 to 1654.
	/// </summary>
	public static string String110()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[110] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(110, 1642, 13);
	}

	/// <summary>
	/// Bytes 1655 to 1669.
	/// </summary>
	public static string String111()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[111] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(111, 1655, 15);
	}

	/// <summary>
	/// Bytes 1670 to 1685.
	/// </summary>
	public static string String112()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[112] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(112, 1670, 16);
	}

	/// <summary>
	/// Bytes 1686 to 1696.
	/// </summary>
	public static string String113()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[113] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(113, 1686, 11);
	}

	/// <summary>
	/// Bytes 1697 to 1705.
	/// </summary>
	public static string String114()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[114] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(114, 1697, 9);
	}

	/// <summary>
	/// Bytes 1706 to 1719. Its first byte, 1706 = 1536 + 170, is left unchanged by the constructor.
	/// </summary>
	public static string String115()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[115] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(115, 1706, 14);
	}

	/// <summary>
	/// Bytes 1720 to 1732.
	/// </summary>
	public static string String116()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[116] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(116, 1720, 13);
	}

	/// <summary>
	/// Bytes 1733 to 1744.
	/// </summary>
	public static string String117()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[117] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(117, 1733, 12);
	}

	/// <summary>
	/// Bytes 1745 to 1759.
	/// </summary>
	public static string String118()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[118] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(118, 1745, 15);
	}

	/// <summary>
	/// Bytes 1760 to 1777.
	/// </summary>
	public static string String119()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[119] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(119, 1760, 18);
	}

	/// <summary>
	/// Bytes 1778 to 1806 cross 1792, where the mask cycle restarts.
	/// </summary>
	public static string String120()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[120] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(120, 1778, 29);
	}

	/// <summary>
	/// Bytes 1807 to 1826.
	/// </summary>
	public static string String121()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[121] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(121, 1807, 20);
	}

	/// <summary>
	/// Bytes 1827 to 1846, twenty bytes like String121.
	/// </summary>
	public static string String122()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[122] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(122, 1827, 20);
	}

	/// <summary>
	/// Bytes 1847 to 1872.
	/// </summary>
	public static string String123()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[123] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(123, 1847, 26);
	}

	/// <summary>
	/// Bytes 1873 to 1899.
	/// </summary>
	public static string String124()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[124] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(124, 1873, 27);
	}

	/// <summary>
	/// Bytes 1900 to 1911.
	/// </summary>
	public static string String125()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[125] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(125, 1900, 12);
	}

	/// <summary>
	/// Bytes 1912 to 1950, thirty-nine bytes, the longest slice. Its first mask is (1912 &amp; 255)
	/// ^ 170 = 120 ^ 170 = 210.
	/// </summary>
	public static string String126()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[126] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(126, 1912, 39);
	}

	/// <summary>
	/// Bytes 1951 to 1962. The last byte, 1962 = 1792 + 170, has mask 0.
	/// </summary>
	public static string String127()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[127] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(127, 1951, 12);
	}

	/// <summary>
	/// Bytes 1963 to 1978.
	/// </summary>
	public static string String128()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[128] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(128, 1963, 16);
	}

	/// <summary>
	/// Bytes 1979 to 1993.
	/// </summary>
	public static string String129()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[129] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(129, 1979, 15);
	}

	/// <summary>
	/// Bytes 1994 to 2007.
	/// </summary>
	public static string String130()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[130] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(130, 1994, 14);
	}

	/// <summary>
	/// Bytes 2008 to 2018.
	/// </summary>
	public static string String131()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[131] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(131, 2008, 11);
	}

	/// <summary>
	/// Bytes 2019 to 2034.
	/// </summary>
	public static string String132()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[132] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(132, 2019, 16);
	}

	/// <summary>
	/// Bytes 2035 to 2052 straddle 2048, where the mask goes back to 170.
	/// </summary>
	public static string String133()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[133] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(133, 2035, 18);
	}

	/// <summary>
	/// Bytes 2053 to 2065.
	/// </summary>
	public static string String134()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[134] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(134, 2053, 13);
	}

	/// <summary>
	/// Bytes 2066 to 2081.
	/// </summary>
	public static string String135()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[135] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(135, 2066, 16);
	}

	/// <summary>
	/// Bytes 2082 to 2093.
	/// </summary>
	public static string String136()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[136] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(136, 2082, 12);
	}

	/// <summary>
	/// Bytes 2094 to 2110.
	/// </summary>
	public static string String137()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[137] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(137, 2094, 17);
	}

	/// <summary>
	/// Bytes 2111 to 2125.
	/// </summary>
	public static string String138()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[138] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(138, 2111, 15);
	}

	/// <summary>
	/// Bytes 2126 to 2140.
	/// </summary>
	public static string String139()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[139] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(139, 2126, 15);
	}

	/// <summary>
	/// Bytes 2141 to 2159.
	/// </summary>
	public static string String140()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[140] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(140, 2141, 19);
	}

	/// <summary>
	/// Bytes 2160 to 2179.
	/// </summary>
	public static string String141()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[141] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(141, 2160, 20);
	}

	/// <summary>
	/// Bytes 2180 to 2203.
	/// </summary>
	public static string String142()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[142] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(142, 2180, 24);
	}

	/// <summary>
	/// Bytes 2204 to 2227. Byte 2218 = 2048 + 170 is the one with mask 0 here.
	/// </summary>
	public static string String143()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[143] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(143, 2204, 24);
	}

	/// <summary>
	/// Bytes 2228 to 2244.
	/// </summary>
	public static string String144()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[144] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(144, 2228, 17);
	}

	/// <summary>
	/// Bytes 2245 to 2269.
	/// </summary>
	public static string String145()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[145] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(145, 2245, 25);
	}

	/// <summary>
	/// Bytes 2270 to 2294, again twenty-five bytes.
	/// </summary>
	public static string String146()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[146] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(146, 2270, 25);
	}

	/// <summary>
	/// Bytes 2295 to 2315 cross 2304.
	/// </summary>
	public static string String147()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[147] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(147, 2295, 21);
	}

	/// <summary>
	/// Bytes 2316 to 2334.
	/// </summary>
	public static string String148()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[148] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(148, 2316, 19);
	}

	/// <summary>
	/// Bytes 2335 to 2348.
	/// </summary>
	public static string String149()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[149] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(149, 2335, 14);
	}

	/// <summary>
	/// Bytes 2349 to 2363.
	/// </summary>
	public static string String150()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[150] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(150, 2349, 15);
	}

	/// <summary>
	/// Bytes 2364 to 2370.
	/// </summary>
	public static string String151()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[151] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(151, 2364, 7);
	}

	/// <summary>
	/// Bytes 2371 to 2386.
	/// </summary>
	public static string String152()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[152] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(152, 2371, 16);
	}

	/// <summary>
	/// Bytes 2387 to 2398.
	/// </summary>
	public static string String153()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[153] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(153, 2387, 12);
	}

	/// <summary>
	/// Bytes 2399 to 2421.
	/// </summary>
	public static string String154()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[154] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(154, 2399, 23);
	}

	/// <summary>
	/// Bytes 2422 to 2437.
	/// </summary>
	public static string String155()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[155] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(155, 2422, 16);
	}

	/// <summary>
	/// Bytes 2438 to 2452.
	/// </summary>
	public static string String156()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[156] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(156, 2438, 15);
	}

	/// <summary>
	/// Bytes 2453 to 2467.
	/// </summary>
	public static string String157()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[157] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(157, 2453, 15);
	}

	/// <summary>
	/// Bytes 2468 to 2484. Byte 2474 = 2304 + 170 keeps its stored value.
	/// </summary>
	public static string String158()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[158] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(158, 2468, 17);
	}

	/// <summary>
	/// Bytes 2485 to 2494.
	/// </summary>
	public static string String159()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[159] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(159, 2485, 10);
	}

	/// <summary>
	/// Bytes 2495 to 2506.
	/// </summary>
	public static string String160()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[160] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(160, 2495, 12);
	}

	/// <summary>
	/// Bytes 2507 to 2517.
	/// </summary>
	public static string String161()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[161] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(161, 2507, 11);
	}

	/// <summary>
	/// Bytes 2518 to 2527.
	/// </summary>
	public static string String162()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[162] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(162, 2518, 10);
	}

	/// <summary>
	/// Bytes 2528 to 2537.
	/// </summary>
	public static string String163()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[163] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(163, 2528, 10);
	}

	/// <summary>
	/// Bytes 2538 to 2557.
	/// </summary>
	public static string String164()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[164] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(164, 2538, 20);
	}

	/// <summary>
	/// Bytes 2558 to 2580 straddle 2560, so the mask restarts at 170 partway through the string.
	/// </summary>
	public static string String165()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[165] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(165, 2558, 23);
	}

	/// <summary>
	/// Bytes 2581 to 2610, thirty bytes.
	/// </summary>
	public static string String166()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[166] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(166, 2581, 30);
	}

	/// <summary>
	/// Bytes 2611 to 2628.
	/// </summary>
	public static string String167()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[167] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(167, 2611, 18);
	}

	/// <summary>
	/// Bytes 2629 to 2649.
	/// </summary>
	public static string String168()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[168] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(168, 2629, 21);
	}

	/// <summary>
	/// Bytes 2650 to 2672.
	/// </summary>
	public static string String169()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[169] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(169, 2650, 23);
	}

	/// <summary>
	/// Bytes 2673 to 2693.
	/// </summary>
	public static string String170()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[170] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(170, 2673, 21);
	}

	/// <summary>
	/// Bytes 2694 to 2715.
	/// </summary>
	public static string String171()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[171] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(171, 2694, 22);
	}

	/// <summary>
	/// Bytes 2716 to 2733. Byte 2730 = 2560 + 170 has mask 0.
	/// </summary>
	public static string String172()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[172] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(172, 2716, 18);
	}

	/// <summary>
	/// Bytes 2734 to 2754.
	/// </summary>
	public static string String173()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[173] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(173, 2734, 21);
	}

	/// <summary>
	/// Bytes 2755 to 2765.
	/// </summary>
	public static string String174()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[174] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(174, 2755, 11);
	}

	/// <summary>
	/// Bytes 2766 to 2801, thirty-six bytes, the second longest. Its first mask is (2766 &amp; 255)
	/// ^ 170 = 206 ^ 170 = 100.
	/// </summary>
	public static string String175()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[175] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(175, 2766, 36);
	}

	/// <summary>
	/// Bytes 2802 to 2817 cross 2816.
	/// </summary>
	public static string String176()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[176] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(176, 2802, 16);
	}

	/// <summary>
	/// Bytes 2818 to 2839.
	/// </summary>
	public static string String177()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[177] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(177, 2818, 22);
	}

	/// <summary>
	/// Bytes 2840 to 2846.
	/// </summary>
	public static string String178()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[178] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(178, 2840, 7);
	}

	/// <summary>
	/// Bytes 2847 to 2858.
	/// </summary>
	public static string String179()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[179] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(179, 2847, 12);
	}

	/// <summary>
	/// Bytes 2859 to 2873.
	/// </summary>
	public static string String180()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[180] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(180, 2859, 15);
	}

	/// <summary>
	/// Bytes 2874 to 2891.
	/// </summary>
	public static string String181()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[181] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(181, 2874, 18);
	}

	/// <summary>
	/// Bytes 2892 to 2908.
	/// </summary>
	public static string String182()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[182] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(182, 2892, 17);
	}

	/// <summary>
	/// Bytes 2909 to 2930.
	/// </summary>
	public static string String183()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[183] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(183, 2909, 22);
	}

	/// <summary>
	/// Bytes 2931 to 2940.
	/// </summary>
	public static string String184()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[184] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(184, 2931, 10);
	}

	/// <summary>
	/// Bytes 2941 to 2954.
	/// </summary>
	public static string String185()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[185] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(185, 2941, 14);
	}

	/// <summary>
	/// Bytes 2955 to 2968.
	/// </summary>
	public static string String186()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[186] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(186, 2955, 14);
	}

	/// <summary>
	/// Bytes 2969 to 2981.
	/// </summary>
	public static string String187()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[187] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(187, 2969, 13);
	}

	/// <summary>
	/// Bytes 2982 to 2997. Byte 2986 = 2816 + 170 is left unchanged.
	/// </summary>
	public static string String188()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[188] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(188, 2982, 16);
	}

	/// <summary>
	/// Bytes 2998 to 3014.
	/// </summary>
	public static string String189()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[189] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(189, 2998, 17);
	}

	/// <summary>
	/// Bytes 3015 to 3030.
	/// </summary>
	public static string String190()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[190] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(190, 3015, 16);
	}

	/// <summary>
	/// Bytes 3031 to 3047.
	/// </summary>
	public static string String191()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[191] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(191, 3031, 17);
	}

	/// <summary>
	/// Bytes 3048 to 3064.
	/// </summary>
	public static string String192()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[192] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(192, 3048, 17);
	}

	/// <summary>
	/// Bytes 3065 to 3073 straddle 3072.
	/// </summary>
	public static string String193()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[193] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(193, 3065, 9);
	}

	/// <summary>
	/// Bytes 3074 to 3084.
	/// </summary>
	public static string String194()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[194] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(194, 3074, 11);
	}

	/// <summary>
	/// Bytes 3085 to 3094.
	/// </summary>
	public static string String195()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[195] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(195, 3085, 10);
	}

	/// <summary>
	/// Bytes 3095 to 3106.
	/// </summary>
	public static string String196()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[196] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(196, 3095, 12);
	}

	/// <summary>
	/// Bytes 3107 to 3118.
	/// </summary>
	public static string String197()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[197] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(197, 3107, 12);
	}

	/// <summary>
	/// Bytes 3119 to 3143.
	/// </summary>
	public static string String198()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[198] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(198, 3119, 25);
	}

	/// <summary>
	/// Bytes 3144 to 3161.
	/// </summary>
	public static string String199()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[199] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(199, 3144, 18);
	}

	/// <summary>
	/// Bytes 3162 to 3171.
	/// </summary>
	public static string String200()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[200] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(200, 3162, 10);
	}

	/// <summary>
	/// Bytes 3172 to 3192.
	/// </summary>
	public static string String201()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[201] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(201, 3172, 21);
	}

	/// <summary>
	/// Bytes 3193 to 3211.
	/// </summary>
	public static string String202()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[202] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(202, 3193, 19);
	}

	/// <summary>
	/// Bytes 3212 to 3226.
	/// </summary>
	public static string String203()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[203] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(203, 3212, 15);
	}

	/// <summary>
	/// Bytes 3227 to 3244. Byte 3242 = 3072 + 170 has mask 0.
	/// </summary>
	public static string String204()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[204] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(204, 3227, 18);
	}

	/// <summary>
	/// Bytes 3245 to 3262.
	/// </summary>
	public static string String205()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[205] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(205, 3245, 18);
	}

	/// <summary>
	/// Bytes 3263 to 3277.
	/// </summary>
	public static string String206()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[206] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(206, 3263, 15);
	}

	/// <summary>
	/// Bytes 3278 to 3293.
	/// </summary>
	public static string String207()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[207] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(207, 3278, 16);
	}

	/// <summary>
	/// Bytes 3294 to 3313.
	/// </summary>
	public static string String208()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[208] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(208, 3294, 20);
	}

	/// <summary>
	/// Bytes 3314 to 3330 cross 3328.
	/// </summary>
	public static string String209()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[209] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(209, 3314, 17);
	}

	/// <summary>
	/// Bytes 3331 to 3350.
	/// </summary>
	public static string String210()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[210] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(210, 3331, 20);
	}

	/// <summary>
	/// Bytes 3351 to 3364.
	/// </summary>
	public static string String211()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[211] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(211, 3351, 14);
	}

	/// <summary>
	/// Bytes 3365 to 3375.
	/// </summary>
	public static string String212()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[212] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(212, 3365, 11);
	}

	/// <summary>
	/// Bytes 3376 to 3390.
	/// </summary>
	public static string String213()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[213] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(213, 3376, 15);
	}

	/// <summary>
	/// Bytes 3391 to 3405.
	/// </summary>
	public static string String214()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[214] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(214, 3391, 15);
	}

	/// <summary>
	/// Bytes 3406 to 3424.
	/// </summary>
	public static string String215()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[215] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(215, 3406, 19);
	}

	/// <summary>
	/// Bytes 3425 to 3432.
	/// </summary>
	public static string String216()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[216] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(216, 3425, 8);
	}

	/// <summary>
	/// Bytes 3433 to 3446.
	/// </summary>
	public static string String217()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[217] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(217, 3433, 14);
	}

	/// <summary>
	/// Bytes 3447 to 3462.
	/// </summary>
	public static string String218()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[218] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(218, 3447, 16);
	}

	/// <summary>
	/// Bytes 3463 to 3471.
	/// </summary>
	public static string String219()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[219] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(219, 3463, 9);
	}

	/// <summary>
	/// Bytes 3472 to 3488.
	/// </summary>
	public static string String220()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[220] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(220, 3472, 17);
	}

	/// <summary>
	/// Bytes 3489 to 3497.
	/// </summary>
	public static string String221()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[221] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(221, 3489, 9);
	}

	/// <summary>
	/// Bytes 3498 to 3524. Its first byte, 3498 = 3328 + 170, is stored already in final form.
	/// </summary>
	public static string String222()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[222] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(222, 3498, 27);
	}

	/// <summary>
	/// Bytes 3525 to 3548.
	/// </summary>
	public static string String223()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[223] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(223, 3525, 24);
	}

	/// <summary>
	/// Bytes 3549 to 3563.
	/// </summary>
	public static string String224()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[224] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(224, 3549, 15);
	}

	/// <summary>
	/// Bytes 3564 to 3580.
	/// </summary>
	public static string String225()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[225] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(225, 3564, 17);
	}

	/// <summary>
	/// Bytes 3581 to 3595 cross 3584.
	/// </summary>
	public static string String226()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[226] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(226, 3581, 15);
	}

	/// <summary>
	/// Bytes 3596 to 3609.
	/// </summary>
	public static string String227()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[227] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(227, 3596, 14);
	}

	/// <summary>
	/// Bytes 3610 to 3627.
	/// </summary>
	public static string String228()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[228] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(228, 3610, 18);
	}

	/// <summary>
	/// Bytes 3628 to 3642.
	/// </summary>
	public static string String229()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[229] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(229, 3628, 15);
	}

	/// <summary>
	/// Bytes 3643 to 3658.
	/// </summary>
	public static string String230()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[230] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(230, 3643, 16);
	}

	/// <summary>
	/// Bytes 3659 to 3681.
	/// </summary>
	public static string String231()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[231] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(231, 3659, 23);
	}

	/// <summary>
	/// Bytes 3682 to 3708.
	/// </summary>
	public static string String232()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[232] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(232, 3682, 27);
	}

	/// <summary>
	/// Bytes 3709 to 3718.
	/// </summary>
	public static string String233()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[233] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(233, 3709, 10);
	}

	/// <summary>
	/// Bytes 3719 to 3742.
	/// </summary>
	public static string String234()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[234] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(234, 3719, 24);
	}

	/// <summary>
	/// Bytes 3743 to 3760. Byte 3754 = 3584 + 170 has mask 0.
	/// </summary>
	public static string String235()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[235] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(235, 3743, 18);
	}

	/// <summary>
	/// Bytes 3761 to 3780.
	/// </summary>
	public static string String236()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[236] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(236, 3761, 20);
	}

	/// <summary>
	/// Bytes 3781 to 3802.
	/// </summary>
	public static string String237()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[237] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(237, 3781, 22);
	}

	/// <summary>
	/// Bytes 3803 to 3818.
	/// </summary>
	public static string String238()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[238] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(238, 3803, 16);
	}

	/// <summary>
	/// Bytes 3819 to 3826.
	/// </summary>
	public static string String239()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[239] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(239, 3819, 8);
	}

	/// <summary>
	/// Bytes 3827 to 3839, ending exactly one byte before the next multiple of 256.
	/// </summary>
	public static string String240()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[240] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(240, 3827, 13);
	}

	/// <summary>
	/// Starts exactly at 3840 = 15 × 256, so its first byte takes the plain 0xAA mask, like byte 0.
	/// It covers 3840 to 3853.
	/// </summary>
	public static string String241()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[241] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(241, 3840, 14);
	}

	/// <summary>
	/// Bytes 3854 to 3870.
	/// </summary>
	public static string String242()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[242] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(242, 3854, 17);
	}

	/// <summary>
	/// Bytes 3871 to 3886.
	/// </summary>
	public static string String243()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[243] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(243, 3871, 16);
	}

	/// <summary>
	/// Bytes 3887 to 3898.
	/// </summary>
	public static string String244()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[244] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(244, 3887, 12);
	}

	/// <summary>
	/// Bytes 3899 to 3913.
	/// </summary>
	public static string String245()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[245] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(245, 3899, 15);
	}

	/// <summary>
	/// Bytes 3914 to 3931.
	/// </summary>
	public static string String246()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[246] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(246, 3914, 18);
	}

	/// <summary>
	/// Bytes 3932 to 3947.
	/// </summary>
	public static string String247()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[247] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(247, 3932, 16);
	}

	/// <summary>
	/// Bytes 3948 to 3970.
	/// </summary>
	public static string String248()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[248] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(248, 3948, 23);
	}

	/// <summary>
	/// Bytes 3971 to 3981.
	/// </summary>
	public static string String249()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[249] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(249, 3971, 11);
	}

	/// <summary>
	/// Bytes 3982 to 3987.
	/// </summary>
	public static string String250()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[250] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(250, 3982, 6);
	}

	/// <summary>
	/// Bytes 3988 to 3995.
	/// </summary>
	public static string String251()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[251] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(251, 3988, 8);
	}

	/// <summary>
	/// Bytes 3996 to 4013. Byte 4010 = 3840 + 170 keeps its stored value.
	/// </summary>
	public static string String252()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[252] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(252, 3996, 18);
	}

	/// <summary>
	/// Bytes 4014 to 4023.
	/// </summary>
	public static string String253()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[253] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(253, 4014, 10);
	}

	/// <summary>
	/// Bytes 4024 to 4035.
	/// </summary>
	public static string String254()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[254] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(254, 4024, 12);
	}

	/// <summary>
	/// Bytes 4036 to 4050.
	/// </summary>
	public static string String255()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[255] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(255, 4036, 15);
	}

	/// <summary>
	/// Bytes 4051 to 4063.
	/// </summary>
	public static string String256()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[256] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(256, 4051, 13);
	}

	/// <summary>
	/// Bytes 4064 to 4078.
	/// </summary>
	public static string String257()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[257] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(257, 4064, 15);
	}

	/// <summary>
	/// Bytes 4079 to 4093.
	/// </summary>
	public static string String258()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[258] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(258, 4079, 15);
	}

	/// <summary>
	/// Bytes 4094 to 4101 straddle 4096, where the mask restarts at 170.
	/// </summary>
	public static string String259()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[259] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(259, 4094, 8);
	}

	/// <summary>
	/// Bytes 4102 to 4112.
	/// </summary>
	public static string String260()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[260] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(260, 4102, 11);
	}

	/// <summary>
	/// Bytes 4113 to 4132.
	/// </summary>
	public static string String261()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[261] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(261, 4113, 20);
	}

	/// <summary>
	/// Bytes 4133 to 4153.
	/// </summary>
	public static string String262()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[262] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(262, 4133, 21);
	}

	/// <summary>
	/// Bytes 4154 to 4172.
	/// </summary>
	public static string String263()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[263] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(263, 4154, 19);
	}

	/// <summary>
	/// Bytes 4173 to 4185.
	/// </summary>
	public static string String264()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[264] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(264, 4173, 13);
	}

	/// <summary>
	/// Bytes 4186 to 4198.
	/// </summary>
	public static string String265()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[265] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(265, 4186, 13);
	}

	/// <summary>
	/// Bytes 4199 to 4208.
	/// </summary>
	public static string String266()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[266] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(266, 4199, 10);
	}

	/// <summary>
	/// Bytes 4209 to 4225.
	/// </summary>
	public static string String267()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[267] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(267, 4209, 17);
	}

	/// <summary>
	/// Bytes 4226 to 4241.
	/// </summary>
	public static string String268()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[268] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(268, 4226, 16);
	}

	/// <summary>
	/// Bytes 4242 to 4257.
	/// </summary>
	public static string String269()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[269] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(269, 4242, 16);
	}

	/// <summary>
	/// Bytes 4258 to 4263.
	/// </summary>
	public static string String270()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[270] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(270, 4258, 6);
	}

	/// <summary>
	/// Bytes 4264 to 4271. Byte 4266 = 4096 + 170 has mask 0.
	/// </summary>
	public static string String271()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[271] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(271, 4264, 8);
	}

	/// <summary>
	/// Bytes 4272 to 4284.
	/// </summary>
	public static string String272()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[272] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(272, 4272, 13);
	}

	/// <summary>
	/// Bytes 4285 to 4292.
	/// </summary>
	public static string String273()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[273] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(273, 4285, 8);
	}

	/// <summary>
	/// The last slot, bytes 4293 to 4303, ends on the table's final byte, whose mask is (4303 &amp;
	/// 255) ^ 170 = 207 ^ 170 = 101. A new slice appended after it would begin at 4304.
	/// </summary>
	public static string String274()
	{
		return global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache[274] ?? global::UniversalMigrator.Connectivity.CasePacer.StringCipher.Decode(274, 4293, 11);
	}

	/// <summary>
	/// Because this is an explicit static constructor, the runtime runs it once, before the first
	/// getter or field access. Every Decode call therefore sees the table after the XOR pass, never
	/// the literal values.
	/// </summary>
	static StringCipher()
	{
		// 275 slots match String0 through String274. A getter whose index reached 275 or beyond
		// would throw IndexOutOfRangeException on the cache read.
		global::UniversalMigrator.Connectivity.CasePacer.StringCipher.cache = new string[275];
		// The literal holds 4304 bytes, exactly what the slices cover end to end. Since XOR undoes
		// itself, a byte meant to decode as b at position p must be stored as b ^ (p & 255) ^
		// 0xAA. Inserting bytes anywhere shifts the position, and so the mask, of every later
		// byte, as well as every later getter's offset.
		global::UniversalMigrator.Connectivity.CasePacer.StringCipher.encodedBytes = new byte[]
		{
			155, 154, 135, 155, 158, 128, 158, 157, 144, 149,
			128, 144, 144, 157, 149, 149, 128, 139, 143, 153,
			147, 143, 138, 135, 130, 131, 130, 135, 152, 134,
			133, 155, 184, 187, 166, 184, 184, 190, 188, 162,
			225, 236, 238, 245, 231, 228, 240, 170, 219, 235,
			241, 218, 242, 246, 249, 243, 230, 199, 255, 250,
			243, 249, 180, 238, 202, 199, 200, 170, 129, 128,
			135, 132, 135, 144, 192, 220, 198, 200, 192, 150,
			145, 146, 136, 221, 138, 144, 140, 210, 128, 150,
			131, 133, 217, 182, 132, 133, 165, 162, 166, 189,
			163, 170, 162, 185, 237, 177, 165, 178, 178, 232,
			133, 181, 170, 180, 177, 183, 170, 178, 185, 179,
			166, 150, 166, 180, 184, 163, 128, 172, 90, 78,
			7, 91, 75, 92, 88, 2, 99, 83, 80, 78,
			79, 73, 80, 72, 95, 85, 76, 124, 72, 90,
			82, 73, 97, 70, 82, 101, 79, 71, 81, 26,
			120, 110, 123, 125, 33, 78, 124, 125, 109, 106,
			110, 117, 107, 98, 106, 113, 74, 122, 106, 109,
			103, 76, 104, 124, 102, 102, 99, 62, 100, 114,
			103, 97, 69, 42, 24, 25, 1, 6, 2, 25,
			15, 6, 14, 21, 37, 18, 23, 17, 21, 22,
			44, 0, 14, 26, 83, 15, 23, 0, 4, 94,
			55, 7, 4, 26, 35, 37, 60, 36, 43, 33,
			56, 25, 59, 51, 37, 110, 52, 34, 55, 49,
			117, 24, 55, 52, 46, 62, 50, 36, 125, 33,
			53, 34, 34, 120, 23, 32, 217, 223, 199, 196,
			232, 198, 201, 193, 198, 247, 217, 209, 195, 136,
			214, 192, 201, 207, 151, 252, 198, 207, 217, 211,
			193, 214, 159, 195, 211, 196, 192, 154, 207, 243,
			248, 236, 224, 252, 233, 217, 251, 243, 229, 174,
			244, 226, 247, 241, 181, 221, 241, 235, 243, 220,
			233, 238, 230, 252, 253, 215, 255, 242, 248, 241,
			197, 153, 141, 154, 154, 192, 138, 132, 144, 142,
			207, 147, 131, 148, 144, 202, 185, 142, 139, 141,
			145, 146, 186, 148, 151, 159, 148, 167, 151, 155,
			129, 144, 229, 185, 173, 186, 186, 224, 128, 172,
			181, 144, 181, 168, 178, 232, 182, 160, 169, 175,
			247, 149, 191, 168, 143, 168, 187, 167, 128, 176,
			164, 163, 173, 250, 88, 78, 91, 93, 1, 99,
			77, 90, 113, 86, 73, 85, 118, 70, 86, 81,
			67, 111, 65, 73, 91, 16, 78, 88, 65, 71,
			31, 125, 87, 64, 71, 64, 99, 127, 88, 97,
			111, 124, 105, 89, 123, 115, 101, 46, 116, 98,
			119, 113, 53, 72, 109, 123, 78, 119, 125, 110,
			119, 71, 105, 97, 115, 56, 102, 112, 25, 31,
			71, 42, 27, 28, 24, 2, 15, 37, 9, 4,
			10, 3, 75, 23, 31, 8, 12, 86, 50, 30,
			11, 46, 7, 26, 4, 37, 15, 7, 17, 57,
			43, 60, 27, 60, 39, 59, 24, 52, 50, 38,
			3, 52, 53, 51, 43, 40, 28, 50, 61, 53,
			58, 21, 47, 50, 60, 124, 34, 52, 37, 35,
			123, 5, 203, 217, 220, 208, 239, 203, 200, 223,
			199, 208, 211, 142, 212, 194, 215, 209, 149, 235,
			217, 203, 202, 198, 232, 196, 194, 214, 159, 195,
			211, 196, 192, 154, 218, 238, 250, 250, 225, 225,
			163, 255, 231, 240, 244, 174, 199, 227, 224, 247,
			255, 232, 235, 182, 236, 250, 239, 233, 189, 210,
			244, 245, 228, 242, 231, 230, 166, 132, 139, 136,
			154, 134, 131, 131, 170, 140, 141, 132, 177, 136,
			150, 142, 184, 146, 148, 149, 151, 145, 155, 174,
			154, 154, 128, 129, 159, 153, 147, 186, 190, 163,
			173, 187, 131, 174, 165, 161, 171, 173, 167, 128,
			160, 161, 161, 166, 174, 190, 188, 246, 172, 186,
			175, 169, 253, 129, 181, 178, 185, 165, 176, 250,
			88, 78, 91, 93, 1, 125, 73, 78, 77, 81,
			68, 103, 79, 75, 65, 10, 72, 94, 75, 77,
			17, 109, 89, 94, 93, 65, 84, 119, 89, 91,
			80, 80, 120, 36, 122, 108, 125, 123, 35, 95,
			103, 96, 111, 115, 98, 83, 125, 117, 127, 52,
			106, 124, 109, 107, 51, 79, 119, 112, 127, 99,
			114, 68, 97, 119, 62, 18, 24, 12, 65, 29,
			9, 30, 22, 76, 35, 0, 21, 2, 52, 4,
			25, 30, 10, 44, 13, 26, 14, 82, 0, 22,
			3, 5, 89, 52, 27, 27, 62, 42, 43, 61,
			7, 33, 42, 34, 109, 49, 37, 50, 50, 104,
			7, 42, 52, 47, 57, 58, 42, 11, 37, 45,
			55, 30, 63, 51, 63, 59, 49, 24, 207, 216,
			219, 200, 201, 202, 131, 223, 199, 208, 212, 142,
			229, 200, 202, 209, 219, 216, 204, 240, 208, 217,
			211, 233, 203, 195, 213, 244, 219, 214, 221, 217,
			218, 227, 231, 231, 235, 201, 237, 245, 213, 230,
			226, 242, 239, 243, 225, 202, 252, 253, 241, 250,
			251, 205, 249, 238, 226, 252, 254, 226, 243, 221,
			231, 250, 132, 168, 135, 135, 154, 138, 148, 153,
			194, 222, 192, 168, 146, 130, 137, 183, 159, 136,
			136, 150, 144, 140, 153, 183, 129, 156, 158, 189,
			159, 132, 128, 167, 175, 184, 184, 166, 160, 188,
			169, 135, 177, 172, 174, 143, 163, 191, 176, 229,
			231, 251, 139, 177, 191, 173, 184, 147, 179, 190,
			181, 241, 235, 247, 248, 245, 120, 68, 71, 93,
			102, 64, 95, 89, 2, 30, 0, 13, 6, 112,
			65, 71, 114, 84, 75, 77, 30, 2, 28, 17,
			18, 114, 64, 88, 126, 88, 71, 65, 42, 54,
			40, 37, 46, 89, 61, 69, 109, 112, 116, 33,
			59, 39, 74, 106, 104, 111, 112, 57, 95, 114,
			121, 111, 123, 112, 113, 82, 119, 100, 113, 69,
			11, 8, 13, 27, 64, 12, 3, 0, 17, 6,
			3, 20, 20, 2, 74, 38, 27, 8, 29, 41,
			31, 28, 25, 15, 92, 16, 31, 28, 23, 7,
			29, 91, 9, 42, 59, 44, 30, 46, 47, 40,
			48, 109, 35, 46, 43, 49, 117, 107, 25, 58,
			43, 60, 14, 62, 63, 56, 32, 125, 51, 62,
			59, 121, 33, 38, 207, 217, 198, 200, 195, 202,
			220, 204, 209, 208, 215, 206, 212, 195, 139, 228,
			217, 216, 215, 204, 208, 203, 147, 241, 221, 212,
			217, 223, 247, 199, 196, 218, 227, 229, 252, 228,
			235, 225, 248, 199, 241, 236, 238, 192, 246, 247,
			235, 236, 244, 239, 245, 252, 240, 235, 200, 228,
			226, 246, 217, 245, 182, 170, 180, 185, 202, 170,
			152, 153, 129, 134, 130, 153, 143, 134, 142, 149,
			178, 158, 148, 128, 185, 142, 139, 141, 145, 146,
			181, 153, 210, 206, 208, 221, 214, 182, 132, 133,
			165, 162, 166, 189, 163, 170, 162, 185, 135, 181,
			165, 175, 178, 147, 189, 181, 191, 234, 145, 189,
			254, 226, 252, 241, 242, 146, 160, 161, 185, 190,
			186, 161, 71, 78, 70, 93, 107, 89, 73, 67,
			86, 119, 89, 81, 67, 21, 109, 65, 26, 6,
			24, 21, 30, 106, 79, 88, 64, 122, 84, 17,
			11, 23, 24, 21, 70, 106, 127, 90, 123, 102,
			120, 68, 102, 35, 61, 33, 42, 39, 87, 112,
			120, 113, 125, 122, 106, 63, 33, 61, 62, 51,
			92, 126, 117, 118, 96, 124, 5, 5, 72, 84,
			78, 67, 76, 62, 22, 2, 18, 21, 34, 6,
			16, 0, 90, 70, 88, 85, 94, 44, 8, 28,
			0, 7, 36, 24, 27, 18, 84, 72, 106, 103,
			104, 13, 59, 61, 45, 57, 43, 44, 46, 8,
			40, 10, 45, 43, 47, 47, 61, 42, 126, 98,
			124, 113, 114, 30, 63, 53, 63, 49, 61, 48,
			206, 139, 149, 137, 239, 223, 220, 194, 203, 205,
			212, 204, 195, 201, 208, 224, 204, 222, 214, 205,
			234, 198, 204, 216, 131, 249, 195, 222, 216, 246,
			196, 197, 229, 226, 230, 253, 227, 234, 226, 249,
			199, 245, 229, 239, 242, 211, 253, 245, 255, 213,
			249, 244, 251, 191, 161, 189, 211, 227, 224, 254,
			255, 249, 224, 248, 143, 133, 156, 172, 152, 138,
			130, 153, 182, 154, 144, 132, 212, 173, 151, 138,
			148, 186, 136, 137, 145, 150, 146, 137, 159, 150,
			158, 133, 179, 129, 145, 155, 190, 159, 177, 185,
			171, 254, 133, 169, 226, 254, 224, 237, 230, 134,
			180, 181, 181, 178, 182, 173, 179, 186, 178, 169,
			151, 165, 181, 191, 162, 132, 161, 183, 126, 82,
			88, 76, 96, 78, 65, 72, 2, 30, 0, 96,
			86, 87, 75, 76, 84, 79, 85, 92, 80, 75,
			108, 92, 64, 71, 73, 98, 66, 86, 64, 64,
			121, 65, 123, 102, 96, 78, 124, 125, 109, 106,
			110, 117, 107, 98, 106, 113, 74, 122, 106, 109,
			103, 76, 104, 124, 102, 102, 99, 95, 119, 122,
			113, 53, 87, 75, 41, 25, 30, 0, 5, 3,
			22, 14, 5, 15, 18, 51, 29, 21, 31, 56,
			13, 10, 10, 16, 17, 55, 1, 28, 30, 48,
			6, 7, 27, 28, 36, 63, 37, 44, 32, 59,
			24, 52, 50, 38, 10, 50, 41, 41, 5, 53,
			42, 52, 49, 55, 42, 50, 57, 51, 38, 7,
			41, 33, 51, 25, 53, 56, 207, 139, 149, 137,
			237, 218, 223, 217, 205, 206, 230, 200, 195, 203,
			192, 241, 195, 203, 221, 243, 205, 208, 210, 233,
			203, 195, 213, 255, 215, 218, 209, 149, 183, 171,
			164, 169, 200, 230, 233, 225, 230, 205, 225, 236,
			227, 167, 185, 165, 223, 227, 232, 252, 240, 236,
			249, 215, 225, 252, 254, 221, 247, 224, 231, 224,
			131, 159, 161, 141, 206, 210, 204, 193, 194, 179,
			129, 152, 131, 130, 180, 132, 136, 143, 129, 176,
			154, 223, 193, 221, 222, 211, 181, 137, 134, 146,
			154, 134, 175, 159, 177, 185, 171, 134, 168, 237,
			255, 227, 236, 225, 133, 171, 173, 160, 180, 175,
			145, 189, 254, 226, 252, 241, 242, 146, 164, 165,
			185, 165, 186, 176, 83, 98, 76, 9, 19, 15,
			0, 13, 103, 91, 80, 68, 72, 84, 65, 97,
			91, 79, 93, 25, 3, 31, 16, 29, 115, 94,
			95, 68, 88, 67, 20, 8, 42, 39, 40, 68,
			107, 98, 99, 45, 63, 35, 44, 33, 86, 102,
			125, 96, 127, 86, 125, 116, 113, 63, 33, 61,
			62, 51, 70, 126, 127, 115, 82, 121, 11, 12,
			72, 84, 78, 67, 76, 41, 23, 6, 36, 0,
			18, 2, 68, 88, 90, 62, 0, 9, 27, 17,
			15, 24, 38, 10, 0, 20, 60, 4, 27, 27,
			15, 51, 56, 44, 32, 60, 41, 25, 59, 51,
			37, 15, 39, 42, 33, 101, 103, 123, 30, 48,
			44, 50, 31, 40, 33, 39, 63, 60, 16, 62,
			49, 57, 206, 239, 205, 207, 199, 193, 197, 217,
			203, 204, 206, 235, 213, 200, 202, 230, 207, 200,
			204, 214, 211, 249, 213, 216, 222, 215, 228, 200,
			198, 210, 253, 209, 170, 182, 168, 165, 174, 204,
			249, 254, 246, 236, 237, 199, 239, 226, 232, 225,
			212, 250, 245, 252, 190, 162, 188, 177, 178, 208,
			229, 226, 226, 248, 249, 211, 131, 142, 132, 141,
			166, 138, 128, 157, 135, 145, 164, 128, 146, 134,
			196, 216, 218, 183, 153, 142, 173, 138, 149, 137,
			177, 134, 131, 133, 153, 154, 178, 156, 175, 167,
			172, 159, 175, 163, 185, 168, 136, 176, 175, 175,
			138, 166, 179, 150, 175, 178, 172, 144, 186, 255,
			225, 253, 254, 243, 156, 176, 161, 132, 161, 188,
			94, 127, 81, 89, 75, 108, 89, 94, 86, 76,
			77, 103, 79, 66, 72, 65, 123, 72, 75, 80,
			89, 81, 81, 88, 92, 71, 121, 85, 22, 10,
			20, 25, 42, 73, 103, 102, 98, 89, 109, 97,
			34, 62, 32, 45, 38, 67, 101, 113, 127, 79,
			113, 116, 123, 73, 125, 113, 50, 46, 48, 61,
			54, 83, 113, 118, 3, 6, 9, 5, 56, 14,
			0, 77, 95, 67, 76, 65, 53, 19, 22, 12,
			20, 28, 46, 24, 18, 95, 65, 93, 62, 18,
			7, 34, 3, 30, 0, 63, 57, 36, 38, 5,
			47, 56, 31, 56, 43, 55, 20, 56, 54, 34,
			13, 33, 122, 102, 120, 117, 126, 19, 61, 42,
			1, 38, 57, 37, 24, 34, 57, 55, 207, 217,
			136, 148, 142, 131, 140, 226, 210, 198, 206, 229,
			199, 211, 193, 133, 135, 155, 148, 153, 250, 218,
			207, 222, 192, 218, 192, 197, 223, 216, 218, 149,
			183, 171, 164, 169, 221, 224, 192, 201, 227, 247,
			229, 161, 187, 167, 168, 165, 219, 248, 251, 240,
			250, 250, 242, 233, 214, 242, 228, 244, 182, 170,
			180, 185, 202, 175, 137, 157, 139, 172, 141, 129,
			142, 134, 132, 193, 219, 199, 200, 197, 182, 158,
			153, 157, 173, 144, 137, 143, 145, 150, 208, 204,
			214, 219, 212, 167, 175, 173, 173, 187, 188, 174,
			160, 158, 173, 182, 178, 162, 163, 231, 249, 229,
			246, 251, 139, 173, 191, 171, 185, 146, 180, 146,
			179, 178, 191, 179, 177, 187, 94, 11, 21, 9,
			2, 15, 96, 76, 85, 112, 85, 72, 82, 119,
			76, 68, 73, 94, 108, 64, 78, 90, 13, 116,
			86, 19, 13, 17, 26, 23, 120, 84, 125, 88,
			125, 96, 122, 95, 100, 108, 113, 102, 84, 120,
			118, 98, 54, 76, 126, 59, 37, 57, 50, 63,
			95, 114, 124, 103, 121, 118, 115, 121, 96, 83,
			15, 14, 72, 84, 78, 67, 76, 40, 20, 10,
			4, 4, 8, 4, 1, 41, 14, 9, 73, 42,
			27, 17, 8, 57, 19, 7, 21, 81, 75, 87,
			88, 85, 15, 61, 33, 45, 43, 33, 47, 40,
			14, 55, 50, 115, 21, 34, 42, 49, 30, 58,
			44, 60, 126, 98, 124, 113, 114, 16, 63, 36,
			56, 35, 45, 26, 204, 234, 203, 202, 199, 203,
			201, 195, 214, 131, 157, 129, 138, 135, 231, 204,
			206, 194, 247, 223, 255, 220, 223, 212, 214, 214,
			222, 197, 150, 138, 148, 153, 170, 194, 251, 205,
			235, 227, 233, 249, 231, 231, 160, 188, 166, 171,
			164, 198, 232, 254, 249, 237, 251, 219, 253, 233,
			247, 179, 173, 177, 198, 246, 230, 225, 147, 162,
			140, 165, 143, 152, 191, 152, 139, 151, 176, 128,
			148, 147, 157, 175, 137, 148, 150, 213, 222, 175,
			157, 143, 134, 138, 185, 149, 214, 202, 212, 217,
			234, 135, 169, 190, 189, 186, 165, 185, 146, 162,
			178, 181, 191, 147, 189, 181, 191, 146, 188, 249,
			227, 255, 240, 253, 130, 161, 185, 188, 183, 165,
			173, 147, 70, 74, 79, 9, 19, 15, 0, 13,
			99, 64, 84, 72, 80, 66, 98, 73, 91, 92,
			24, 4, 30, 19, 28, 126, 94, 90, 85, 95,
			66, 113, 88, 84, 109, 43, 53, 41, 34, 47,
			78, 100, 110, 111, 97, 99, 106, 98, 86, 100,
			110, 126, 56, 36, 62, 51, 60, 83, 125, 103,
			117, 98, 54, 42, 52, 57, 74, 56, 29, 11,
			58, 22, 28, 8, 66, 94, 64, 49, 20, 14,
			9, 4, 8, 2, 62, 21, 31, 24, 61, 30,
			6, 26, 6, 20, 48, 27, 21, 18, 9, 39,
			33, 44, 32, 59, 10, 33, 35, 36, 12, 32,
			49, 20, 49, 44, 46, 11, 57, 43, 42, 38,
			8, 36, 34, 54, 26, 34, 57, 57, 24, 52,
			221, 216, 221, 192, 218, 255, 205, 223, 214, 218,
			244, 216, 214, 194, 234, 196, 215, 222, 152, 132,
			158, 147, 156, 249, 221, 208, 197, 220, 211, 217,
			192, 225, 239, 230, 248, 229, 239, 251, 233, 223,
			231, 224, 233, 241, 239, 226, 234, 241, 186, 166,
			184, 181, 190, 219, 243, 254, 231, 254, 245, 255,
			226, 211, 253, 227, 163, 143, 200, 212, 206, 163,
			141, 154, 177, 150, 137, 149, 182, 143, 133, 150,
			159, 175, 129, 137, 155, 206, 182, 142, 157, 157,
			188, 144, 129, 132, 129, 156, 190, 155, 160, 168,
			189, 170, 152, 180, 178, 166, 142, 160, 171, 162,
			228, 248, 250, 151, 185, 174, 141, 170, 181, 169,
			130, 187, 177, 162, 179, 131, 173, 165, 79, 25,
			98, 90, 65, 65, 96, 76, 85, 112, 85, 72,
			82, 119, 76, 68, 73, 94, 108, 64, 78, 90,
			13, 116, 86, 19, 13, 17, 26, 23, 120, 84,
			125, 88, 125, 96, 122, 91, 117, 125, 103, 74,
			100, 33, 59, 39, 40, 37, 73, 110, 122, 73,
			118, 126, 111, 120, 70, 106, 96, 116, 88, 118,
			121, 112, 74, 86, 72, 69, 78, 46, 14, 15,
			16, 6, 22, 65, 91, 71, 40, 4, 13, 40,
			13, 16, 10, 43, 5, 13, 23, 48, 5, 2,
			2, 24, 25, 51, 35, 46, 36, 45, 15, 60,
			63, 36, 37, 45, 45, 36, 40, 51, 14, 54,
			53, 53, 20, 56, 41, 44, 41, 52, 38, 7,
			41, 33, 51, 30, 48, 117, 151, 139, 132, 137,
			232, 198, 222, 192, 225, 214, 211, 213, 201, 202,
			226, 204, 223, 215, 220, 240, 218, 159, 129, 157,
			150, 214, 200, 193, 215, 217, 208, 246, 255, 248,
			252, 230, 227, 201, 229, 232, 238, 231, 243, 205,
			231, 240, 215, 240, 243, 239, 204, 224, 238, 250,
			214, 238, 253, 253, 220, 240, 225, 228, 225, 252,
			158, 191, 145, 153, 139, 161, 141, 128, 135, 195,
			221, 193, 202, 199, 167, 144, 137, 143, 151, 148,
			184, 150, 153, 145, 150, 128, 208, 204, 214, 167,
			149, 135, 190, 178, 152, 166, 189, 187, 173, 161,
			131, 167, 164, 179, 163, 180, 183, 143, 169, 180,
			182, 137, 191, 173, 168, 164, 155, 183, 240, 236,
			246, 251, 244, 148, 78, 79, 90, 76, 93, 92,
			101, 73, 2, 30, 0, 13, 6, 110, 87, 117,
			72, 82, 85, 88, 76, 70, 28, 0, 18, 99,
			81, 67, 66, 78, 96, 76, 122, 110, 66, 122,
			97, 97, 92, 108, 112, 119, 121, 85, 127, 119,
			97, 75, 123, 118, 125, 57, 35, 63, 76, 114,
			97, 103, 113, 125, 87, 115, 112, 103, 15, 24,
			27, 35, 29, 0, 2, 44, 6, 7, 18, 4,
			21, 20, 48, 28, 10, 30, 49, 29, 94, 66,
			92, 81, 82, 50, 20, 21, 4, 18, 7, 6,
			6, 34, 38, 44, 127, 111, 113, 109, 110, 99,
			1, 37, 34, 53, 33, 54, 41, 23, 49, 55,
			59, 109, 124, 96, 114, 127, 112, 18, 63, 35,
			45, 117, 151, 139, 132, 137, 237, 192, 217, 195,
			214, 218, 128, 156, 134, 139, 132, 246, 206, 218,
			204, 220, 158, 130, 156, 145, 146, 233, 217, 193,
			245, 216, 208, 208, 170, 182, 168, 165, 174, 204,
			227, 248, 236, 247, 242, 248, 166, 186, 164, 213,
			245, 232, 236, 248, 242, 222, 248, 249, 224, 246,
			227, 226, 218, 248, 247, 244, 158, 130, 135, 135,
			164, 156, 131, 131, 163, 135, 132, 147, 131, 148,
			151, 177, 131, 139, 157, 183, 159, 146, 153, 221,
			207, 211, 162, 148, 149, 152, 134, 145, 128, 184,
			167, 167, 226, 239, 156, 161, 163, 170, 174, 181,
			175, 161, 162, 149, 187, 169, 172, 160, 151, 187,
			252, 224, 242, 255, 240, 146, 185, 185, 160, 180,
			73, 95, 120, 72, 92, 91, 85, 100, 70, 3,
			29, 1, 10, 7, 118, 64, 89, 84, 74, 93,
			112, 94, 81, 88, 18, 14, 16, 29, 22, 101,
			81, 86, 101, 121, 108, 93, 119, 127, 105, 60,
			75, 103, 32, 60, 38, 43, 36, 87, 127, 120,
			119, 107, 122, 75, 101, 109, 119, 33, 89, 117,
			54, 42, 52, 57, 74, 34, 5, 25, 1, 29,
			24, 41, 3, 23, 5, 65, 91, 71, 72, 69,
			40, 30, 9, 12, 27, 12, 8, 57, 19, 7,
			21, 81, 75, 87, 88, 85, 3, 38, 56, 38,
			60, 59, 37, 35, 37, 22, 51, 36, 52, 14,
			32, 101, 103, 123, 116, 121, 12, 58, 63, 50,
			32, 55, 22, 56, 58, 50, 29, 49, 138, 150,
			136, 134, 252, 202, 207, 194, 208, 199, 230, 200,
			202, 194, 139, 225, 223, 207, 217, 208, 210, 204,
			147, 239, 215, 208, 223, 195, 210, 241, 221, 217,
			239, 193, 251, 230, 224, 201, 229, 225, 231, 205,
			225, 236, 227, 167, 185, 165, 182, 187, 205, 233,
			242, 240, 253, 249, 247, 247, 209, 229, 182, 170,
			180, 185, 202, 173, 129, 133, 139, 163, 137, 131,
			133, 151, 136, 193, 219, 199, 200, 197, 168, 158,
			155, 150, 140, 155, 186, 146, 158, 151, 149, 131,
			191, 147, 212, 200, 234, 231, 232, 156, 188, 163,
			236, 240, 226, 239, 224, 145, 179, 165, 168, 172,
			185, 142, 170, 181, 254, 226, 252, 143, 183, 176,
			191, 163, 178, 145, 187, 185, 78, 78, 90, 99,
			93, 64, 66, 107, 75, 81, 77, 104, 66, 7,
			25, 5, 22, 27, 126, 86, 82, 91, 89, 79,
			98, 65, 85, 87, 95, 79, 20, 8, 42, 39,
			40, 71, 111, 98, 105, 45, 63, 35, 44, 33,
			66, 98, 98, 100, 111, 119, 108, 75, 123, 124,
			115, 111, 118, 64, 101, 115, 98, 110, 100, 112,
			35, 15, 72, 84, 78, 67, 76, 41, 7, 5,
			1, 20, 10, 19, 54, 0, 25, 20, 10, 29,
			42, 6, 12, 24, 59, 23, 80, 76, 86, 37,
			17, 22, 37, 57, 44, 29, 55, 63, 41, 124,
			8, 48, 47, 47, 20, 34, 39, 42, 40, 63,
			12, 32, 46, 58, 18, 60, 63, 54, 112, 108,
			118, 5, 49, 54, 197, 217, 204, 253, 215, 223,
			201, 159, 232, 208, 207, 207, 245, 210, 198, 209,
			195, 203, 221, 247, 223, 210, 217, 157, 143, 147,
			156, 145, 245, 214, 199, 208, 199, 238, 230, 252,
			218, 238, 238, 196, 230, 163, 189, 161, 169, 230,
			231, 230, 245, 238, 246, 237, 177, 236, 232, 252,
			230, 230, 227, 199, 247, 251, 225, 240, 171, 143,
			140, 155, 139, 156, 159, 167, 145, 140, 142, 205,
			198, 177, 133, 137, 143, 158, 185, 157, 154, 141,
			153, 142, 129, 167, 137, 129, 147, 190, 144, 213,
			247, 235, 228, 233, 152, 174, 160, 184, 167, 130,
			164, 165, 180, 162, 183, 182, 150, 180, 187, 184,
			170, 182, 179, 179, 155, 183, 240, 236, 246, 251,
			244, 131, 75, 71, 93, 76, 14, 18, 12, 123,
			67, 79, 85, 68, 103, 67, 64, 87, 95, 72,
			75, 117, 81, 92, 93, 73, 91, 92, 94, 123,
			69, 88, 90, 118, 101, 101, 124, 104, 109, 123,
			88, 116, 114, 102, 78, 96, 107, 98, 36, 56,
			58, 77, 121, 117, 107, 122, 93, 121, 118, 97,
			117, 98, 101, 67, 109, 101, 15, 33, 27, 6,
			0, 44, 3, 3, 22, 2, 3, 21, 47, 9,
			2, 10, 46, 2, 8, 28, 48, 30, 17, 24,
			82, 78, 80, 53, 23, 3, 21, 39, 47, 56,
			56, 38, 32, 60, 41, 7, 49, 44, 46, 23,
			39, 43, 49, 32, 122, 102, 120, 9, 63, 45,
			40, 36, 24, 32, 63, 63, 20, 54, 39, 48,
			250, 202, 218, 221, 215, 251, 213, 221, 199, 234,
			196, 129, 155, 135, 136, 133, 234, 218, 202, 220,
			208, 203, 250, 212, 192, 222, 249, 213, 150, 138,
			148, 153, 170, 207, 225, 250, 254, 227, 237, 244,
			204, 226, 237, 228, 166, 186, 164, 169, 186, 204,
			253, 251, 237, 246, 232, 248, 178, 174, 176, 189,
			182, 198, 246, 195, 143, 133, 140, 134, 156, 166,
			136, 205, 223, 195, 204, 193, 167, 147, 144, 156,
			184, 154, 138, 183, 139, 146, 158, 152, 128, 211,
			205, 209, 218, 215, 183, 154, 167, 187, 169, 167,
			183, 129, 173, 160, 167, 227, 253, 225, 234, 231,
			131, 176, 187, 169, 188, 176, 191, 177, 153, 165,
			183, 176, 165, 165, 185, 165, 157, 177, 10, 22,
			8, 106, 65, 66, 92, 76, 76, 90, 106, 82,
			73, 73, 97, 118, 116, 27, 5, 25, 120, 86,
			78, 80, 120, 64, 95, 95, 119, 84, 69, 64,
			99, 120, 97, 125, 103, 96, 98, 73, 99, 119,
			101, 33, 59, 39, 84, 96, 104, 104, 119, 119,
			84, 108, 115, 115, 84, 122, 98, 98, 98, 89,
			117, 120, 15, 75, 85, 73, 66, 79, 33, 4,
			6, 7, 12, 4, 40, 6, 9, 0, 90, 70,
			88, 85, 94, 51, 29, 14, 6, 61, 17, 28,
			19, 87, 73, 85, 102, 107, 6, 40, 35, 42,
			28, 63, 39, 37, 41, 57, 102, 122, 100, 105,
			122, 21, 57, 52, 59, 12, 41, 59, 52, 58,
			40, 113, 107, 119, 120, 117, 249, 248, 230, 137,
			147, 143, 128, 141, 229, 198, 206, 197, 195, 213,
			132, 152, 154, 151, 152, 234, 206, 208, 201, 206,
			215, 245, 217, 195, 197, 195, 250, 212, 231, 238,
			168, 180, 174, 163, 172, 222, 242, 236, 245, 242,
			227, 202, 237, 225, 254, 247, 253, 215, 255, 242,
			249, 189, 175, 179, 188, 177, 197, 231, 251, 224,
			153, 142, 164, 136, 157, 155, 162, 140, 143, 134,
			192, 220, 198, 203, 196, 166, 146, 146, 148, 157,
			140, 154, 146, 221, 207, 211, 220, 209, 184, 158,
			151, 158, 132, 170, 165, 172, 238, 242, 236, 225,
			226, 134, 173, 160, 175, 171, 228, 248, 250, 247,
			248, 157, 187, 188, 185, 188, 161, 182, 180, 151,
			186, 182, 179, 245, 23, 11, 4, 9, 126, 74,
			94, 94, 77, 77, 110, 78, 82, 66, 87, 5,
			7, 27, 20, 25, 122, 94, 72, 88, 125, 85,
			114, 88, 68, 67, 92, 21, 55, 43, 69, 108,
			68, 124, 99, 99, 71, 110, 97, 104, 106, 39,
			57, 37, 54, 59, 77, 106, 123, 109, 82, 124,
			127, 118, 48, 44, 54, 66, 103, 112, 24, 33,
			27, 6, 0, 58, 31, 8, 16, 45, 1, 12,
			3, 71, 89, 69
		};
		// A local alias for the same array, so the loop edits encodedBytes itself; nothing is
		// copied.
		byte[] array = global::UniversalMigrator.Connectivity.CasePacer.StringCipher.encodedBytes;
		// Visits every index once, from 0 to 4303, in one pass.
		for (int x = 0; x < array.Length; x++)
		{
			// The expression is computed as an int, and the byte cast keeps only the low eight
			// bits, so index 300 acts as 44 and the mask repeats every 256 positions. For example,
			// at index 1 a stored byte b becomes b ^ 171, and at index 255 it becomes b ^ 85.
			// Running this loop a second time would restore the literal values.
			array[x] = (byte)(array[x] ^ x ^ 0xAA);
		}
	}
}
