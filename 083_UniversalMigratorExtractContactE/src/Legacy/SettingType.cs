/*
 * Lists the kinds of stored setting, such as layouts and picklist options.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal enum SettingType : int
{
	Unknown = 0,
	Layout = 1,
	PicklistOptions = 2,
	/// <summary>
	/// Each numeric suffix differs from its member's value; for example, Unknown_2 equals 3.
	/// </summary>
	Unknown_2 = 3,
	Unknown_7 = 4,
	Unknown_11 = 5,
	Unknown_22 = 6,
	Unknown_28 = 7,
	Unknown_31 = 8,
	Unknown_32 = 9,
	Unknown_37 = 10,
	Unknown_39 = 11,
	Unknown_41 = 12,
	Unknown_42 = 13,
	Unknown_45 = 14,
	Unknown_47 = 15,
}
