/*
 * Holds one folder row read from the dft, iwov and foc tables. Parser maps a data reader row onto
 * the record by named columns. GetAsync and ListAsync build the SQL text and pass it with Parser
 * to LegacyParser.ListAsync, which streams the parsed records. Both queries use the same column
 * aliases, which must match the names Parser reads.
 */
using Framework;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal record DocumentFolder : LegacyRecord<long>
{
	/// <summary>
	/// Set through ZeroIsNull, so a stored parent of 0 never appears as a parent id.
	/// </summary>
	public required long? ParentId { get; init; }
	public required long? Metadata_DocumentFile_Id { get; init; }
	public required long? Metadata_DocumentFile_Version { get; init; }
	public required long? Shortcut_DocumentFolder_Id { get; init; }
	/// <summary>
	/// Type1 comes from the numeric foc.classid and Type2 from the text foc.classname, each parsed
	/// by its own mapper.
	/// </summary>
	public required DocumentFolderType1 Type1 { get; init; }
	public required DocumentFolderType2 Type2 { get; init; }
	public required string? Owner { get; init; }
	public required string? Name { get; init; }
	public required string? Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type1)
			.Type.Add(Type2)
			.Data.Add(Name);
	}

	/// <summary>
	/// The three metadata and shortcut ids go through DefaultIsNull(0) and ParentId through
	/// ZeroIsNull, while Id is taken as parsed.
	/// </summary>
	private static DocumentFolder Parser(DataReaderParserContext Context)
	{
		return new DocumentFolder()
		{
			Id = Context.TryParseLong(LibraryStrings.DocumentFolder_2Columns_Id),
			Metadata_DocumentFile_Id = Context.TryParseLong(LibraryStrings.Columns_Metadata_DocumentFile_Id).DefaultIsNull(0),
			Metadata_DocumentFile_Version = Context.TryParseLong(LibraryStrings.Columns_Metadata_DocumentFile_Version).DefaultIsNull(0),
			Shortcut_DocumentFolder_Id = Context.TryParseLong(LibraryStrings.DocumentFolder_2Columns_Shortcut_DocumentFolder_Id).DefaultIsNull(0),
			Type1 = DocumentFolderType1s.Parse(Context.TryParseLong(LibraryStrings.DocumentFolder_2Columns_Type1)),
			Type2 = DocumentFolderType2s.Parse(Context.TryParseString(LibraryStrings.DocumentFolder_2Columns_Type2)),
			ParentId = Context.TryParseLong(LibraryStrings.DocumentFolder_2Columns_ParentId).ZeroIsNull(),
			Owner = Context.TryParseString(LibraryStrings.Columns_Owner),
			Name = Context.TryParseString(LibraryStrings.Columns_Name),
			Description = Context.TryParseString(LibraryStrings.Columns_Description),
		};
	}

	public static async Task<DocumentFolder?> GetAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long FolderId, CancellationToken Token = default)
	{
		// FolderId is the folder id matched against iwov.omnifolderid, and only the first
		// matching folder row is kept, with no ORDER BY to decide which one.
		var Query = /*lang=sql*/$"SELECT TOP 1 iwov.omnifolderid [Id], dft.parent [ParentId], dft.omnidocnum [Metadata_DocumentFile_Id], dft.omnidocversion [Metadata_DocumentFile_Version], dft.omnifolderid [Shortcut_DocumentFolder_Id], foc.classid [Type1], foc.classname [Type2], foc.dbowner [Owner], foc.foldername [Name], foc.description [Description] FROM dmsaux.dmsauxDocrels dft, iwov, foc WHERE iwov.omnifolderid = {FolderId} AND dft.omnifolderid = iwov.omnifolderid AND iwov.omnidocnum = 0 AND iwov.omnifolderid = foc.omnifolderid";

		// FirstOrDefaultAsync yields null when no row satisfies the joins.
		return await LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token).FirstOrDefaultAsync(Token).DefaultAwait();
	}

	public static IAsyncEnumerable<DocumentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The comma joins are inner joins, so a folder missing its dft or foc row is left out, and
		// iwov.omnidocnum = 0 keeps only iwov rows without a document number.
		var Query = /*lang=sql*/"SELECT iwov.omnifolderid [Id], dft.parent [ParentId], dft.omnidocnum [Metadata_DocumentFile_Id], dft.omnidocversion [Metadata_DocumentFile_Version], dft.omnifolderid [Shortcut_DocumentFolder_Id], foc.classid [Type1], foc.classname [Type2], foc.dbowner [Owner], foc.foldername [Name], foc.description [Description] FROM dft, iwov, foc WHERE dft.omnifolderid = iwov.omnifolderid AND iwov.omnidocnum = 0 AND iwov.omnifolderid = foc.omnifolderid";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
