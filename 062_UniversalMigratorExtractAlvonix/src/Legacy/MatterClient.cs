using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// A link between a matter and a contact that is its client; a matter may have several.
/// </summary>
internal record MatterClient
{
	public required long MatterId { get; init; }
	public required long ContactId { get; init; }

	private static MatterClient Parser(DataReaderParserContext Context) => new()
	{
		MatterId = Context.TryParseLong(MatterClient_.MatterId),
		ContactId = Context.ClientId(MatterClient_.ContactId),
	};

	public static IAsyncEnumerable<MatterClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_MatterClient_Select, Token);
}
