/*
 * Lists activity types with fixed numbers from 0 to 25, so casting an integer to this enum yields
 * the member with that number.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ActivityType
{
	/// <summary>
	/// Zero is the default for an unassigned field of this type, so such a value reads as Unknown.
	/// </summary>
	Unknown = 0,
	BillableTime = 1,
	NonBillableTime = 2,
	AdministrativeTime = 3,
	NonBillableExpense = 4,
	BillableFee = 5,
	NonBillableFee = 6,
	OverridingExpense = 7,
	RecurringOverridingExpense = 8,
	OverridingSupressingExpense = 9,
	MinimumRetainerFee = 10,
	RecurringFee = 11,
	FoxWithHours = 12,
	BillingNarrative = 13,
	RecurringBillingNarrative = 14,
	BillableExpense = 15,
	OverridingExpenseCharge = 16,
	RecurringOverridingCost = 17,
	RecurringExpense = 18,
	RecurringMinimumRetainer = 19,
	StatementMessage = 20,
	RepeatingStatementMessage = 21,
	ExclusiveRecurringMessage = 22,
	ExclusiveStatementMessage = 23,
	AlternateDescription = 24,
	WriteDown = 25
}
