using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <summary>
/// A legacy row with the audit fields that every table carries: its id, and when and by which
/// account it was created and last changed.
/// </summary>
internal abstract record AuditRecord : LegacyRecord<string>
{
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string? Created_By { get; init; }
	public required string? Updated_By { get; init; }

	/// <summary>
	/// Streams the rows of a query through the record's parser, as the readers of the tables read
	/// by position call it.
	/// </summary>
	protected static IAsyncEnumerable<T> ListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, CancellationToken Token) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
}
