/*
 * Reads BelriNix stored-file rows into records with the file's name, its site, its content file
 * and its audit fields, one record per row through Parser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// One stored file: its original name, the site that keeps it and the file under that site's
/// month folder that holds its content.
/// </summary>
internal record Blob : LegacyRecord<string>
{
	/// <summary>
	/// Name, DocumentSiteId and ContentFile are never null; a missing column value becomes an empty
	/// string.
	/// </summary>
	public required string Name { get; init; }
	public required string DocumentSiteId { get; init; }
	public required string ContentFile { get; init; }
	public required DateTime? Created_At { get; init; }
	/// <summary>
	/// Created_By and Updated_By go through TryParseId, like Id, rather than through the string
	/// reader used for the names.
	/// </summary>
	public required string Created_By { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);

	private static Blob Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(__BlobColumns.Id),
		Name = Context.TryParseString(__BlobColumns.Name, true) ?? string.Empty,
		DocumentSiteId = Context.TryParseString(__BlobColumns.DocumentSiteId, true) ?? string.Empty,
		ContentFile = Context.TryParseString(__BlobColumns.ContentFile, true) ?? string.Empty,
		Created_At = Context.TryParseDateTime(__BlobColumns.Created_At).OldIsNull(),
		Created_By = Context.TryParseId(__BlobColumns.Created_By),
		Updated_At = Context.TryParseDateTime(__BlobColumns.Updated_At).OldIsNull(),
		Updated_By = Context.TryParseId(__BlobColumns.Updated_By),
	};

	/// <summary>
	/// Runs the __BlobColumns query and maps each row with Parser.
	/// </summary>
	public static IAsyncEnumerable<Blob> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, __BlobColumns.Query, Token);
}
