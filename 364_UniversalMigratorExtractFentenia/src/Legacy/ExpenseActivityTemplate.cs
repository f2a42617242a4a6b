/*
 * Reads expense templates from a legacy database. ListAsync runs the ListExpenseActivityTemplates
 * resource command through LegacyParser.ListAsync, with Parser mapping each row. It then passes
 * the stream through WhereIsNotDefault and WhereIsNotSeparator in turn.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal record ExpenseActivityTemplate
	: BaseRecord, IIsSeparator, IEquatable<ExpenseActivityTemplate>
{
	public required Boolean IsSeparator { get; init; }

	public required String ReferenceCode { get; init; }

	public required Decimal Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// The stored Value is divided by 100 while parsing, so a raw 1250 becomes 12.50, and the
	/// record only ever holds the scaled figure.
	/// </summary>
	static ExpenseActivityTemplate Parser(
		DataReaderParserContext Context)
	{
		return new ExpenseActivityTemplate()
		{
			Id = Context.Id(Field.InternalId),
			IsSeparator = Context.IsSeparator(Field.IsSeparator),
			DisplayName = Context.DisplayName(Field.DisplayName),
			DisplayText = Context.DisplayText(Field.DisplayText),
			Created_At_Utc = Context.Created_At(Field.Created_At),
			Updated_At_Utc = Context.Updated_At(Field.Updated_At),
			Created_By = Context.Created_By(Field.Created_By),
			Updated_By = Context.Updated_By(Field.Updated_By),

			ReferenceCode = Context.TryParseString(Field.ExpenseActivityTemplate.ReferenceCode, NullIfEmptyOrWhiteSpace: true),
			Value = Context.TryParseDecimal(Field.ExpenseActivityTemplate.Value) / 100,
		};
	}

	public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var commandText = Properties.Resources.ListExpenseActivityTemplates;

		// The separator filter runs after WhereIsNotDefault and uses the IsSeparator value that
		// Parser filled from Field.IsSeparator.
		return LegacyParser
			.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser: Parser,
				commandText,
				Token)
			.WhereIsNotDefault()
			.WhereIsNotSeparator();
	}
}
