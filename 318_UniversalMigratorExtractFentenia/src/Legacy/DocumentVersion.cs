using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record DocumentVersion : LegacyRecord<long>
{
	/// <summary>
	/// <arg>FK to Document.Id</arg>
	/// <list type="bullet">
	/// <item>449581</item>
	/// <item>NullValue</item>
	/// </list>
	/// </summary>
	public required long DocumentId { get; init; }
	/// <summary>
	/// <arg>FK to Records.id because DocumentVersionRoute.author_id is the same as Records.id where _kind_of_record = 3</arg>
	/// <list type="bullet">
	/// <item>449580</item>
	/// <item>NullValue</item>
	/// </list>
	/// </summary>
	public required long AuthorId { get; init; }
	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>2009-01-14 17:20:40 PST (449581)</item>
	/// <item>2004-02-03 00:00:00 PST (2595)</item>
	/// </list>
	/// </summary>
	public required DateTime VersionDateTime { get; init; }
	/// <summary>
	/// <arg>Name of the directory where this document's contents are uncompressed</arg>
	/// </summary>
	public required string? Content_Folder { get; init; }
	/// <summary>
	/// Invariants:
	/// <list type="bullet">
	/// <item>"calendar10.htm"</item>
	/// </list>
	/// </summary>
	public required string? Content_File { get; init; }
	/// <summary>
	/// <list type="bullet">
	/// <item>2009-01-14 17:20:40 +00:00 (449581)</item>
	/// </list>
	/// </summary>
	public required DateTimeOffset Content_Date { get; init; }

	/// <summary>
	/// Null when the source row has no insert timestamp; kept in UTC by the Created_At_Utc reader.
	/// </summary>
	public required DateTimeOffset? Created_At { get; init; }

	public required DateTimeOffset? Updated_At { get; init; }

	/// <summary>
	/// Builds one record from the current row. Every column is read by name through Entity
	/// constants, so column order in the table does not matter.
	/// </summary>
	private static DocumentVersion Parser( DataReaderParserContext Context )
	{
		// VersionDateTime and Content_Date both read the same route date column; only the target
		// type differs, DateTime versus DateTimeOffset.
		return new DocumentVersion()
		{
			Id = __DbDataReaderExtensions.Id( Context, DocumentVersion.Entity.PK38203px_2 ),
			DocumentId = Context.TryParseLong( DocumentVersion.Entity.PFKdocument_version_info__document_id_is_records_id_where_record_kind_is_3 ),
			VersionDateTime = Context.TryParseDateTime( DocumentVersion.Entity.PFieldDocumentVersionRouteVersiondate2 ),
			Content_Folder = Context.TryParseString( DocumentVersion.Entity.PFieldDocumentVersionInfoContentFolder, Trim: true ),
			Content_File = Context.TryParseString( DocumentVersion.Entity.PFieldDocumentVersionInfoContentFile, Trim: true ),
			Content_Date = Context.TryParseDateTime( DocumentVersion.Entity.PFieldDocumentVersionRouteVersiondate2 ),
			AuthorId = __DbDataReaderExtensions.AuthorId( Context, DocumentVersion.Entity.PFKdocument_version_route__authorId_is_a_records_id_where_record_kind_is_3 ),
			Created_At = __DbDataReaderExtensions.Created_At_Utc( Context, DocumentVersion.Entity.DateInsertedPropertyName ),
			Updated_At = __DbDataReaderExtensions.Updated_At_Utc( Context, DocumentVersion.Entity.DateEditedPropertyName ),
		};
	}

	/// <summary>
	/// Streams every row of the table with no filter. The query runs only when the sequence is
	/// enumerated, and the token is passed through to the reader.
	/// </summary>
	public static IAsyncEnumerable<DocumentVersion> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		// The table name comes from a generated constant, not from caller input, so nothing
		// outside is spliced into the SQL.
		string sql = $"SELECT * FROM {DocumentVersion.Entity.TableName}";

		IAsyncEnumerable<DocumentVersion> Result = __CustomParser.ListAsync( ConnectionString, ConnectionType, Parser, sql, Token );

		return Result;
	}
}
