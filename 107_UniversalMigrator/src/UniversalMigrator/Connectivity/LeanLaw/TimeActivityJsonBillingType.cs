/*
 * Billing kinds for time activities. Unknown is listed first, so it is the default value (0).
 */
namespace UniversalMigrator.Connectivity.LeanLaw;

public enum TimeActivityJsonBillingType
{
	Unknown,
	FixedFee,
	Billable,
	NonBillable
}
