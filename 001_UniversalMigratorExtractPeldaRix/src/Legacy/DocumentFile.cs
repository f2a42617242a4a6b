/*
 * Reads document rows from a legacy database and maps each result row to a DocumentFile. ListAsync
 * concatenates several field groups into one ordered name list and renders it as an aliased SELECT
 * over the compressed documents table with three LEFT JOINs. It wraps that text with
 * TableE_CTE.File_CTE and passes it, with Parser, to LegacyParser.ListAsync. Parser reads columns
 * back by the same field names, so a field added to one side has to be added to the other.
 */
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.PeldaRix.Legacy.Views;
using UniversalMigrator.Storage.Legacy.Extensions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal partial record DocumentFile : AuditRecord<long>
{
	/// <summary>
	/// MatterId and DocumentNumber come from the first and second fields of the Matter_Documents
	/// relationship respectively.
	/// </summary>
	public required long MatterId { get; init; }
	public required long DocumentNumber { get; init; }
	/// <summary>
	/// The three nullable ids are read with ZeroIsNull, so a stored 0 becomes null rather than a
	/// reference to key 0.
	/// </summary>
	public required long? DocumentStoreId { get; init; }
	public required long? DocumentType1Id { get; init; }
	public required long? DocumentType2Id { get; init; }
	/// <summary>
	/// All eight text properties are read with IsOptional: true, while the id columns use
	/// TryParseLong without such a flag.
	/// </summary>
	public required string Message_From { get; init; }
	public required string Message_To { get; init; }
	public required string Message_Regarding { get; init; }
	public required string Comments { get; init; }
	public required string StorageFolder { get; init; }
	public required string StorageFileName_Actual { get; init; }
	public required string OriginalFileType { get; init; }
	public required string OriginalFileName { get; init; }

	/// <summary>
	/// Adds OriginalFileName and Message_Regarding, in that order, after what the base record
	/// contributes to the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([OriginalFileName, Message_Regarding]);
	}

	/// <summary>
	/// Builds one record from the current row. DocumentNumber uses Each().Skip(1).First(), the
	/// second relationship field, while MatterId uses the first. The audit user and date properties
	/// are filled by the Context helpers from the AuditRecordE fields.
	/// </summary>
	private static DocumentFile Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(PrimaryKeyFields.Tables.Documents_CompressedTable.First()),
			MatterId = Context.TryParseLong(RelationshipFields_Bridges.Upgrades.Matter_Documents.First()),
			DocumentStoreId = Context.TryParseLong(DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable.First()).ZeroIsNull(),
			DocumentNumber = Context.TryParseLong(RelationshipFields_Bridges.Upgrades.Matter_Documents.Each().Skip(1).First()),
			DocumentType1Id = Context.TryParseLong(DocumentType1.PrimaryKeyFields.Tables.Documents_CompressedTable.First()).ZeroIsNull(),
			DocumentType2Id = Context.TryParseLong(DocumentType2.PrimaryKeyFields.Tables.Documents_CompressedTable.First()).ZeroIsNull(),
			Message_From = Context.TryParseString(TableD.Type.Document.Fields.Message_From, IsOptional: true),
			Message_To = Context.TryParseString(TableD.Type.Document.Fields.Message_To, IsOptional: true),
			Message_Regarding = Context.TryParseString(TableD.Type.Document.Fields.Message_Regarding, IsOptional: true),
			Comments = Context.TryParseString(TableD.Type.Document.Fields.Comments, IsOptional: true),
			StorageFolder = Context.TryParseString(TableD.Type.Document.Fields.StorageFolder, IsOptional: true),
			StorageFileName_Actual = Context.TryParseString(TableD.Type.Document.Fields.StorageFileName_Actual, IsOptional: true),
			OriginalFileType = Context.TryParseString(TableD.Type.Document.Fields.OriginalFileType, IsOptional: true),
			OriginalFileName = Context.TryParseString(TableD.Type.Document.Fields.OriginalFileName, IsOptional: true),
			Created_By_UserId = Context.Created_By(AuditRecordE.Fields.Created_By),
			Updated_By_UserId = Context.Updated_By(AuditRecordE.Fields.Updated_By),
			Created_At_Local = Context.Created_At(AuditRecordE.Fields.Created_At),
			Updated_At_Local = Context.Updated_At(AuditRecordE.Fields.Updated_At),
		};

	public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The concatenation order fixes each name's Index in the SELECT below, which is what
		// TableE_CTE.File(Index) receives; ToArray projects each field to its Name.
		var Fields = DocumentProfiles_UpgradeTables.Documents_CompressedTable
			.Concat(DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable)
			.Concat(DocumentType1.PrimaryKeyFields.Tables.Documents_CompressedTable)
			.Concat(DocumentType2.PrimaryKeyFields.Tables.Documents_CompressedTable)
			.Concat(RelationshipFields_Bridges.Upgrades.Matter_Documents.Each())
			.Concat(TableD.Type.Document.Fields)
			.Concat(AuditRecordE.Fields)
			.ToArray(_ => _.Name);

		// Each name becomes one line of the form File(Index).[Name] AS [Name], so result columns
		// keep the field names Parser looks up. The LEFT JOINs keep a document even when its store
		// or type key matches no row, and WITH (NOLOCK) reads without taking shared locks. The
		// WHERE clause keeps rows whose Matter_Documents column equals the primary key of
		// TableMatter.
		string CommandText = TableE_CTE.File_CTE($@"
SELECT
{Fields.Select((FieldName, Index) => $"{TableE_CTE.File(Index)}.[{FieldName}] AS [{FieldName}]").JoinLines(",")}{TableE_AUDIT_CTE.File_CTE(3, TableE_AUDIT_CTE.MappingMode.AuditUserAndDateFromParent)}
FROM [{DocumentProfiles_UpgradeTables.Documents_CompressedTable}] AS {TableE_CTE.Name} WITH (NOLOCK)
LEFT JOIN [{DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS {TableE_AUDIT_CTE.Name} WITH (NOLOCK) ON {TableE_AUDIT_CTE.Name}.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{DocumentStore.PrimaryKeyFields.PrimaryKey}]
LEFT JOIN [{DocumentType1.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS TableA1 WITH (NOLOCK) ON TableA1.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{DocumentType1.PrimaryKeyFields.PrimaryKey}]
LEFT JOIN [{DocumentType2.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS TableA2 WITH (NOLOCK) ON TableA2.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{DocumentType2.PrimaryKeyFields.PrimaryKey}]
WHERE {TableMatter}.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{RelationshipFields_Bridges.Upgrades.Matter_Documents}]
");

		return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
