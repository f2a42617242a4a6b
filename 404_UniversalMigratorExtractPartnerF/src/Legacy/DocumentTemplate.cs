/*
 * Reads document template rows from a legacy database into immutable DocumentTemplate records.
 * ListAsync takes the SELECT text from Storage.DocumentTemplate and hands it, with the connection
 * details, the token and the private Parser, to LegacyParser.ListAsync, and returns that sequence
 * unchanged. Parser turns one DataReaderParserContext into a record.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Framework;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record DocumentTemplate : LegacyRecord<long>
	{
		/// <summary>
		/// Records compare EqualityContract in Equals, so a DocumentTemplate never equals a record
		/// of another type that happens to share its values.
		/// </summary>
		protected override Type EqualityContract => typeof(DocumentTemplate);
		public required string Name { get; init; }
		public required string Notes { get; init; }
		public required string ContentPath { get; init; }
		public required string EmailContentPath { get; init; }
		/// <summary>
		/// Both timestamps are nullable, and Parser passes each parsed value through OldIsNull
		/// before storing it.
		/// </summary>
		public required DateTime? Created_At { get; init; }
		public required string Created_ByUserId { get; init; }
		public required DateTime? Updated_At { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Extends the base display with Name and ContentPath, keeping whatever the base
			// builder added first.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name, ContentPath);
		}

		private static DocumentTemplate Parser(DataReaderParserContext Context)
		{
			return new DocumentTemplate
			{
				Id = Context.CodeLong(Storage.DocumentTemplate.Id),
				Name = Context.TryParseString(Storage.DocumentTemplate.Name),
				Notes = Context.TryParseString(Storage.DocumentTemplate.Notes),
				ContentPath = Context.TryParseString(Storage.DocumentTemplate.ContentPath),
				EmailContentPath = Context.TryParseString(Storage.DocumentTemplate.EmailContentPath),
				Created_At = Context.TryParseDateTime(Storage.DocumentTemplate.Created_At).OldIsNull(),
				Created_ByUserId = Context.TryParseString(Storage.DocumentTemplate.Created_ByUserId),
				Updated_At = Context.TryParseDateTime(Storage.DocumentTemplate.Updated_At).OldIsNull()
			};
		}

		public static IAsyncEnumerable<DocumentTemplate> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var sql = Storage.DocumentTemplate.SELECT;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}
