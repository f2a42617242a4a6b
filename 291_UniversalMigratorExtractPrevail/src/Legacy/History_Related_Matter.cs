/*
 * Lists history-to-matter links by running the RELATED.MATTER query through
 * LegacyParser.ListAsync. Parser turns each data reader row into a History_Related_Matter that
 * pairs a history id with a matter id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record History_Related_Matter : LegacyRecord<string>, IEquatable<History_Related_Matter>
{
	public required string HistoryId { get; init; }
	public required string MatterId { get; init; }

	/// <summary>
	/// Used as the per-row callback of LegacyParser.ListAsync. Ids go through TryParseId, while
	/// MatterId is kept as a plain string from TryParseString.
	/// </summary>
	private static History_Related_Matter Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseId(RELATED.MATTER._ID),
			HistoryId = Context.TryParseId(RELATED.MATTER._ID),
			MatterId = Context.TryParseString(RELATED.MATTER.MATTER_ID)
		};

	public static IAsyncEnumerable<History_Related_Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var q = RELATED.MATTER;
		return LegacyParser.ListAsync<History_Related_Matter>(ConnectionString, ConnectionType, Parser, q, Token);
	}
}
