/*
 * Turns the raw numeric codes stored in the legacy tables into enum values.
 */
using UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal static class ClassificationConverter
{
	/// <summary>
	/// A plain cast: null stays null, and a number with no named ClassificationStatus member passes
	/// through unchecked.
	/// </summary>
	public static ClassificationStatus? From(long? Classification) =>
		(ClassificationStatus?)Classification;
}

internal static class ArTransactionClassifications
{
	/// <summary>
	/// Only codes 1 and 4 have their own members. For example, 2 or 0 falls to Unknown.
	/// </summary>
	public static ArTransactionClassification Parse(long Input) =>
		Input switch
		{
			1 => ArTransactionClassification.Unknown1,
			4 => ArTransactionClassification.Unknown4,
			_ => ArTransactionClassification.Unknown,
		};
}

internal static class ArTransactionTypes
{
	/// <summary>
	/// Codes 1 through 9 each map to one member. Anything else, such as 0 or 10, becomes Unknown.
	/// </summary>
	public static ArTransactionType Parse(long Input) =>
		Input switch
		{
			1 => ArTransactionType.Payment,
			2 => ArTransactionType.Credit,
			3 => ArTransactionType.WriteOff,
			4 => ArTransactionType.Refund,
			5 => ArTransactionType.Invoice,
			6 => ArTransactionType.ReversedPayment,
			7 => ArTransactionType.Unknown7,
			8 => ArTransactionType.Transfer,
			9 => ArTransactionType.Discount,
			_ => ArTransactionType.Unknown,
		};
}
