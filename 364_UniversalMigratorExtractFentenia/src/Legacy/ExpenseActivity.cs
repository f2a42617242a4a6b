/*
 * Reads expense entries from a legacy database as ExpenseActivity records, each linked by optional
 * ids to a matter, invoice, user and ExpenseActivityTemplate. ListAsync runs the
 * ListExpenseActivities resource command through LegacyParser.ListAsync, with Parser mapping each
 * row. It then passes the stream through WhereIsNotDefault.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal record ExpenseActivity
	: BaseRecord, IEquatable<ExpenseActivity>
{
	public required Guid? MatterId { get; init; }

	public required Guid? InvoiceId { get; init; }

	public required Guid? UserId { get; init; }

	public required Guid? ExpenseActivityTemplateId { get; init; }

	public required Decimal Quantity { get; init; }

	public required Decimal TotalAmount { get; init; }

	public required DateTime? DisplayDate { get; init; }

	public required String Description { get; init; }

	/// <summary>
	/// Adds nothing of its own, so the debugger text shows only what the base builder produces.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Quantity and TotalAmount are each read as decimals on their own; nothing here derives one
	/// from the other or from the template's Value.
	/// </summary>
	static ExpenseActivity Parser(
		DataReaderParserContext Context)
	{
		return new ExpenseActivity()
		{
			Id = Context.Id(Field.InternalId),
			DisplayName = Context.DisplayName(Field.DisplayName),
			DisplayText = Context.DisplayText(Field.DisplayText),
			Created_At_Utc = Context.Created_At(Field.Created_At),
			Updated_At_Utc = Context.Updated_At(Field.Updated_At),
			Created_By = Context.Created_By(Field.Created_By),
			Updated_By = Context.Updated_By(Field.Updated_By),

			MatterId = Context.MatterId(Field.MatterInternalId),
			InvoiceId = Context.InvoiceId(Field.InvoiceInternalId),
			UserId = Context.UserId(Field.UserInternalId),
			ExpenseActivityTemplateId = Context.ForeignKey(Field.ExpenseActivityTemplateId),
			Quantity = Context.TryParseDecimal(Field.ExpenseActivity.Quantity),
			TotalAmount = Context.TryParseDecimal(Field.ExpenseActivity.TotalAmount),
			DisplayDate = Context.DisplayDate(Field.DisplayDate),
			Description = Context.Description(Field.Description),
		};
	}

	/// <summary>
	/// Token defaults to an empty token, so callers that omit it cannot cancel the listing.
	/// </summary>
	public static IAsyncEnumerable<ExpenseActivity> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var commandText = Properties.Resources.ListExpenseActivities;

		return LegacyParser
			.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser: Parser,
				commandText,
				Token)
			.WhereIsNotDefault();
	}
}
