/*
 * Fetches rate tables for matters through the legacy connection string and connection type, and
 * exposes them nested by client-and-matter pair, then string key, then long key, ending in a
 * decimal value.
 */
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class RateTableCache : AsyncInitializer
{
	/// <summary>
	/// Empty until initialization replaces the whole map at once.
	/// </summary>
	public ImmutableDictionary<(string ClientCode, string MatterCode), ImmutableDictionary<string, ImmutableDictionary<long, decimal>>> ByMatterUserRateTable { get; private set; } = ImmutableDictionary<(string ClientCode, string MatterCode), ImmutableDictionary<string, ImmutableDictionary<long, decimal>>>.Empty;

	public required LegacyDatabaseConnection LegacyDb { protected get; init; }

	protected override async Task InitializeAsync()
	{
		var RawRates = await RateTables.ForMatters(LegacyDb.ConnectionString, LegacyDb.ConnectionType);

		ByMatterUserRateTable = RawRates;
	}
}
