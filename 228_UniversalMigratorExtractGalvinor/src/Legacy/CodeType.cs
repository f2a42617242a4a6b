/*
 * Tags each code with its type, numbered 0 to 18, covering staff, attorney roles, client and
 * matter groupings, and cost, activity and task codes.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CodeType
{
	Unknown = 0,
	Staff = 1,
	StaffCategory = 2,
	OriginatingAttorney = 3,
	ResponsibleAttorney = 4,
	BillingAttorney = 5,
	ClientType = 6,
	ClientGroup = 7,
	Location = 8,
	MatterGroup = 9,
	MatterType = 10,
	ReferredBy = 11,
	Department = 12,
	CostCode = 13,
	ActivityCode = 14,
	User = 15,
	TaskCode = 16,
	Unknown_Q = 17,
	Unknown_R = 18
}
