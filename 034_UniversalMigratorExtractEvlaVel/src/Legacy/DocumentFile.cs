/*
 * Turns each row of the legacy document-file query into an immutable DocumentFile record.
 * ListAsync passes the static Parser and the Queries.ListDocumentFiles command to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser is the only place
 * where column names appear, so it must change whenever that query's columns change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record DocumentFile : LegacyRecord<long>
{
	public required long DiaryId { get; init; }
	public required string MatterId { get; init; }
	public required string FileName { get; init; }
	public required string FileNameExt { get; init; }
	public required string ContentPath { get; init; }
	public required string DocumentCategoryId { get; init; }
	public required DateTime Created_At { get; init; }
	public required string Created_By { get; init; }

	/// <summary>
	/// Appends the file name and its extension, joined by ": ", after whatever the base record
	/// display already shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FileName + ": " + FileNameExt)
		;
	}

	private static DocumentFile Parser(DataReaderParserContext Context)
	{
		// Id comes from TrackReference rather than from a named column. MatterId is read through
		// the CaseCode helper instead of TryParseString, unlike the other string fields.
		return new DocumentFile()
		{
			Id = Context.TrackReference(),
			DiaryId = Context.TryParseLong("diary_id"),
			MatterId = Context.CaseCode("case_code"),
			DocumentCategoryId = Context.TryParseString("doc_cat_id"),

			FileName = Context.TryParseString("AF_FILENAME"),
			FileNameExt = Context.TryParseString("AF_FILENAME_EXT"),
			ContentPath = Context.TryParseString("AF_PATH"),
			
			Created_At = Context.TryParseDateTime("document_date"),
			Created_By = Context.TryParseString("WHOINPUT"),
		};
	}

	public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Command = Queries.ListDocumentFiles;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
	}

	public override string ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(DocumentFile));
		Builder.Append(" {");

		// PrintMembers is the member writer that the compiler generates for records, and it
		// returns true when it wrote at least one member. The extra space keeps the usual
		// "DocumentFile { A = 1 }" spacing.
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}
}
