/*
 * Holds the program's text constants as one masked UTF-8 byte table and hands each one out as a
 * string on request. The static constructor runs before any member is used and unmasks the whole
 * table in place. After that, each accessor returns its cached string from Strings, or decodes its
 * own byte span through FromBase and caches the result on first call. Accessor n always reads and
 * fills slot n. The spans sit back to back in table order: each offset equals the previous offset
 * plus the previous length, from 0 up to 1812 + 8.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Extract.EnterpriseAddressBook;

/// <summary>
/// The class has no instance fields, so this layout and character-set attribute affects nothing the
/// static members do; they work the same with or without it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class Constants
{
	/// <summary>
	/// Starts out masked and is unmasked in place by the static constructor. FromBase reads raw
	/// UTF-8 bytes from it by offset and length, so changing or reordering any byte shifts the
	/// meaning of the spans that follow.
	/// </summary>
	internal static byte[] BaseStrings;
	/// <summary>
	/// Lazy cache indexed by accessor number: a null slot means that string has not been decoded
	/// yet. Its length of 113 must match the highest accessor index plus one, or the last accessors
	/// throw IndexOutOfRangeException.
	/// </summary>
	internal static string[] Strings;

	/// <summary>
	/// Decodes the UTF-8 span [offset, offset + length) of the unmasked table, stores it in slot
	/// index and returns it. Later calls with that index find the non-null slot and skip this
	/// method. There is no lock, so two threads that miss at once both decode the same bytes and
	/// store equal strings. A span that runs past the table end makes GetString throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	private static string FromBase(int index, int offset, int length)
	{
		// Length is a byte count, not a character count: a 26-byte span yields 26 characters only
		// if every character is single-byte in UTF-8, and fewer if any take two or more bytes.
		string str = Encoding.UTF8.GetString(BaseStrings, offset, length);
		// Storing the result before returning is what makes the null-coalescing check in each
		// accessor a cache hit on every later call.
		Strings[index] = str;
		return str;
	}

	/// <summary>
	/// The accessors all use one pattern: the cached slot if it is set, otherwise FromBase with
	/// that slot's fixed span. For example, this one reads bytes 0 through 25, and the next one
	/// starts at 0 + 26 = 26.
	/// </summary>
	public static string fieldCTimeHeader() => Strings[0] ?? FromBase(0, 0, 26);
	/// <summary>
	/// Span 26..38: offset 26 plus length 13 gives 39, which is exactly where the next accessor
	/// begins, so the spans neither overlap nor leave gaps.
	/// </summary>
	public static string fieldCEmailHeader() => Strings[1] ?? FromBase(1, 26, 13);
	public static string fieldCNameHeader() => Strings[2] ?? FromBase(2, 39, 22);
	public static string ext() => Strings[3] ?? FromBase(3, 61, 3);
	public static string bas() => Strings[4] ?? FromBase(4, 64, 2);
	public static string fritzBoxName() => Strings[5] ?? FromBase(5, 66, 15);
	public static string fritzBoxEmail() => Strings[6] ?? FromBase(6, 81, 28);
	public static string migratorEmail() => Strings[7] ?? FromBase(7, 109, 48);
	public static string fieldTimeCreated() => Strings[8] ?? FromBase(8, 157, 20);
	public static string fieldUID() => Strings[9] ?? FromBase(9, 177, 24);
	public static string bookEntryForId() => Strings[10] ?? FromBase(10, 201, 33);
	public static string emailsForEntry() => Strings[11] ?? FromBase(11, 234, 32);
	public static string contactsForEntry() => Strings[12] ?? FromBase(12, 266, 31);
	public static string migratorExplanation() => Strings[13] ?? FromBase(13, 297, 41);
	public static string emailNote() => Strings[14] ?? FromBase(14, 338, 36);
	public static string syncStateKey() => Strings[15] ?? FromBase(15, 374, 11);
	public static string syncStateSecondaryKey() => Strings[16] ?? FromBase(16, 385, 13);
	public static string bookAccessKey() => Strings[17] ?? FromBase(17, 398, 15);
	public static string bookKeyKey() => Strings[18] ?? FromBase(18, 413, 15);
	public static string bookVersionKey() => Strings[19] ?? FromBase(19, 428, 15);
	public static string pasKey() => Strings[20] ?? FromBase(20, 443, 3);
	public static string emailPrefix() => Strings[21] ?? FromBase(21, 446, 11);
	/// <summary>
	/// One of the longer spans, 109 bytes from offset 457, so the next accessor starts at 457 + 109
	/// = 566.
	/// </summary>
	public static string entryNamesKey() => Strings[22] ?? FromBase(22, 457, 109);
	public static string entryByIdKeyFormat() => Strings[23] ?? FromBase(23, 566, 15);
	public static string emailsKeyFormat() => Strings[24] ?? FromBase(24, 581, 10);
	public static string ePrefix() => Strings[25] ?? FromBase(25, 591, 3);
	/// <summary>
	/// Span 594..705 is 112 bytes, which puts the following accessor at 706.
	/// </summary>
	public static string noteKeyFormat() => Strings[26] ?? FromBase(26, 594, 112);
	public static string phoneNumberDetailsKeyFormat() => Strings[27] ?? FromBase(27, 706, 26);
	public static string cPrefix() => Strings[28] ?? FromBase(28, 732, 13);
	public static string contactsKeyFormat() => Strings[29] ?? FromBase(29, 745, 14);
	public static string bucketIdKeyFormat() => Strings[30] ?? FromBase(30, 759, 15);
	/// <summary>
	/// Length 0 makes GetString return an empty string. That empty string is non-null, so it is
	/// cached like any other, and offset 774 is not consumed.
	/// </summary>
	public static string zero() => Strings[31] ?? FromBase(31, 774, 0);
	/// <summary>
	/// Starts at the same offset 774 as the previous accessor because that one took zero bytes.
	/// This span covers bytes 774 and 775.
	/// </summary>
	public static string zero1() => Strings[32] ?? FromBase(32, 774, 2);
	public static string emailAddresses() => Strings[33] ?? FromBase(33, 776, 8);
	public static string nameField() => Strings[34] ?? FromBase(34, 784, 9);
	public static string faxField() => Strings[35] ?? FromBase(35, 793, 7);
	public static string mailField() => Strings[36] ?? FromBase(36, 800, 6);
	public static string homeField() => Strings[37] ?? FromBase(37, 806, 8);
	public static string mobileField() => Strings[38] ?? FromBase(38, 814, 10);
	public static string commentField() => Strings[39] ?? FromBase(39, 824, 5);
	public static string quickdialField() => Strings[40] ?? FromBase(40, 829, 7);
	public static string primaryField() => Strings[41] ?? FromBase(41, 836, 5);
	public static string attsField() => Strings[42] ?? FromBase(42, 841, 5);
	public static string datesField() => Strings[43] ?? FromBase(43, 846, 5);
	public static string urlsField() => Strings[44] ?? FromBase(44, 851, 5);
	public static string addrField() => Strings[45] ?? FromBase(45, 856, 4);
	public static string templateIdField() => Strings[46] ?? FromBase(46, 860, 5);
	public static string acField() => Strings[47] ?? FromBase(47, 865, 3);
	public static string officeField() => Strings[48] ?? FromBase(48, 868, 6);
	public static string workField() => Strings[49] ?? FromBase(49, 874, 7);
	public static string publicField() => Strings[50] ?? FromBase(50, 881, 7);
	public static string carExTiField() => Strings[51] ?? FromBase(51, 888, 11);
	public static string exTaField() => Strings[52] ?? FromBase(52, 899, 8);
	public static string gtrField() => Strings[53] ?? FromBase(53, 907, 8);
	public static string exTiField() => Strings[54] ?? FromBase(54, 915, 8);
	public static string carField() => Strings[55] ?? FromBase(55, 923, 8);
	/// <summary>
	/// A 115-byte span, 931..1045. The following accessor continues at 931 + 115 = 1046.
	/// </summary>
	public static string kauField() => Strings[56] ?? FromBase(56, 931, 115);
	public static string neTifField() => Strings[57] ?? FromBase(57, 1046, 7);
	public static string neTaxKTField() => Strings[58] ?? FromBase(58, 1053, 11);
	public static string neTaxField() => Strings[59] ?? FromBase(59, 1064, 14);
	public static string neTaxStieField() => Strings[60] ?? FromBase(60, 1078, 18);
	public static string neTaKTField() => Strings[61] ?? FromBase(61, 1096, 11);
	public static string neTaxSTField() => Strings[62] ?? FromBase(62, 1107, 15);
	public static string neTaxiField() => Strings[63] ?? FromBase(63, 1122, 13);
	public static string neTayField() => Strings[64] ?? FromBase(64, 1135, 10);
	public static string neTaxeField() => Strings[65] ?? FromBase(65, 1145, 16);
	public static string zuhEFField() => Strings[66] ?? FromBase(66, 1161, 13);
	public static string zuseTaKTField() => Strings[67] ?? FromBase(67, 1174, 13);
	public static string zuxeTaxKTField() => Strings[68] ?? FromBase(68, 1187, 13);
	public static string zuxeTaKTField() => Strings[69] ?? FromBase(69, 1200, 13);
	public static string zuhauseField() => Strings[70] ?? FromBase(70, 1213, 9);
	public static string zuheTagField() => Strings[71] ?? FromBase(71, 1222, 11);
	public static string zuheTa1Field() => Strings[72] ?? FromBase(72, 1233, 11);
	public static string zuheTa2Field() => Strings[73] ?? FromBase(73, 1244, 11);
	public static string zuheTa3Field() => Strings[74] ?? FromBase(74, 1255, 12);
	public static string zuheTag2Field() => Strings[75] ?? FromBase(75, 1267, 9);
	public static string zuheAdresseField() => Strings[76] ?? FromBase(76, 1276, 14);
	public static string clField() => Strings[77] ?? FromBase(77, 1290, 7);
	public static string liField() => Strings[78] ?? FromBase(78, 1297, 5);
	public static string zahlboField() => Strings[79] ?? FromBase(79, 1302, 11);
	/// <summary>
	/// Span 1313..1421, 109 bytes. Changing this length without shifting later offsets would make
	/// the next accessor, at 1422, read the wrong bytes.
	/// </summary>
	public static string bildDateiField() => Strings[80] ?? FromBase(80, 1313, 109);
	public static string wwwField() => Strings[81] ?? FromBase(81, 1422, 5);
	public static string notizenField() => Strings[82] ?? FromBase(82, 1427, 12);
	public static string vcardField() => Strings[83] ?? FromBase(83, 1439, 17);
	public static string dependentsField() => Strings[84] ?? FromBase(84, 1456, 14);
	public static string typeField() => Strings[85] ?? FromBase(85, 1470, 3);
	public static string noteField() => Strings[86] ?? FromBase(86, 1473, 4);
	public static string idField() => Strings[87] ?? FromBase(87, 1477, 2);
	public static string tyField() => Strings[88] ?? FromBase(88, 1479, 2);
	public static string noField() => Strings[89] ?? FromBase(89, 1481, 2);
	public static string myField() => Strings[90] ?? FromBase(90, 1483, 2);
	public static string phoneNumberField() => Strings[91] ?? FromBase(91, 1485, 8);
	public static string textField() => Strings[92] ?? FromBase(92, 1493, 7);
	public static string numberField() => Strings[93] ?? FromBase(93, 1500, 8);
	public static string phonenoField() => Strings[94] ?? FromBase(94, 1508, 8);
	/// <summary>
	/// Span 1516..1550, 35 bytes. The next accessor starts at 1551.
	/// </summary>
	public static string birthdayField() => Strings[95] ?? FromBase(95, 1516, 35);
	public static string formField() => Strings[96] ?? FromBase(96, 1551, 6);
	public static string emailSendField() => Strings[97] ?? FromBase(97, 1557, 15);
	public static string kaZhField() => Strings[98] ?? FromBase(98, 1572, 11);
	public static string krZhField() => Strings[99] ?? FromBase(99, 1583, 11);
	public static string kaZeField() => Strings[100] ?? FromBase(100, 1594, 11);
	public static string krZeField() => Strings[101] ?? FromBase(101, 1605, 11);
	public static string radioField() => Strings[102] ?? FromBase(102, 1616, 12);
	public static string dateticonField() => Strings[103] ?? FromBase(103, 1628, 13);
	public static string orteField() => Strings[104] ?? FromBase(104, 1641, 8);
	public static string ortField() => Strings[105] ?? FromBase(105, 1649, 5);
	public static string ortlyField() => Strings[106] ?? FromBase(106, 1654, 3);
	/// <summary>
	/// Another 109-byte span, 1657..1765, followed by the accessor at 1766.
	/// </summary>
	public static string isakFormatField() => Strings[107] ?? FromBase(107, 1657, 109);
	public static string twitField() => Strings[108] ?? FromBase(108, 1766, 5);
	public static string fbaccountField() => Strings[109] ?? FromBase(109, 1771, 12);
	public static string linkedInField() => Strings[110] ?? FromBase(110, 1783, 13);
	public static string googlePlusField() => Strings[111] ?? FromBase(111, 1796, 16);
	/// <summary>
	/// Last entry: slot 112 is the highest index that Strings can hold, and its span ends at byte
	/// 1819. Adding a string means growing Strings and appending bytes after this span.
	/// </summary>
	public static string myBoxField() => Strings[112] ?? FromBase(112, 1812, 8);

	/// <summary>
	/// The runtime runs this exactly once, before the first access to any static member. Every
	/// accessor therefore sees an allocated cache and an already unmasked table.
	/// </summary>
	static Constants()
	{
		// All slots start null, so each string is decoded on first request only.
		Strings = new string[113];
		// The bytes are stored masked. Each accessor's span refers to positions in this array, so
		// its order and length are fixed by those offsets.
		BaseStrings = [155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 192, 235, 228, 242, 224, 242, 238, 235, 235, 223, 245, 255, 240, 240, 250, 211, 237, 230, 250, 255, 255, 229, 183, 239, 181, 198, 203, 161, 135, 141, 131, 153, 137, 135, 188, 181, 146, 131, 149, 196, 216, 218, 215, 216, 176, 144, 156, 144, 136, 150, 150, 175, 178, 153, 153, 128, 148, 169, 191, 139, 168, 186, 170, 171, 162, 176, 186, 224, 252, 230, 235, 228, 140, 180, 184, 180, 172, 186, 186, 131, 158, 189, 189, 164, 176, 181, 163, 151, 180, 94, 78, 79, 70, 92, 86, 124, 76, 80, 87, 73, 66, 79, 87, 69, 81, 83, 85, 95, 122, 81, 81, 72, 92, 81, 71, 16, 12, 22, 27, 20, 124, 100, 104, 100, 124, 106, 106, 83, 78, 109, 109, 116, 96, 101, 115, 36, 56, 58, 55, 56, 80, 112, 124, 112, 104, 118, 118, 79, 82, 121, 121, 96, 116, 9, 31, 38, 6, 26, 10, 76, 80, 66, 79, 64, 40, 8, 4, 8, 16, 30, 30, 39, 58, 17, 17, 8, 28, 17, 7, 32, 30, 5, 3, 21, 25, 11, 47, 44, 59, 43, 60, 63, 109, 127, 99, 108, 97, 15, 41, 39, 41, 47, 63, 61, 6, 29, 48, 50, 41, 51, 48, 36, 20, 59, 54, 61, 57, 235, 207, 204, 219, 203, 220, 223, 141, 159, 131, 140, 129, 239, 201, 199, 201, 207, 223, 221, 230, 253, 208, 210, 201, 211, 208, 196, 225, 222, 216, 218, 208, 196, 254, 229, 235, 235, 253, 172, 176, 162, 175, 160, 200, 232, 228, 232, 240, 254, 254, 199, 218, 241, 241, 232, 252, 241, 231, 211, 228, 229, 227, 251, 248, 172, 130, 141, 133, 138, 171, 137, 139, 139, 141, 137, 149, 143, 136, 138, 197, 199, 219, 212, 217, 183, 145, 159, 145, 135, 151, 149, 174, 181, 152, 154, 129, 171, 168, 188, 138, 187, 188, 184, 162, 175, 133, 169, 164, 170, 163, 146, 164, 182, 174, 189, 249, 227, 255, 157, 168, 182, 186, 164, 131, 179, 180, 187, 167, 78, 104, 90, 76, 79, 91, 73, 73, 125, 98, 84, 1, 27, 7, 8, 5, 121, 73, 93, 88, 74, 90, 88, 98, 112, 74, 16, 12, 22, 27, 20, 96, 122, 111, 105, 125, 107, 107, 83, 76, 118, 35, 61, 33, 42, 39, 81, 117, 126, 122, 108, 124, 122, 64, 94, 100, 50, 46, 48, 114, 127, 115, 112, 112, 25, 8, 26, 0, 30, 27, 5, 2, 12, 105, 64, 65, 70, 71, 68, 69, 90, 91, 88, 89, 94, 95, 92, 93, 82, 83, 3, 20, 26, 18, 23, 1, 64, 107, 104, 105, 110, 111, 108, 109, 98, 99, 96, 97, 102, 103, 100, 101, 122, 123, 120, 121, 126, 117, 86, 125, 114, 115, 112, 113, 118, 119, 116, 117, 138, 139, 136, 137, 142, 143, 140, 203, 208, 204, 205, 171, 134, 135, 132, 133, 154, 155, 152, 153, 158, 159, 156, 157, 146, 147, 144, 145, 150, 151, 148, 149, 238, 233, 231, 167, 237, 224, 232, 232, 241, 137, 160, 161, 166, 167, 164, 165, 186, 187, 184, 185, 190, 191, 223, 242, 252, 231, 241, 242, 226, 212, 245, 225, 143, 140, 135, 155, 151, 188, 153, 143, 136, 134, 131, 149, 198, 218, 196, 139, 147, 159, 242, 217, 222, 223, 220, 221, 210, 211, 208, 209, 214, 215, 212, 213, 234, 235, 232, 186, 171, 163, 169, 174, 182, 201, 224, 225, 230, 231, 228, 229, 250, 251, 248, 249, 254, 255, 252, 253, 242, 243, 240, 241, 246, 247, 254, 223, 10, 11, 8, 9, 14, 15, 12, 13, 2, 3, 0, 1, 6, 7, 4, 5, 92, 73, 87, 84, 52, 31, 28, 29, 18, 19, 16, 17, 22, 23, 20, 21, 42, 43, 40, 41, 46, 47, 44, 45, 34, 103, 98, 110, 40, 73, 101, 104, 127, 88, 119, 125, 123, 21, 60, 61, 50, 51, 48, 49, 54, 55, 52, 53, 74, 75, 43, 6, 0, 27, 13, 14, 22, 32, 1, 21, 3, 0, 11, 23, 3, 43, 25, 11, 10, 22, 31, 20, 2, 18, 30, 5, 53, 22, 0, 16, 45, 36, 58, 48, 7, 43, 108, 112, 98, 111, 96, 2, 41, 41, 48, 36, 57, 47, 17, 61, 126, 98, 124, 13, 32, 58, 38, 48, 34, 50, 116, 22, 197, 197, 220, 200, 205, 219, 197, 201, 206, 194, 211, 213, 200, 198, 201, 192, 220, 210, 202, 202, 202, 209, 221, 208, 215, 218, 222, 216, 194, 222, 213, 217, 249, 254, 238, 239, 231, 247, 239, 226, 247, 241, 244, 228, 245, 254, 247, 228, 246, 238, 236, 248, 234, 246, 243, 243, 230, 250, 228, 253, 243, 244, 251, 248, 154, 138, 134, 144, 143, 139, 136, 159, 211, 130, 132, 133, 148, 213, 133, 129, 158, 137, 203, 152, 154, 155, 142, 201, 145, 154, 132, 136, 133, 131, 149, 129, 175, 177, 161, 185, 173, 160, 185, 163, 182, 186, 163, 174, 179, 169, 176, 183, 163, 184, 183, 180, 179, 186, 178, 169, 162, 161, 185, 167, 183, 163, 177, 147, 70, 74, 79, 64, 64, 92, 73, 95, 86, 97, 89, 72, 72, 84, 65, 87, 78, 127, 76, 76, 78, 91, 93, 73, 87, 113, 73, 68, 70, 83, 85, 65, 111, 79, 124, 3, 46, 47, 44, 45, 34, 35, 32, 33, 38, 39, 36, 37, 58, 59, 56, 57, 109, 122, 112, 120, 113, 103, 26, 49, 54, 55, 52, 53, 74, 75, 72, 73, 78, 79, 76, 77, 66, 67, 64, 65, 70, 71, 68, 79, 112, 91, 88, 89, 94, 95, 92, 93, 82, 83, 80, 81, 86, 87, 84, 85, 106, 45, 58, 38, 35, 69, 108, 109, 98, 99, 96, 97, 102, 103, 100, 101, 122, 123, 120, 121, 126, 127, 124, 125, 114, 115, 52, 51, 57, 121, 26, 52, 199, 206, 233, 205, 202, 221, 201, 222, 209, 169, 128, 129, 134, 135, 132, 133, 154, 155, 152, 153, 158, 159, 255, 210, 220, 199, 209, 210, 194, 251, 213, 198, 254, 197, 233, 228, 235, 175, 177, 173, 174, 163, 198, 232, 244, 244, 240, 203, 251, 246, 253, 185, 163, 191, 176, 189, 223, 250, 244, 245, 250, 242, 221, 251, 131, 159, 129, 136, 130, 207, 209, 205, 206, 195, 179, 148, 128, 129, 141, 157, 218, 198, 216, 213, 222, 172, 157, 145, 135, 135, 145, 133, 159, 152, 154, 213, 247, 235, 228, 233, 128, 166, 175, 166, 140, 162, 173, 164, 230, 250, 228, 233, 250, 143, 177, 173, 178, 186, 252, 224, 242, 255, 240, 146, 185, 186, 164, 180, 68, 82, 102, 72, 67, 74, 12, 16, 2, 15, 0, 114, 82, 85, 65, 64, 78, 100, 9, 25, 3, 31, 16, 29, 97, 71, 66, 84, 83, 67, 107, 7, 42, 54, 40, 37, 46, 92, 120, 127, 103, 102, 116, 94, 53, 39, 57, 37, 54, 59, 75, 109, 108, 122, 121, 105, 77, 39, 48, 44, 54, 59, 52, 86, 3, 31, 17, 73, 83, 79, 64, 77, 48, 6, 7, 8, 9, 9, 68, 88, 90, 87, 88, 41, 17, 12, 8, 28, 30, 83, 77, 81, 90, 87, 55, 26, 63, 37, 60, 48, 110, 114, 108, 97, 98, 0, 47, 52, 40, 51, 54, 60, 122, 102, 120, 117, 126, 17, 51, 41, 55, 115, 109, 113, 122, 119, 29, 38, 250, 217, 193, 223, 207, 219, 201, 141, 159, 131, 207, 214, 200, 194, 214, 204, 222, 222, 213, 216, 215, 211, 204, 207, 219, 222, 209, 195, 207, 241, 216, 212, 237, 129, 168, 169, 174, 175, 172, 173, 162, 163, 160, 161, 166, 167, 164, 165, 186, 187, 235, 252, 242, 250, 255, 233, 152, 179, 176, 177, 182, 183, 180, 181, 202, 203, 200, 201, 206, 207, 204, 205, 194, 195, 192, 193, 198, 205, 238, 197, 218, 219, 216, 217, 222, 223, 220, 221, 210, 211, 208, 209, 214, 215, 212, 147, 184, 164, 165, 195, 238, 239, 236, 237, 226, 227, 224, 225, 230, 231, 228, 229, 250, 251, 248, 249, 254, 255, 252, 253, 182, 177, 191, 255, 147, 186, 181, 188, 70, 33, 8, 9, 14, 15, 12, 13, 2, 3, 0, 1, 6, 7, 97, 72, 91, 82, 84, 122, 81, 81, 72, 92, 81, 71, 121, 85, 22, 10, 20, 25, 42, 78, 101, 104, 103, 99, 77, 105, 102, 113, 101, 114, 117, 39, 57, 37, 54, 59, 81, 106, 78, 109, 117, 112, 115, 97, 105, 49, 43, 55, 81, 92, 46, 46, 60, 32, 42, 42, 93, 40, 80, 38, 84, 36, 83, 42, 1, 8, 24, 30, 10, 48, 26, 48, 11, 19, 23, 1, 57, 21, 53, 31, 21, 27, 45, 46, 12, 61, 13, 39, 45, 35, 37, 38, 2, 56, 76, 52, 33, 41, 63, 56, 44, 83, 126, 127, 124, 125, 120, 89, 54, 35, 57, 58, 94, 117, 138, 139, 136, 234, 239, 237, 130, 232, 204, 215, 201, 213, 223, 173, 174, 224, 212, 207, 209, 205, 199, 250, 210, 201, 219, 199, 201, 229, 207, 199, 209, 252, 238, 171, 181, 169, 162, 175, 218, 236, 238, 246, 229, 176, 166, 186, 164, 169, 186, 205, 249, 245, 235, 250, 174, 189, 175, 179, 188, 177, 192, 246, 248, 224, 143, 216, 200, 212, 206, 195, 204, 187, 131, 143, 149, 132, 210, 199, 217, 197, 214, 219, 183, 142, 144, 154, 142, 180, 150, 211, 205, 209, 218, 215, 185, 144, 167, 169, 173, 187, 135, 171, 236, 240, 226, 162, 178, 164, 167, 132, 171, 161, 191, 171, 176, 182, 176, 186, 185, 165, 166, 217, 240, 241, 246, 247, 244, 245, 10, 11, 8, 9, 14, 15, 12, 13, 2, 3, 83, 68, 74, 66, 71, 81, 48, 27, 24, 25, 30, 31, 28, 29, 18, 19, 16, 17, 22, 23, 20, 21, 42, 43, 40, 41, 46, 37, 6, 45, 34, 35, 32, 33, 38, 39, 36, 37, 58, 59, 56, 57, 62, 63, 60, 123, 96, 124, 125, 27, 54, 55, 52, 53, 74, 75, 72, 73, 78, 79, 76, 77, 66, 67, 64, 65, 70, 71, 68, 69, 30, 25, 23, 87, 46, 23, 19, 19, 23, 121, 80, 81, 86, 87, 84, 85, 106, 107, 104, 105, 110, 111, 28, 37, 45, 45, 37, 109, 102, 20, 49, 39, 48, 62, 59, 45, 126, 98, 124, 113, 114, 18, 34, 52, 55, 20, 59, 49, 207, 139, 149, 137, 130, 143, 252, 197, 205, 205, 197, 239, 211, 202, 198, 192, 200, 155, 133, 153, 146, 159, 249, 197, 198, 147, 141, 145];
		// Runs once over the whole table. Because XOR undoes itself, a second pass would put the
		// masked bytes back, so nothing else may repeat this loop.
		for (int index = 0; index < BaseStrings.Length; index++)
		{
			// Each byte is XORed with its own position and with 0xAA. The XOR with an int produces
			// an int, and the byte cast keeps the low 8 bits, so positions above 255 act modulo
			// 256. For example, at position 300 the mask is 300 & 0xFF = 44, then 0xAA.
			BaseStrings[index] = (byte)((BaseStrings[index] ^ index) ^ 0xAA);
		}
	}
}
