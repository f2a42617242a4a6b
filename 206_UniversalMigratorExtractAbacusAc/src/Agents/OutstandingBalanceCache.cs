/*
 * Loads all unpaid invoice balance rows in a single list query and indexes them by display number.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

// ------------------------------------------------------------------
// Pre-compute the unpaid invoice balances by display number
// to avoid excessive SQL roundtrips per bill
// ------------------------------------------------------------------
internal class OutstandingBalanceCache : AsyncInitializer
{
	/// <summary>
	/// Starts empty, so reads before initialization find no balances instead of hitting null.
	/// </summary>
	public ImmutableDictionary<long, UnpaidInvoiceBalance> ByDisplayNumber { get; private set; } = ImmutableDictionary<long, UnpaidInvoiceBalance>.Empty;

	public required LegacyDatabase Database { protected get; init; }
	protected override async Task InitializeAsync()
	{
		var List = await Database.ListAsync<UnpaidInvoiceBalance>().ToListAsync();

		// ToImmutableDictionary throws on a repeated key, so two rows with the same display number
		// make initialization fail.
		ByDisplayNumber = List.ToImmutableDictionary(x => x.Display_Number);
	}
}
