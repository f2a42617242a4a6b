using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

/// <summary>
/// Base for the extraction agents: unless an agent reads a cache of its own, its items of TData
/// come straight from the legacy database.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// The id of the bank account that a bank (by its account number) becomes.
	/// </summary>
	protected static string GetBankAccountId(long Id) => Frame.PrefixId(MigrationDbContextTables.GlBankAccountPacket, Id);
}
