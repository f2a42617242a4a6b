/*
 * Codes draft time activity statuses (holding, posted or deleted), with zero Unknown.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum TimeActivityDraftStatus
{
	Unknown = 0,
	Holding = 1,
	Posted = 2,
	Deleted = 3,
}
