using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// One row per link between an evidence entry and a matter, keyed by the evidence's id, as the
/// history entries' links are.
/// </summary>
internal record Evidence_Related_Matter : LegacyRecord<string>
{
	public required string EvidenceId { get; init; }
	public required string MatterId { get; init; }

	private static Evidence_Related_Matter Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseId(EVIDENCE.ID),
			EvidenceId = Context.TryParseId(EVIDENCE.ID),
			MatterId = Context.TryParseString(EVIDENCE.MATTER_ID)
		};

	/// <summary>
	/// The links are read from the evidence list query: each evidence entry belongs to one matter.
	/// </summary>
	public static IAsyncEnumerable<Evidence_Related_Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, EVIDENCE.LIST, Token);
}
