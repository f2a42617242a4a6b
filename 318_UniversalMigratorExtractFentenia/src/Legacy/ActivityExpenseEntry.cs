/*
 * Reads expense rows from a legacy database into immutable ActivityExpenseEntry records, with this
 * global using making the LegacyLexicon constants usable unqualified across the project. ListAsync
 * builds the query text from two of those constants and hands it, with the private Parser and the
 * cancellation token, to __CustomParser.ListAsync. Parser fills the inherited ActivityEntry
 * properties and the expense-only Quantity and UnitAmount from named columns of a
 * DataReaderParserContext.
 */
global using static UniversalMigrator.Extract.Fentenia.LegacyLexicon;
using System;
using System.Buffers;
using System.Containers;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>Expense entry</summary>
internal record ActivityExpenseEntry : ActivityEntry, IEquatable<ActivityExpenseEntry>
{
	/// <summary>Quantity</summary>
	public required decimal Quantity { get; init; }
	/// <summary>Unit amount</summary>
	public required decimal UnitAmount { get; init; }

	/// <summary>
	/// Adds no expense-specific fields; the debugger display is whatever the base record builds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Every required member, inherited or own, must be set in this initializer or the object
	/// creation fails to compile, so a new required property needs a column mapping here.
	/// </summary>
	private static ActivityExpenseEntry Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(aEXPENSES_ID),
			MatterId = Context.FileId(aEXPENSES_FILE_ID).ZeroIsNull(),
			UserId = Context.PeopleId(aEXPENSES_PEOPLE_ID).ZeroIsNull(),
			InvoiceId = Context.TryParseLong(aEXPENSES_INVOICE_ID).ZeroIsNull(),
			BillingCodeId = Context.TryParseLong(aEXPENSES_UTBMS_CODES_ID).DefaultIsNull(),
			ReversingStatusId = Context.TryParseLong(aEXPENSES_REVERSING_STATUS_ID),
			ReversingTargetEntityId = Context.TryParseLong(aEXPENSES_REVERSING_TARGET_ID).ZeroIsNull(),
			Date = Context.TryParseDateTime(aEXPENSES_DATE),
			Created_By = Context.TryParseLong(aEXPENSES_PEOPLE_ID_ORIG).ZeroIsNull(),
			Created_At_Utc = Context.Created_At_Utc(aEXPENSES_DATE_ENTERED),
			Updated_At_Utc = Context.Updated_At_Utc(aEXPENSES_DATE_UPDATED),
			Total = Context.TryParseDecimal(aEXPENSES_AMOUNT),
			Description = Context.TryParseString(aEXPENSES_DESCRIPTION),
			Quantity = Context.TryParseDecimal(aEXPENSES_QUANTITY),
			UnitAmount = Context.TryParseDecimal(aEXPENSES_UNIT_AMOUNT)
		};
	/// <summary>
	/// Retrieves a collection of <see cref="ActivityExpenseEntry"/> from the data-source.
	/// </summary>
	public static IAsyncEnumerable<ActivityExpenseEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
	{
		// The SELECT constant comes first and the CTE constant is appended after it.
		var Query = aEXPENSES_SELECT + aEXPENSES_SELECT_CTE;
		// The sequence from __CustomParser is returned directly and is not enumerated here.
		return __CustomParser.ListAsync<ActivityExpenseEntry>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
