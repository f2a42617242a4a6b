/*
 * Streams version records for stored document files out of a legacy database, one immutable record
 * per row, keyed by the pair of document id and version id. Parser maps one reader row to a
 * record. Each ListAsync overload builds only a WHERE and ORDER BY text and hands it, with Parser,
 * to LegacyParser.ListAsync, which returns the records as an async sequence. One overload covers a
 * single document; the other covers every document but skips rows flagged in BIN.
 */
namespace UniversalMigrator.Extract.MatterSphere.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocumentFileVersion :
	LegacyRecord<(long DocumentId, Guid VersionId)>,
	ICreated_At,
	ICreated_By,
	IUpdated_At,
	IUpdated_By
{
	public required long DocumentId { get; init; }
	public required Guid VersionId { get; init; }
	public required Guid? ParentDocumentFileVersionId { get; init; }
	public required long DisplayOrder { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Comments { get; init; }
	public required string RelativePath { get; init; }
	/// <summary>
	/// Filled from the BIN column; the overload without a document id keeps only rows where BIN is
	/// 0.
	/// </summary>
	public required bool IsDeleted { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required long? Created_By { get; init; }
	public required long? Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.ReferenceCode);
	}

	/// <summary>
	/// The parsed document and version ids are used twice, as the composite Id and as the separate
	/// DocumentId and VersionId properties, so both always hold the same values.
	/// </summary>
	private static DocumentFileVersion Parser(DataReaderParserContext Context)
	{
		var versionId = Context.TryParseGuid("VERSION_ID");
		var documentId = Context.TryParseLong("DOCUMENT_ID");

		return new()
		{
			Id = (documentId, versionId),
			DocumentId = documentId,
			VersionId = versionId,
			DisplayOrder = Context.TryParseLong("DISP_ORDER"),
			ParentDocumentFileVersionId = Context.TryParseGuid("COM_VERID").DefaultIsNull(),
			ReferenceCode = Context.TryParseString("VERSION_REF", true),
			Comments = Context.TryParseString("COMMENTS", true),
			RelativePath = Context.TryParseString("REL_PATH", true),
			IsDeleted = Context.TryParseBool("BIN"),
			Created_At = Context.Created("DATE_CREATED"),
			Updated_At = Context.Updated("DATE_MODIFIED"),
			Created_By = Context.CreatedBy("FE_CREATED"),
			Updated_By = Context.UpdatedBy("FE_MODIFIED"),
		};
	}

	public static IAsyncEnumerable<DocumentFileVersion> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		long DocumentId,
		CancellationToken Token = default)
	{
		// This overload has no BIN condition, so versions marked deleted are returned along with
		// the rest; DocumentId is a long written straight into the text.
		var query = $"""
		WHERE
			E.Document_Id = {DocumentId}
		ORDER BY
			E.VERSION_ID
		DESC
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}

	public static IAsyncEnumerable<DocumentFileVersion> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Same ordering as the per-document overload, but across all documents and without deleted
		// rows.
		var query = $"""
		WHERE
			E.BIN = 0
		ORDER BY
			E.VERSION_ID
		DESC
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
