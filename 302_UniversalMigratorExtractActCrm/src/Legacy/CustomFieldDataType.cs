/*
 * Kinds of custom field data. Every value except Unknown is produced by
 * CustomFieldDataTypes.Parse, and most values sit one above their raw code.
 */
namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal enum CustomFieldDataType
{
	Unknown = 0,
	Bool = 1,
	TextLine = 2,
	TitleCaseTextLine = 3,
	LowerCaseTextLine = 4,
	UpperCaseTextLine = 5,
	TextArea1 = 6,
	Url = 7,
	Int32 = 8,
	Currency = 9,
	Decimal = 10,
	Date = 11,
	Time = 12,
	DateTime = 13,
	AnnualEvent = 14,
	PictureBinary = 15,
	MonthlyEvent = 16,
	Email = 17,
	Phone = 18,
	/// <summary>
	/// Int64 does not follow the one-above pattern: its raw code is 18, but its value here is 22.
	/// </summary>
	Int64 = 22,
	IdGuid = 101,
	TypeGuid = 102,
	Byte = 103,
	Int16 = 104,
	Binary = 105,
	Char = 106,
	NChar = 107,
	SmallDateTime = 108,
	TextArea2 = 109,
	Xml = 110,
	TimestampBytes = 111,
}
