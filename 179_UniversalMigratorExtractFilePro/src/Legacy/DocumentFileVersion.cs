/*
 * Reads earlier file versions from dbo.OldMatterFileVersion. ListAsync passes a fixed query and
 * Parser to LegacyParser.ListAsync, and Parser maps a row to a DocumentFileVersion keyed by the
 * pair (MatterFileKey, DocumentVersion).
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record DocumentFileVersion : LegacyRecord<(Int64, Int64)>
{

	public required Int64 DocumentId { get; init; }
	public required Int64 DocumentVersion { get; init; }
	public required String ContentPath { get; init; }
	public required String? FileVersionNote { get; init; }
	public required String? Updated_By { get; init; }
	public required DateTime? Updated_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ContentPath);
	}

	/// <summary>
	/// Both key columns are read once and reused, so Id, DocumentId and DocumentVersion always
	/// agree. The note comes from the MatterFileVersionNote column. Unlike ContentPath, the
	/// nullable strings keep a possible null without the ! operator.
	/// </summary>
	private static DocumentFileVersion Parser(DataReaderParserContext Context)
	{
		var leftId  = Context.TryParseLong("MatterFileKey");
		var rightId = Context.TryParseLong(nameof(DocumentVersion));
		return new DocumentFileVersion
		       {
			       Id              = (leftId, rightId),
			       DocumentId      = leftId,
			       DocumentVersion = rightId,
			       ContentPath     = Context.TryParseString(nameof(ContentPath))!,
			       FileVersionNote = Context.TryParseString("MatterFileVersionNote"),
			       Updated_By      = Context.TryParseString(nameof(Updated_By)),
			       Updated_At      = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull()
		       };
	}

	public static IAsyncEnumerable<DocumentFileVersion> ListAsync(String ConnectionString,
	                                                              DatabaseConnectionType ConnectionType,
	                                                              CancellationToken Token = default)
	{
		// Selects every row with no filter and without shared locks (NOLOCK), using the columns
		// Parser reads.
		const String sql = "SELECT MatterFileKey, DocumentVersion, ContentPath, MatterFileVersionNote, " +
		                   "Updated_By, Updated_At " +
		                   "FROM dbo.OldMatterFileVersion WITH (NOLOCK)";

		return LegacyParser.ListAsync<DocumentFileVersion>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
