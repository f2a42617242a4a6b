/*
 * Task priorities whose values rise from Low to High; zero means Unknown.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal enum TaskEntryPriority : int
{
	Unknown = 0,
	Low = 1,
	Normal = 2,
	High = 3,
}
