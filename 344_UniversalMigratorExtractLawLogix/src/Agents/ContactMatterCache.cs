using UniversalMigrator.Extract.LawLogix.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Agents;

/// <summary>
/// The matters of each client, keyed by the client's id.
/// </summary>
internal class ContactMatterCache : AsyncLookup<long, Matter>
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected override long GetId(Matter Input) => Input.Client_Id;

	protected override IAsyncEnumerable<Matter> GetValuesAsync() => LegacyDb.ListAsync<Matter>();
}
