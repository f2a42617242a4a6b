/*
 * Codes kinds of draft time activity, chargeable through transferred, as integers 0 to 5.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum TimeActivityDraftKind
{
	Unknown = 0,
	Chargeable = 1,
	NonChargeable = 2,
	Prospective = 3,
	Cancelled = 4,
	Transferred = 5,
}
