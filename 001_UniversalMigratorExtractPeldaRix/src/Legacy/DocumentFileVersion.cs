/*
 * Reads document file versions from a legacy database and maps each row to a DocumentFileVersion.
 * ListAsync follows the same pattern as DocumentFile, building an ordered field list and an
 * aliased SELECT. It also splices in a data-window CTE generated by the shared Dw_x0 parser and
 * uses INNER JOINs, so a version is returned only when its store and type rows all match. Parser
 * reads the columns back by the same field names.
 */
using System.Data;
using System.Data.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Extensions;
using UniversalMigrator.Extract.PeldaRix.Legacy.Views;
using RecursiveDescent.Parsers;
using RecursiveDescent.Parsers.DataWindow;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal partial record DocumentFileVersion : AuditRecord<long>
{
	/// <summary>
	/// <see cref="DocumentFile.Id"/>
	/// </summary>
	public required long DocumentId { get; init; }
	/// <summary>
	/// Revised_At is the only nullable property and is read with ParseDateTime instead of a
	/// TryParse helper.
	/// </summary>
	public required DateTime? Revised_At { get; init; }
	/// <summary>
	/// Read from the same field that the data-window CTE uses as its row index.
	/// </summary>
	public required long Version_Number { get; init; }
	/// <summary>
	/// The text columns use the same TableD field definitions as DocumentFile, and all are read as
	/// optional.
	/// </summary>
	public required string Comments { get; init; }
	public required string StorageFileName_Actual { get; init; }
	public required string OriginalFileType { get; init; }
	public required string OriginalFileName { get; init; }

	/// <summary>
	/// Appends only OriginalFileName to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(OriginalFileName);
	}

	/// <summary>
	/// Unlike DocumentFile, no id here goes through ZeroIsNull, so a stored 0 stays 0 in Id and
	/// DocumentId.
	/// </summary>
	private static DocumentFileVersion Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(PrimaryKeyFields.Tables.DocumentFiles.First()),
			DocumentId = Context.TryParseLong(RelationshipFields_Bridges.Documents.FileVersions.First()),
			Version_Number = Context.TryParseLong(TableY.Type.Document.Field.Version_Number),
			Revised_At = Context.ParseDateTime(TableY.Type.Document.Field.Revised_At),
			Comments = Context.TryParseString(TableD.Type.Document.Fields.Comments, IsOptional: true),
			StorageFileName_Actual = Context.TryParseString(TableD.Type.Document.Fields.StorageFileName_Actual, IsOptional: true),
			OriginalFileType = Context.TryParseString(TableD.Type.Document.Fields.OriginalFileType, IsOptional: true),
			OriginalFileName = Context.TryParseString(TableD.Type.Document.Fields.OriginalFileName, IsOptional: true),
			Created_By_UserId = Context.Created_By(AuditRecordE.Fields.Created_By),
			Updated_By_UserId = Context.Updated_By(AuditRecordE.Fields.Updated_By),
			Created_At_Local = Context.Created_At(AuditRecordE.Fields.Created_At),
			Updated_At_Local = Context.Updated_At(AuditRecordE.Fields.Updated_At),
		};

	/// <summary>
	/// Created once when the type is initialised and shared by every ListAsync call; its columns
	/// feed DocumentVersionFields.
	/// </summary>
	static readonly DataWindowParser Dw_x0 = new C_737_Dw377_BgRangeResumeHierarchyDecisionsProtestsRoll_Vertical_Exl_Overflow();

	/// <summary>
	/// Recomputed on each access. Every data-window column name is prefixed with the DocumentType2
	/// primary key name and an underscore, so a column Foo under key K becomes K_Foo.
	/// </summary>
	static IEnumerable<string> DocumentVersionFields => Dw_x0.GetDataWindowColumns().Select(_ => $"{DocumentType2.PrimaryKeyFields.PrimaryKey}_{_}").Cast<string>();

	public static IAsyncEnumerable<DocumentFileVersion> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The same ordering rule as in DocumentFile applies: a name's position in this list is the
		// Index given to TableE_CTE.File.
		var Fields = DocumentProfiles_UpgradeTables.DocumentFiles
			.Concat(RelationshipFields_Bridges.Documents.FileVersions.Each())
			.Concat(TableY.Type.Document.Field.ToEnumerable())
			.Concat(TableD.Type.Document.Fields)
			.Concat(AuditRecordE.Fields)
			.ToArray(_ => _.Name);

		// The CTE context names DocumentFiles as the target, uses Version_Number as the row index
		// and shows only DocumentVersionFields. It wraps each value in a CASE that turns the
		// literal text 'NULL' into SQL NULL, while 'abc' stays 'abc'. TableA3 is joined through
		// the audit alias rather than the main table. The WHERE keeps rows whose DocumentKey lies
		// between PrimaryKey and CPrimaryKey of its schema-qualified table, both ends included.
		string CommandText = TableE_CTE.File_CTE($@"
SELECT
{Fields.Select((FieldName, Index) => $"{TableE_CTE.File(Index)}.[{FieldName}] AS [{FieldName}]").JoinLines(",")}{TableE_AUDIT_CTE.File_CTE(18, TableE_AUDIT_CTE.MappingMode.AuditUserAndDateFromParent)}
FROM [{DocumentProfiles_UpgradeTables.DocumentFiles}] AS {TableE_CTE.Name} WITH (NOLOCK)
{Dw_x0.AsDataWindowDataContentCTE(new DataWindowSqlContext(
		Target_TableName: DocumentProfiles_UpgradeTables.DocumentFiles,
		Target_PrimaryKey: DocumentProfiles_UpgradeTables.DocumentFiles.PrimaryKeyField,
		PrimaryKeyField: TableY.Type.Document.Field.DocumentKey,
		RowDisplayName: nameof(DocumentStoreVersion),
		RowIndexField_DataWindowSql: TableY.Type.Document.Field.Version_Number,
		FieldTransformValueSql: (Field, _) => $"(CASE WHEN {Field} IN ('NULL') THEN NULL ELSE {Field} END)",
		VisibileDataFields: DocumentVersionFields
))}
INNER JOIN [{DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS {TableE_AUDIT_CTE.Name} WITH (NOLOCK) ON {TableE_AUDIT_CTE.Name}.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{PrimaryKeyFields.DocumentFile}]
INNER JOIN [{DocumentType1.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS TableA1 WITH (NOLOCK) ON TableA1.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{DocumentType1.PrimaryKeyFields.PrimaryKey}]
INNER JOIN [{DocumentType2.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS TableA2 WITH (NOLOCK) ON TableA2.[{PrimaryKeyFields.PrimaryKey}] = {TableE_CTE.Name}.[{DocumentType2.PrimaryKeyFields.PrimaryKey}]
INNER JOIN [{DocumentStore.PrimaryKeyFields.Tables.Documents_CompressedTable}] AS TableA3 WITH (NOLOCK) ON TableA3.[{PrimaryKeyFields.PrimaryKey}] = {TableE_AUDIT_CTE.Name}.[{DocumentStore.PrimaryKeyFields.PrimaryKey}]
WHERE {TableY_Document_Names.Fields.DocumentKey}
  BETWEEN {TableY.Type.Document.Field.DocumentKey.SchemaQualifiedTableName()}.[{PrimaryKeyFields.PrimaryKey}]
  AND {TableY.Type.Document.Field.DocumentKey.SchemaQualifiedTableName()}.[{PrimaryKeyFields.CPrimaryKey}]
");

		// The record type is inferred from Parser here, whereas DocumentFile names it explicitly.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
