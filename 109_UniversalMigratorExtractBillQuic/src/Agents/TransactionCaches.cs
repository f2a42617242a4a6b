/*
 * Declares a string-keyed cache of transactions and a lookup over it that finds transactions by
 * matter id and invoice reference code.
 */
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class TransactionCache : LegacyDatabaseDictionary<LegacyDatabase, string, Transaction>;

internal class TransactionCache_ByMatterIdByInvoiceReferenceCode : AsyncLookup<(string MatterId, string InvoiceReferenceCode), Transaction, Transaction>.FromQuery<TransactionCache>
{
	protected override (string MatterId, string InvoiceReferenceCode) GetId(Transaction Input)
	{
		return (Input.MatterId, Input.InvoiceReferenceCode);
	}
}
