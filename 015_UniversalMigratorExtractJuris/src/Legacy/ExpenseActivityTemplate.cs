/*
 * Loads all rows of "xu_expense_templates" as ExpenseActivityTemplate records. ListAsync passes
 * its fixed query and Parser to LegacyParser.ListAsync. Parser keys each record by its reference
 * code, which is a string rather than a number.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
	/// <summary>
	/// Bookkeeping model that represents an expense activity template stored in the legacy database
	///</summary>
	internal record ExpenseActivityTemplate : LegacyRecord<string>
	{
		public required string ReferenceCode { get; init; }

		public required string Subject { get; init; }

		public required string Description { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Only Subject is added to the display; ReferenceCode and Description are left out.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
		}

		private static ExpenseActivityTemplate Parser(DataReaderParserContext Context)
		{
			// Read once and assigned to both Id and ReferenceCode, so the two properties always
			// hold the same string.
			string ReferenceCode = Context.TryParseString("reference_code", true);
			return new ExpenseActivityTemplate()
			{
				Id = ReferenceCode,
				ReferenceCode = ReferenceCode,
				Subject = Context.TryParseString("subject", true),
				Description = Context.TryParseString("description", true)
			};
		}

		public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
		{
			// No filter or ordering is applied, so every template row is returned.
			string Query = """
				SELECT "reference_code", "subject", "description"
				FROM "xu_expense_templates"
				""";

			return LegacyParser.ListAsync<ExpenseActivityTemplate>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}
}
