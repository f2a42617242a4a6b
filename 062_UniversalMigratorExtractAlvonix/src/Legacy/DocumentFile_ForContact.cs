/*
 * Lists documents attached to contacts. ListAsync runs DocumentFileTable.ListSql_ForContact
 * through LegacyParser.ListAsync, and Parser turns each row into a DocumentFile_ForContact with
 * the inherited file fields plus the contact id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

record DocumentFile_ForContact : DocumentFile
{
	protected override Type EqualityContract => typeof(DocumentFile_ForContact);

	public required long ContactId { get; init; }

	/// <summary>
	/// Adds nothing of its own, so the display is the one DocumentFile builds from the file name
	/// and custom name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// ContactId is read through RelationshipTable.Column.ClientId, while the other fields use
	/// DocumentFileTable or CommonOrdinals names. The rows from ListSql_ForContact must therefore
	/// expose columns under both tables' names.
	/// </summary>
	static DocumentFile_ForContact Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(DocumentFileTable.Column.Id),
			ParentFolderId = Context.TryParseLong(DocumentFileTable.Column.ParentFolderId).ZeroIsNull(),
			FileStorageLocationId = Context.FileStorageLocationId(DocumentFileTable.Column.FileStorageLocationId),
			DocumentSenderId = Context.SenderId(DocumentFileTable.Column.SendFromUserId),
			MimeType = Context.FileType(DocumentFileTable.Column.FileType),
			CustomName = Context.Name(CommonOrdinals.Name),
			FileName = Context.FileName(DocumentFileTable.Column.FileName),
			FileContent = Context.FileContent(DocumentFileTable.Column.FileContent),
			Created_At = Context.FileUploadDate(DocumentFileTable.Column.FileUploadDate),
			ContactId = Context.ClientId(RelationshipTable.Column.ClientId)
		};
	public static IAsyncEnumerable<DocumentFile_ForContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, DocumentFileTable.ListSql_ForContact, Token);
}
