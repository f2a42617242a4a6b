/*
 * Maps raw numeric type codes to CustomFieldDataType. The raw codes and the enum values differ, so
 * casting a long to the enum does not give the same result as parsing it.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal static class CustomFieldDataTypes
{
	/// <summary>
	/// The switch matches exact values. For example, 9 gives Decimal, whose enum value is 10, and
	/// 18 gives Int64, whose value is 22. Negative codes, codes from 19 to 99 and codes above 110
	/// fall to the discard arm. That arm is the only way to get Unknown.
	/// </summary>
	public static CustomFieldDataType Parse(long Input) => Input switch
	{
		0 => CustomFieldDataType.Bool,
		1 => CustomFieldDataType.TextLine,
		2 => CustomFieldDataType.TitleCaseTextLine,
		3 => CustomFieldDataType.LowerCaseTextLine,
		4 => CustomFieldDataType.UpperCaseTextLine,
		5 => CustomFieldDataType.TextArea1,
		6 => CustomFieldDataType.Url,
		7 => CustomFieldDataType.Int32,
		8 => CustomFieldDataType.Currency,
		9 => CustomFieldDataType.Decimal,
		10 => CustomFieldDataType.Date,
		11 => CustomFieldDataType.Time,
		12 => CustomFieldDataType.DateTime,
		13 => CustomFieldDataType.AnnualEvent,
		14 => CustomFieldDataType.PictureBinary,
		15 => CustomFieldDataType.MonthlyEvent,
		16 => CustomFieldDataType.Email,
		17 => CustomFieldDataType.Phone,
		18 => CustomFieldDataType.Int64,
		100 => CustomFieldDataType.IdGuid,
		101 => CustomFieldDataType.TypeGuid,
		102 => CustomFieldDataType.Byte,
		103 => CustomFieldDataType.Int16,
		104 => CustomFieldDataType.Binary,
		105 => CustomFieldDataType.Char,
		106 => CustomFieldDataType.NChar,
		107 => CustomFieldDataType.SmallDateTime,
		108 => CustomFieldDataType.TextArea2,
		109 => CustomFieldDataType.Xml,
		110 => CustomFieldDataType.TimestampBytes,
		_ => CustomFieldDataType.Unknown,
	};
}
