/*
 * Turns the short, case-insensitive code strings stored in legacy records into ActivityType and
 * ActivityBilledStatus enum values.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy
{
internal static class ActivityTypes
{
	/// <summary>
	/// Input is upper-cased first, so "rx" and "RX" both give RecurringExpense. A null input skips
	/// the upper-casing and, like any unlisted code, falls to Unknown. Codes must match whole, so "
	/// H" also gives Unknown.
	/// </summary>
	internal static ActivityType Parse (String? Input) =>
		Input?.ToUpperInvariant () switch
		{
			"H" => ActivityType.BillableTime,
			"W" => ActivityType.WriteDown,
			"N" => ActivityType.NonBillableTime,
			"A" => ActivityType.AdministrativeTime,
			"C" => ActivityType.BillableExpense,
			"RX" => ActivityType.RecurringExpense,
			"NX" => ActivityType.NonBillableExpense,
			"F" => ActivityType.BillableFee,
			"RF" => ActivityType.RecurringFee,
			"MF" => ActivityType.MinimumRetainerFee,
			"RMR" => ActivityType.RecurringMinimumRetainer,
			"NF" => ActivityType.NonBillableFee,
			"FH" => ActivityType.FoxWithHours,
			"OX" => ActivityType.OverridingExpense,
			"B" => ActivityType.BillingNarrative,
			"RO" => ActivityType.RecurringOverridingExpense,
			"OS" => ActivityType.OverridingSupressingExpense,
			"RN" => ActivityType.RecurringBillingNarrative,
			"OC" => ActivityType.OverridingExpenseCharge,
			"RC" => ActivityType.RecurringOverridingCost,
			"M" => ActivityType.StatementMessage,
			"RM" => ActivityType.RepeatingStatementMessage,
			"RS" => ActivityType.ExclusiveRecurringMessage,
			"ES" => ActivityType.ExclusiveStatementMessage,
			"S" => ActivityType.AlternateDescription,
			_ => ActivityType.Unknown
		};
}

internal static class ActivityBilledStatuses
{
	/// <summary>
	/// Only W and B are recognised, in either case; null or any other Id gives Unknown.
	/// </summary>
	public static ActivityBilledStatus Parse (String? Id) =>
		Id?.ToUpperInvariant () switch
		{
			"W" => ActivityBilledStatus.Unbilled,
			"B" => ActivityBilledStatus.Billed,
			_ => ActivityBilledStatus.Unknown
		};
}
}
