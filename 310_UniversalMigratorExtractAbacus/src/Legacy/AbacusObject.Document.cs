/*
 * Reads rows of the schema's document table into Document records. Parser maps one reader row onto
 * the record's fields. ListAsync builds the select statement and hands it, with Parser, to
 * LegacyParser. LegacyParser streams the results as an async sequence ordered by matter and then
 * by content path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
{
	/// <summary>
	/// Represents an Abacus document.
	/// </summary>
	internal record Document
		: AbacusObject
	{
		public required string DocName { get; init; }

		public required string ContentPath { get; init; }

		public required string Type { get; init; }

		public required string ContactId { get; init; }

		public required string MatterId { get; init; }

		public required DateTime? Received_At { get; init; }

		public required string Status { get; init; }

		public required string Notes { get; init; }

		public required string Created_By { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(
			DisplayBuilder Builder)
		{
			// The debugger view shows the document type and its content path.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(value: Type)
				.Data.Add(ContentPath);
		}

		/// <summary>
		/// Constructs a new instance of <see cref="Document"/> from a database reader.
		/// </summary>
		private static Document Parser(DataReaderParserContext Context)
		{
			// The ! after each TryParseString only silences nullable warnings; it does not turn a
			// null result into a value.
			return new Document
			{
				Id = Context.Id(),
				PrimaryKey = Context.PrimaryKey(),
				SafeId = Context.SafeId(),

				DocName = Context.TryParseString("docname")!,
				ContentPath = Context.TryParseString("content_path")!,
				Type = Context.TryParseString("type")!,
				Status = Context.TryParseString("status")!,
				Notes = Context.TryParseString("notes")!,
				ContactId = Context.TryParseString("contact_id")!,
				MatterId = Context.TryParseString("matter_id")!,
				Received_At = Context.When().OldIsNull(),
				Created_By = Context.TryParseString("created_by")!,
			};
		}

		/// <summary>
		/// Iterates over <b>all</b> source <see cref="Document"/> rows.
		/// </summary>
		public static IAsyncEnumerable<Document> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			string Schema,
			CancellationToken Token = default)
		{
			// Schema is placed verbatim before the table name, so 'dbo' yields dbo.[document];
			// sorting by matter_id keeps each matter's documents together.
			var doc_sql = global::UniversalMigrator.Extract.Abacus.Legacy.Statements.__SELECT_SQL
				+ Schema
				+ ".[document] ORDER BY [matter_id], [content_path]";
			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				doc_sql,
				Token);
		}
	}
}
