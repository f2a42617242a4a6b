/*
 * Billing codes pairing billable or not with a printing rule; zero is Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
	enum ActivityBillingMethod
	{
		Unknown = 0,
		Billable_And_Printable = 1,
		Billable_And_NotPrintable = 2,
		Billable_And_AlwaysPrintable = 3,
		NotBillable_And_Printable = 4,
		NotBillable_And_NotPrintable = 5,
	}
}
