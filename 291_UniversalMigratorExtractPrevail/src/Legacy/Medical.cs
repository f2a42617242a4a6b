/*
 * Reads medical rows from the legacy database as immutable Medical records. ListAsync hands the
 * SqlListMedicals query and the Parser row mapper to LegacyParser.ListAsync, which yields one
 * record per row. Parser reads each column through the shared DataReaderParserContext, including
 * the audit fields that come from EditableRecord.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Prevail.Legacy.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	internal record Medical : EditableRecord
	{
		public required String? MatterId { get; init; }

		public required String? Type { get; init; }

		public required DateOnly? Date_From { get; init; }

		public required DateOnly? Date_Till { get; init; }

		public required String? Subject { get; init; }

		public required String? Description { get; init; }

		/// <summary>
		/// Linked file names come from a semicolon-separated column. Empty entries are dropped, and
		/// duplicates that differ only in case are removed, keeping the first one. For example,
		/// "a.pdf;;A.PDF;b.pdf" gives ["a.pdf", "b.pdf"].
		/// </summary>
		public required ImmutableArray<String> Files { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The debugger display adds Type and Subject after whatever the base record shows.
			return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Subject);
		}

		private static Medical Parser(DataReaderParserContext Context)
		{
			return new Medical
			{
				Id = Context.TryParseId(Resources.Medical_ID),
				MatterId = Context.TryParseString(Resources.MatterId, true),
				Type = Context.TryParseString(Resources.Type, true),
				Date_From = Context.TryParseDateOnly(Resources.DateFrom).OldIsNull(),
				Date_Till = Context.TryParseDateOnly(Resources.DateTill).OldIsNull(),
				Subject = Context.TryParseString(Resources.Subject, true),
				Description = Context.TryParseString(Resources.Description, true),
				Files = Context.TryParseString(Resources.FilesLink, true)
					.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries)
					.Distinct(StringComparer.InvariantCultureIgnoreCase)
					.ToImmutableArray(),
				Created_By = Context.TryParseCreatedBy (Resources.CreatedBy),
				Updated_By = Context.TryParseUpdatedBy (Resources.ChangedBy),
				Created_At = Context.TryParseCreatedAt(Resources.CreatedAt),
				Updated_At = Context.TryParseUpdatedAt (Resources.ChangedAt),
			};
		}

		public static IAsyncEnumerable<Medical> ListAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			var Sql = Resources.SqlListMedicals;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
