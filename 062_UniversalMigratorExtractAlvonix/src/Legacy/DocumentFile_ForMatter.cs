/*
 * Reads matter documents from a legacy database into DocumentFile_ForMatter records, using the
 * same LegacyParser path as the contact visa files. Unlike those, it fills a parent folder and a
 * sender.
 */
namespace UniversalMigrator.Extract.Alvonix.Legacy;

using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using v = a.cl;

internal record DocumentFile_ForMatter : DocumentFile
{
	public required long MatterId { get; init; }

    /// <summary>
    /// Returns the base builder, so MatterId does not appear in the debugger display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
				return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// The parsed ParentFolderId goes through ZeroIsNull before it is stored. MatterId comes from
	/// Context.CaseId.
	/// </summary>
	static DocumentFile_ForMatter Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(v.aou()),
			
			ParentFolderId = Context.TryParseLong(v.aov()).ZeroIsNull(),

			FileStorageLocationId = Context.FileStorageLocationId(v.amv()),

			DocumentSenderId = Context.SenderId(v.amw()),

			MimeType = Context.FileType(v.amx()),

			CustomName = Context.Name(v.acb()),

			FileName = Context.FileName(v.amy()),

			FileContent = Context.FileContent(v.amz()),

			Created_At = Context.FileUploadDate(v.ana()),

			MatterId = Context.CaseId(v.abx()),


		};

	/// <summary>
	/// The matter query is passed with Parser to LegacyParser.ListAsync.
	/// </summary>
	public static IAsyncEnumerable<DocumentFile_ForMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser
			.ListAsync
					(
					ConnectionString: ConnectionString,
					ConnectionType: ConnectionType,
					Parser: Parser,
					Query: v.aow(),
					Token: Token
					);
}
