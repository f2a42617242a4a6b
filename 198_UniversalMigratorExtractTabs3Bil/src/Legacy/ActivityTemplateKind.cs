/*
 * Activity template kinds; zero, the enum default value, is Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
	enum ActivityTemplateKind
	{
		Unknown = 0,
		Other = 1,
		Time = 2,
		Expense = 3,
	}
}
