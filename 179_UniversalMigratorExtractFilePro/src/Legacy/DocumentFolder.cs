/*
 * Reads folder rows from dbo.Folder. ListAsync hands a fixed query and Parser to
 * LegacyParser.ListAsync, and Parser maps a row to a DocumentFolder whose Id is the FolderId
 * column and whose ParentId is the ParentFolderId column.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record DocumentFolder : LegacyRecord<Int64>
{

	public required Int64 ParentId { get; init; }
	public required String FolderName { get; init; }
	public required String MatterId { get; init; }
	public required String EmailFolder { get; init; }

	/// <summary>
	/// Shows FolderName in the display data and ParentId next to the base Id, so a folder's parent
	/// is visible while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FolderName)
			.Id.Add(ParentId);
	}

	private static DocumentFolder Parser(DataReaderParserContext Context)
	{
		return new DocumentFolder
		       {
			       Id          = Context.TryParseLong("FolderId"),
			       ParentId    = Context.TryParseLong("ParentFolderId"),
			       FolderName  = Context.TryParseString(nameof(FolderName))!,
			       MatterId    = Context.TryParseString(nameof(MatterId))!,
			       EmailFolder = Context.TryParseString(nameof(EmailFolder))!
		       };
	}

	public static IAsyncEnumerable<DocumentFolder> ListAsync(String ConnectionString,
	                                                         DatabaseConnectionType ConnectionType,
	                                                         CancellationToken Token = default)
	{
		// With no WHERE clause every folder row is returned, and NOLOCK reads without shared
		// locks.
		const String sql = "SELECT FolderId, ParentFolderId, FolderName, MatterId, EmailFolder " +
		                   "FROM dbo.Folder WITH (NOLOCK)";

		return LegacyParser.ListAsync<DocumentFolder>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
