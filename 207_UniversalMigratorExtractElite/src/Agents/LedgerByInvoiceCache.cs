using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

/// <summary>
/// Groups ledgers by invoice id; ledgers with no invoice fall under the null key, so one lookup can
/// hold many ledgers.
/// </summary>
class LedgerByInvoiceCache : AsyncLookup<long?, Ledger>
{
	// Reference to the ledger cache
	public required LedgerCache Ledgers { protected get; init; }
	// Retrieves invoice ID from a ledger
    protected override long? GetId(Ledger Input)
		=> Input.InvoiceId;
	// Retrieves all ledger values from the ledger cache
	protected override IAsyncEnumerable<Ledger> GetValuesAsync()
        => Ledgers.Values.ToAsyncEnumerable();
}
