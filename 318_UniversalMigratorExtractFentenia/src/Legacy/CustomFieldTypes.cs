/*
 * Turns a raw numeric field type code into a CustomFieldType.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal static class CustomFieldTypes
{
	/// <summary>
	/// Each known code maps to the member with the same number. The values 16, 17 and 0, negatives
	/// and any other value fall to Unknown, so Parse(23) gives Label and Parse(16) gives Unknown.
	/// </summary>
	public static CustomFieldType Parse(long Input) => Input switch
	{
		1 => CustomFieldType.Text,
		2 => CustomFieldType.Memo,
		3 => CustomFieldType.Picklist,
		4 => CustomFieldType.Checkbox,
		5 => CustomFieldType.Numeric,
		6 => CustomFieldType.Currency,
		7 => CustomFieldType.Percent,
		8 => CustomFieldType.Date,
		9 => CustomFieldType.Time,
		10 => CustomFieldType.Lookup,
		11 => CustomFieldType.PathOrUrl,
		12 => CustomFieldType.Email,
		13 => CustomFieldType.SocialSecurityNumber,
		14 => CustomFieldType.SocialInsuranceNumber,
		15 => CustomFieldType.Graphic,
		18 => CustomFieldType.File,
		19 => CustomFieldType.People,
		20 => CustomFieldType.Staff,
		21 => CustomFieldType.Appointment,
		22 => CustomFieldType.Task,
		23 => CustomFieldType.Label,
		24 => CustomFieldType.Line,
		25 => CustomFieldType.Box,
		_ => CustomFieldType.Unknown,
	};
}
