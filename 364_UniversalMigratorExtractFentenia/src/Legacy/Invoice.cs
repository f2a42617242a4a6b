/*
 * Maps rows of the legacy INVOICE table to Invoice records. ListAsync hands a fixed query and the
 * private Parser to LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext for
 * each row. The resulting stream passes through WhereIsNotDefault before it reaches the caller.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Invoice : BaseRecord
{
	public required Guid? MatterId { get; init; }

	public required Guid? ContactId { get; init; }

	public required string DisplayNumber { get; init; }

	public required string Description1 { get; init; }

	public required string Description2 { get; init; }

	public required bool IsDraft { get; init; }

	public required DateTime Invoiced_At { get; init; }

	public required DateTime? Due_At { get; init; }

	public required decimal Amount { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static Invoice Parser(DataReaderParserContext Context)
	{
		// The invoice number column feeds DisplayName, DisplayText and DisplayNumber alike. The
		// record date column feeds both the creation and the update timestamps, so the two start
		// out equal.
		return new Invoice()
		{
			Id = Context.Id("I_UNIQNUM"),
			DisplayName = Context.DisplayName("I_INVOICENO"),
			DisplayText = Context.DisplayText("I_INVOICENO"),
			Created_At_Utc = Context.Created_At("I_RECDATE"),
			Updated_At_Utc = Context.Updated_At("I_RECDATE"),
			Created_By = Context.Created_By("I_INITIALS"),
			Updated_By = Context.Updated_By("I_INITIALS"),
			ContactId = Context.ContactId("I_PRO_UNIQNUM"),
			MatterId = Context.MatterId("I_MAT_UNIQNUM"),
			DisplayNumber = Context.TryParseString("I_INVOICENO", true),
			Description1 = Context.TryParseString("I_BYOURREF", true),
			Description2 = Context.Description("I_DESCRIPTION"),
			Amount = Context.TryParseDecimal("I_TOTAL"),
			Due_At = Context.TryParseDateTime("I_DUEDATE").OldIsNull(),
			Invoiced_At = Context.TryParseDateTime("I_DATE"),
			IsDraft = Context.TryParseBool("I_ISDRAFT"),
		};
	}

	public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = """
			SELECT *
			FROM INVOICE
			ORDER BY
			    I_UNIQNUM;
			""";

		return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, Query, Token)
			.WhereIsNotDefault();
	}
}
