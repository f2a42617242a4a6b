/*
 * Maps a nullable legacy numeric code to a BankTransactionType: 1, 2 and 3 map directly, and null
 * or any other value gives Unknown.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class BankTransactionTypes
{
	public static BankTransactionType Parse(long? Input) =>
		Input switch
		{
			1L => BankTransactionType.ThirdPartyIn,
			2L => BankTransactionType.AR_InvoicePayment,
			3L => BankTransactionType.SupplierPayment,
			_ => BankTransactionType.Unknown,
		};
}
