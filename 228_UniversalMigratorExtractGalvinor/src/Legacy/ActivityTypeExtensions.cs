/*
 * Classifies parsed activity types in two ways: whether a type counts as non-billable, and which
 * broad kind it belongs to (time, expense, fee or system configuration). Both methods are pure
 * switches over the enum with no shared state, so they can be called in any order on values from
 * ActivityTypes.Parse.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy
{
internal static class ActivityTypeExtensions
{
	/// <summary>
	/// Only NonBillableTime, AdministrativeTime, NonBillableExpense and NonBillableFee return true.
	/// Every other type returns false, including WriteDown, the recurring types, Unknown and any
	/// unnamed enum value.
	/// </summary>
	public static Boolean IsNonBillable (this ActivityType This) =>
		This switch
		{
			ActivityType.BillableTime => false,
			ActivityType.NonBillableTime => true,
			ActivityType.AdministrativeTime => true,
			ActivityType.BillableExpense => false,
			ActivityType.NonBillableExpense => true,
			ActivityType.RecurringExpense => false,
			ActivityType.BillableFee => false,
			ActivityType.NonBillableFee => true,
			ActivityType.RecurringFee => false,
			ActivityType.WriteDown => false,
			ActivityType.OverridingExpense => false,
			ActivityType.RecurringOverridingExpense => false,
			ActivityType.OverridingSupressingExpense => false,
			ActivityType.MinimumRetainerFee => false,
			ActivityType.FoxWithHours => false,
			ActivityType.BillingNarrative => false,
			ActivityType.RecurringBillingNarrative => false,
			ActivityType.OverridingExpenseCharge => false,
			ActivityType.RecurringOverridingCost => false,
			ActivityType.RecurringMinimumRetainer => false,
			ActivityType.StatementMessage => false,
			ActivityType.RepeatingStatementMessage => false,
			ActivityType.ExclusiveRecurringMessage => false,
			ActivityType.ExclusiveStatementMessage => false,
			ActivityType.AlternateDescription => false,
			ActivityType.Unknown => false,
			_ => false
		};

	/// <summary>
	/// The three time types map to Time. Billable, non-billable and recurring expenses, plus
	/// WriteDown, map to Expense, and the three fee types map to Fee. MinimumRetainerFee,
	/// RecurringMinimumRetainer and every overriding, narrative, message and alternate-description
	/// type map to SystemConfig. Unknown itself also maps to SystemConfig, so an unparsed code is
	/// grouped with configuration rows. Only an enum value not named here, such as a cast integer,
	/// reaches the discard and yields ActivityKind.Unknown.
	/// </summary>
	public static ActivityKind GetActivityKind (this ActivityType This) =>
		This switch
		{
			ActivityType.BillableTime => ActivityKind.Time,
			ActivityType.NonBillableTime => ActivityKind.Time,
			ActivityType.AdministrativeTime => ActivityKind.Time,
			ActivityType.BillableExpense => ActivityKind.Expense,
			ActivityType.NonBillableExpense => ActivityKind.Expense,
			ActivityType.RecurringExpense => ActivityKind.Expense,
			ActivityType.WriteDown => ActivityKind.Expense,
			ActivityType.BillableFee => ActivityKind.Fee,
			ActivityType.NonBillableFee => ActivityKind.Fee,
			ActivityType.RecurringFee => ActivityKind.Fee,
			ActivityType.OverridingExpense => ActivityKind.SystemConfig,
			ActivityType.RecurringOverridingExpense => ActivityKind.SystemConfig,
			ActivityType.OverridingSupressingExpense => ActivityKind.SystemConfig,
			ActivityType.MinimumRetainerFee => ActivityKind.SystemConfig,
			ActivityType.FoxWithHours => ActivityKind.SystemConfig,
			ActivityType.BillingNarrative => ActivityKind.SystemConfig,
			ActivityType.RecurringBillingNarrative => ActivityKind.SystemConfig,
			ActivityType.OverridingExpenseCharge => ActivityKind.SystemConfig,
			ActivityType.RecurringOverridingCost => ActivityKind.SystemConfig,
			ActivityType.RecurringMinimumRetainer => ActivityKind.SystemConfig,
			ActivityType.StatementMessage => ActivityKind.SystemConfig,
			ActivityType.RepeatingStatementMessage => ActivityKind.SystemConfig,
			ActivityType.ExclusiveRecurringMessage => ActivityKind.SystemConfig,
			ActivityType.ExclusiveStatementMessage => ActivityKind.SystemConfig,
			ActivityType.AlternateDescription => ActivityKind.SystemConfig,
			ActivityType.Unknown => ActivityKind.SystemConfig,
			_ => ActivityKind.Unknown
		};
}
}
