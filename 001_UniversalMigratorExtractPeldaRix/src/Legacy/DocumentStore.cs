/*
 * Lists rows of the compressed documents table as DocumentStore records, each holding an id and a
 * storage folder.
 */
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Extensions;
using UniversalMigrator.Extract.PeldaRix.Legacy.Views;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal partial record DocumentStore : LegacyRecord<long>
{
	public required string StorageFolder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(StorageFolder);
	}

	/// <summary>
	/// Id is read from the same first field that DocumentFile uses for DocumentStoreId, and the
	/// folder is read as optional text.
	/// </summary>
	private static DocumentStore Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable.First()),
			StorageFolder = Context.TryParseString(DocumentStore.PrimaryKeyFields.StorageFolder, IsOptional: true),
		};

	public static IAsyncEnumerable<DocumentStore> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Selects the table's key fields followed by StorageFolder; Parser reads only the first
		// key field and the folder.
		var Fields = DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable
			.Concat(DocumentStore.PrimaryKeyFields.StorageFolder.ToEnumerable())
			.ToArray(_ => _.Name);

		// Unlike the other two queries, this one has no join or filter beyond
		// TableE_CTE.File_Join, and the table carries no alias.
		string CommandText = TableE_CTE.File_CTE($@"
SELECT
{Fields.Select((FieldName, Index) => $"{TableE_CTE.File(Index)}.[{FieldName}] AS [{FieldName}]").JoinLines(",")}{TableE_CTE.File_Join}
FROM [{DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable}] WITH (NOLOCK)
");

		return LegacyParser.ListAsync<DocumentStore>(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
