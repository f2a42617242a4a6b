/*
 * Models an organization document file with no fields beyond those of DocumentFile; ListAsync runs
 * the AdRequest select statements through LegacyParser, and Parser maps each row.
 */
using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record DocumentFile_ForOrganizationDocument : DocumentFile
{
	#region Debugger

	/// <summary>
	/// Adds nothing, so the debugger display is the base DocumentFile one.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	#endregion

	#region Static methods

	private static DocumentFile_ForOrganizationDocument Parser(DataReaderParserContext Context)
	{
		// Unlike the receipt parser, CustomName comes from the FileName helper given the
		// AdColumn.Filename column rather than from TryParseString; parent folder and sender stay
		// null.
		return new()
		{
			Id = Context.TryParseLong(AdColumn.__Id),

			ParentFolderId = null,
			FileStorageLocationId = Context.FileStorageLocationId(),
			DocumentSenderId = null,
			MimeType = Context.FileType(),
			CustomName = Context.FileName(AdColumn.Filename),
			FileName = Context.FileName(),
			FileContent = Context.FileContent(),
			Created_At = Context.FileUploadDate(),
		};
	}

	public static IAsyncEnumerable<DocumentFile_ForOrganizationDocument> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SelectStatements = AdRequest.SelectStatements;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatements, Token);
	}

	#endregion
}
