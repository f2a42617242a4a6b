/*
 * Lists rows of the Files table as DocumentFile records, each carrying the linked client, matter,
 * assoc, branch and category ids, plus the file's path, description, extension, flags and audit
 * fields. ListAsync hands its query and the static Parser, as the row factory, to
 * LegacyParser.ListAsync. Parser reads each field by a column name that the query selects. The
 * record exposes its creation and update times and users through the ICreated_At, ICreated_By,
 * IUpdated_At and IUpdated_By interfaces.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Migration.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record DocumentFile : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
	public required long ClientId { get; init; }

	public required long MatterId { get; init; }

	public required long AssocId { get; init; }

	public required long BranchId { get; init; }

	public required string DocumentCategoryId { get; init; }

	public required string Description { get; init; }

	public required string RelativePath { get; init; }

	public required long? SystemDirectoryId { get; init; }

	public required bool IsArchived { get; init; }

	public required string Extension { get; init; }

	public required DateTime? Authored_At { get; init; }

	public required long? Authored_By { get; init; }

	public required Guid? CurrentVersionId { get; init; }

	public required Guid? FolderGuid { get; init; }

	public required long? ParentDocumentFileId { get; init; }

	public required bool IsDeleted { get; init; }

	public required DateTime? Created_At { get; init; }

	public required DateTime? Updated_At { get; init; }

	public required long? Created_By { get; init; }

	public required long? Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(RelativePath);
	}

	private static DocumentFile Parser(DataReaderParserContext Context)
	{
		return new DocumentFile
		{
			Id = Context.TryParseLong("fileId"),
			ClientId = Context.TryParseLong("clientId"),
			MatterId = Context.TryParseLong("fileMatterId"),
			AssocId = Context.TryParseLong("fileAssocId"),
			BranchId = Context.TryParseLong("fileBranchId"),
			DocumentCategoryId = Context.TryParseString("DocumentCategoryId"),
			Description = Context.TryParseString("fileDescription"),
			RelativePath = Context.TryParseString("fileRelativePath"),
			SystemDirectoryId = Context.TryParseLong("fileLibraryFolderId"),
			Extension = Context.TryParseString("fileExtension"),
			Authored_At = Context.TryParseDateTime("fileDateCreated").OldIsNull(),
			Authored_By = Context.TryParseLong("fileCreateBy").DefaultIsNull(0L),
			// The query selects no fileParentId or fileParentDocumentGuid column, so each is read only where the result has one.
			ParentDocumentFileId = Context.ColumnNames.Contains("fileParentId") ? Context.TryParseLong("fileParentId").DefaultIsNull(0L) : null,
			FolderGuid = Context.ColumnNames.Contains("fileParentDocumentGuid") ? Context.TryParseGuid("fileParentDocumentGuid").DefaultIsNull() : null,
			IsDeleted = Context.TryParseBool("fileIsDeleted"),
			IsArchived = Context.TryParseBool("fileArchived"),
			CurrentVersionId = Context.TryParseGuid("fileVersionId").DefaultIsNull(),
			Created_At = Context.Created("fileDateCreated"),
			Created_By = Context.CreatedBy("fileCreateBy"),
			Updated_At = Context.Updated("fileDateModified"),
			Updated_By = Context.UpdatedBy("fileModifyBy")
		};
	}

	public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// The query names no fileParentId or fileParentDocumentGuid, so ParentDocumentFileId and
		// FolderGuid come out null for its rows. DocumentCategoryId is lowercased to match
		// DocumentCategory ids.
		string CommandText = "SELECT [fileId], [clientId], [fileMatterId], [fileAssocId], [fileBranchId], LOWER([fwDocumentCategoryLookupId]) AS [DocumentCategoryId], [fileDescription], [fileRelativePath], [fileLibraryFolderId], [fileIsDeleted], [fileArchived], [fileExtension], [fileVersionId], [fileCreateBy], [fileModifyBy], [fileDateCreated], [fileDateModified] FROM [Files] WITH (NOLOCK)";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<DocumentFile, DataReaderParserContext>)Parser, CommandText, Token);
	}
}
