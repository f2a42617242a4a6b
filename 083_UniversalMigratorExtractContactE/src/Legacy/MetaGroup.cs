/*
 * Lists the groups that metadata entries fall into, such as contact details, task categories, task
 * subjects and custom fields.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// Values run 0 to 14 without gaps; zero is Unknown.
/// </summary>
internal enum MetaGroup : int
{
	Unknown = 0,
	TaskEntryCategory_3 = 1,
	EmailAddress = 2,
	PhoneNumber = 3,
	PostalAddress = 4,
	TaskEntryStage = 5,
	AssignmentStatus = 6,
	TrackingStatus = 7,
	Website = 8,
	ContactCategory = 9,
	TaskEntryCategory_1 = 10,
	TaskEntryCategory_2 = 11,
	TaskSubject = 12,
	CustomField = 13,
	Unknown_11103 = 14,
}
