namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Label, Line and Box are kept as members, so keep their positions to preserve later numbering.
/// </summary>
internal enum CustomFieldType
{
	/// <summary>
	/// Zero is the fallback for codes the parser does not recognise.
	/// </summary>
	Unknown,
	Text = 1,
	/// <summary>
	/// A multi-lined text value.
	/// </summary>
	Memo = 2,
	Picklist = 3,
	Checkbox = 4,
	Numeric = 5,
	Currency = 6,
	Percent = 7,
	Date = 8,
	Time = 9,
	Lookup = 10,
	PathOrUrl = 11,
	Email = 12,
	SocialSecurityNumber = 13,
	SocialInsuranceNumber = 14,
	Graphic = 15,
	/// <summary>
	/// Values 16 and 17 are skipped, mirroring the legacy codes; each value equals its legacy code.
	/// </summary>
	File = 18,
	People = 19,
	Staff = 20,
	Appointment = 21,
	Task = 22,
	/// <summary>
	/// This type is used only to group related fields together in a custom field group. It does not hold any data.
	/// </summary>
	Label = 23,
	Line = 24,
	/// <summary>
	/// A box is a container that is used to group custom fields together under a group label or a just as a container.
	/// </summary>
	Box = 25,
}
