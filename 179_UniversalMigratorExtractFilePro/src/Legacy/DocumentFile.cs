/*
 * Reads the rows of dbo.MatterFile into immutable DocumentFile records. ListAsync sends a fixed
 * query and Parser to LegacyParser.ListAsync, and Parser turns a result row into a record keyed by
 * MatterFileKey paired with DocumentVersion. The alias properties DocumentId, Updated_By and
 * FileVersionNote repeat member names that DocumentFileVersion also declares, so code reading
 * either type can use those names.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// One row of dbo.MatterFile; Id holds the MatterFileKey column with the row's DocumentVersion, so
/// older versions in DocumentFileVersion join back to it through their DocumentId.
/// </summary>
internal record DocumentFile : LegacyRecord<DocumentFileKey>
{

	public required String MatterId { get; init; }
	public required Int64 FolderId { get; init; }
	public required Int64 TemplateId { get; init; }
	public required Boolean IsDeleted { get; init; }
	public required Int64 DocumentVersion { get; init; }
	public required String FileName { get; init; }
	public required String DocumentCategoryId { get; init; }
	public required String OwnerUserId { get; init; }
	public required String ContentPath { get; init; }
	public required String ReferenceCode { get; init; }
	public required String File_Notes { get; init; }
	public required String VersionNote { get; init; }
	public required DateTime? DocumentDate { get; init; }
	public required DateTime? Created_At { get; init; }
	public required String Created_ById { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required String Updated_ById { get; init; }
	public required DateTime? Deleted_At { get; init; }

	/// <summary>
	/// Adds ReferenceCode to the base debugger display data, so records can be told apart while
	/// debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode);
	}

	/// <summary>The file's id, which its earlier versions point at: its MatterFileKey.</summary>
	public Int64 DocumentId => Id.AccessionNumber;
	/// <summary>Who last changed the file.</summary>
	public String Updated_By => Updated_ById;
	/// <summary>The note on the file's current version.</summary>
	public String FileVersionNote => VersionNote;
	/// <summary>The note on the file.</summary>
	public String Note => File_Notes;

	/// <summary>
	/// Builds one record from the current reader row. Where a property and its column share a name,
	/// the column is found through nameof, so renaming such a property changes the column it reads.
	/// The key column MatterFileKey and the LongFileName column (stored as FileName) are spelled
	/// out.
	/// </summary>
	private static DocumentFile Parser(DataReaderParserContext Context)
	{
		var Key = Context.TryParseLong("MatterFileKey");
		// The version is read once and used both inside Id and as DocumentVersion, so the two
		// always agree.
		var Version = Context.TryParseLong(nameof(DocumentVersion));
		// The ! after TryParseString only silences the nullable warning; it adds no run-time check
		// on the value.
		return new DocumentFile
		       {
			       Id              = new(Key, Version),
			       MatterId        = Context.TryParseString(nameof(MatterId))!,
			       FolderId        = Context.TryParseLong(nameof(FolderId)),
			       TemplateId      = Context.TryParseLong(nameof(TemplateId)),
			       IsDeleted       = Context.TryParseBool(nameof(IsDeleted)),
			       DocumentVersion = Version,
			       FileName        = Context.TryParseString("LongFileName")!,
			       DocumentCategoryId = Context.TryParseString(nameof(DocumentCategoryId))!,
			       OwnerUserId        = Context.TryParseString(nameof(OwnerUserId))!,
			       ContentPath        = Context.TryParseString(nameof(ContentPath))!,
			       ReferenceCode      = Context.TryParseString(nameof(ReferenceCode))!,
			       File_Notes         = Context.TryParseString(nameof(File_Notes))!,
			       VersionNote        = Context.TryParseString(nameof(VersionNote))!,
			       DocumentDate       = Context.TryParseDateTime(nameof(DocumentDate)).OldIsNull(),
			       Created_At         = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
			       Created_ById       = Context.TryParseString(nameof(Created_ById))!,
			       Updated_At         = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull(),
			       Updated_ById       = Context.TryParseString(nameof(Updated_ById))!,
			       Deleted_At         = Context.TryParseDateTime(nameof(Deleted_At)).OldIsNull()
		       };
	}

	public static IAsyncEnumerable<DocumentFile> ListAsync(String ConnectionString,
	                                                       DatabaseConnectionType ConnectionType,
	                                                       CancellationToken Token = default)
	{
		// The SELECT names each column Parser reads and has no WHERE clause, so every row of the
		// table is returned. WITH (NOLOCK) is a SQL Server hint that reads without shared locks,
		// so uncommitted changes may be seen.
		const String sql = "SELECT MatterFileKey, MatterId, FolderId, TemplateId, IsDeleted, DocumentVersion, " +
		                   "LongFileName, DocumentCategoryId, OwnerUserId, ContentPath, ReferenceCode, " +
		                   "File_Notes, VersionNote, DocumentDate, Created_At, Created_ById, " +
		                   "Updated_At, Updated_ById, Deleted_At " +
		                   "FROM dbo.MatterFile WITH (NOLOCK)";

		// Parser goes to LegacyParser.ListAsync as the row mapping, along with the query and
		// Token.
		return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, sql, Token);
	}

}
