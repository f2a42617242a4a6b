/*
 * Reads payment rows from the legacy LEDGER table into InvoicePayment records, each linked to an
 * invoice and a matter by their unique-number columns. ListAsync supplies the query and Parser to
 * LegacyParser.ListAsync and filters the stream with WhereIsNotDefault.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record InvoicePayment : BaseRecord
{
	public required Guid? InvoiceId { get; init; }

	public required Guid? MatterId { get; init; }

	public required decimal Amount_Time { get; init; }

	public required decimal Amount_Expenses { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static InvoicePayment Parser(DataReaderParserContext Context)
	{
		return new InvoicePayment()
		{
			Id = Context.Id("L_UNIQNUM"),
			DisplayName = Context.DisplayName("L_DATESTR"),
			DisplayText = Context.DisplayText("L_DATESTR"),
			Created_At_Utc = Context.Created_At("L_DATE"),
			Updated_At_Utc = Context.Updated_At("L_DATE"),
			Created_By = Context.Created_By("L_INITIALS"),
			Updated_By = Context.Updated_By("L_INITIALS"),
			InvoiceId = Context.InvoiceId("L_INV_UNIQNUM"),
			MatterId = Context.MatterId("L_MAT_UNIQNUM"),
			Amount_Expenses = Context.TryParseDecimal("L_AMOUNT"),
			Amount_Time = Context.TryParseDecimal("L_FEE"),
		};
	}

	public static IAsyncEnumerable<InvoicePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Rows are ordered by L_UNIQNUM, the same column that Parser turns into Id.
		var Query = """
			SELECT *
			FROM LEDGER
			ORDER BY
			    L_UNIQNUM;
			""";

		return LegacyParser.ListAsync<InvoicePayment>(ConnectionString, ConnectionType, Parser, Query, Token)
			.WhereIsNotDefault();
	}
}
