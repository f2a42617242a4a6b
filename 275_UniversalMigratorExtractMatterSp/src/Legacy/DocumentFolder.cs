/*
 * Streams folder records from a legacy database, each keyed by the pair of matter id and folder
 * id. Parser maps the MATTER_ID, FILE_ID and SUB_REF columns of one row. ListAsync passes Parser
 * and a filter to LegacyParser.ListAsync, which returns the records as an async sequence.
 */
namespace UniversalMigrator.Extract.MatterSphere.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocumentFolder :
	LegacyRecord<(long MatterId, string FolderId)>
{
	public required long MatterId { get; init; }
	public required string FolderId { get; init; }
	public required string FolderReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.FolderReferenceCode);
	}

	private static DocumentFolder Parser(DataReaderParserContext Context)
	{
		var matterId = Context.TryParseLong("MATTER_ID");
		var folderId = Context.TryParseString("FILE_ID", true);

		return new()
		{
			Id = (matterId, folderId),
			MatterId = matterId,
			FolderId = folderId,
			FolderReferenceCode = Context.TryParseString("SUB_REF", true),
		};
	}

	public static IAsyncEnumerable<DocumentFolder> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Rows with no PARENT_ID or no SUB_REF are excluded, so every returned folder has a parent
		// and a reference code; results come back ordered by FILE_ID.
		var query = $"""
		WHERE
			E.PARENT_ID IS NOT NULL
		AND E.SUB_REF IS NOT NULL
		ORDER BY
			E.FILE_ID
		""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
