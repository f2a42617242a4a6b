using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UniversalMigrator.Extract.PcLaw2021.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy
{
	/// <summary>
	/// The Practice Area table provides a list of subject classification codes that
	/// may be assigned to matters to be used with PCLaw's other reporting tools
	/// such as the Time and Billing Reports.
	/// </summary>
	internal record PracticeArea : LegacyRecord<Int64>
	{
		/// <summary>
		/// Table Status
		/// </summary>
		public required RecordStatus Status { get; init; }

		/// <summary>
		/// Reference Code
		/// </summary>
		public required String? ReferenceCode { get; init; }

		/// <summary>
		/// Subject description
		/// </summary>
		public required String? Subject { get; init; }

		/* ========================================================
		 * SQL-related
		 */

		/// <summary>A static <see cref="DataReaderParserFactory{TOut,TContext}"/> used to convert SQL records into .NET records, asynchronously</summary>
		/// <param name="Context">The <see cref="DataReaderParserContext"/> that provides information from the SQL database</param>
		/// <returns >An initialized <see cref="PracticeArea"/></returns>
		private static PracticeArea Parser(DataReaderParserContext Context) =>
			new PracticeArea
			{
				Id = Context.TryParseLong(PcLawField<PracticeArea>.AccessNumber),
				Status = PcLawParser.TryParseRecordStatus(Context, PcLawField<PracticeArea>.RecordStatus),
				ReferenceCode = Context.TryParseString(PcLawField<PracticeArea>.Reference, TrimWhitespace: true),
				Subject = Context.TryParseString(PcLawField<PracticeArea>.Subject, TrimWhitespace: true),
			};

		/// <summary>
		/// Asynchronously list the practice areas in SQL and convert them to
		/// legacy records
		/// </summary>
		/// <param name="ConnectionString">The connection string to use for the database</param>
		/// <param name="ConnectionType">The type of connection string to interpret it as</param>
		/// <param name="Token">The optional cancellation token to use in order to cancel this operation early</param>
		/// <returns>An asynchronous <see cref="IAsyncEnumerable{TItem}"/> of <see cref="PracticeArea"/> objects</returns>
		public static IAsyncEnumerable<PracticeArea> ListAsync(
			String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// There is no filter here: every practice area is listed whatever its status, and the
			// status travels with the record for later steps to judge.
			var sql = $@"
				SELECT {PcLawField<PracticeArea>.AccessNumber},
					{PcLawField<PracticeArea>.RecordStatus},
					{PcLawField<PracticeArea>.Reference},
					{PcLawField<PracticeArea>.Subject}
				FROM {PcLawTable.PracticeArea}";

			// The selected column names must stay in step with the fields Parser reads, since each
			// row is handed to Parser by those names.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}

		/// <inheritdoc />
		public override String ToString()
		{
			// The output follows the compiler's record format, "PracticeArea { ... }", with a
			// space before the brace only when members were printed.
			var builder = new StringBuilder();
			builder.Append("PracticeArea {");
			if (PrintMembers(builder))
			{ builder.Append(' '); }
			builder.Append('}');
			return builder.ToString();
		}

		/// <inheritdoc />
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// A separator is added only after base members, so the text never opens with a comma.
			if (base.PrintMembers(builder))
			{ builder.Append(", "); }
			builder.Append(nameof(Status));
			builder.Append(" = ");
			builder.Append(Status.ToString());
			builder.Append(", ");
			builder.Append(nameof(ReferenceCode));
			builder.Append(" = ");
			// ReferenceCode and Subject may be null. StringBuilder.Append with a null string adds
			// nothing, so an empty value shows as "ReferenceCode = ".
			builder.Append(ReferenceCode);
			builder.Append(", ");
			builder.Append(nameof(Subject));
			builder.Append(" = ");
			builder.Append(Subject);
			return true;
		}
	}
}
