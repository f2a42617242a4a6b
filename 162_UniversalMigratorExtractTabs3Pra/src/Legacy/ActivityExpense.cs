/*
 * Reads rows of the ledgerexp table into immutable ActivityExpense records. ListAsync hands the
 * query and the private Parser to LegacyParser.ListAsync, which returns the results as an async
 * stream. Parser fills each property from a named column, several under other names, such as
 * ActCode, Journal and LastChgDate. The debugger display shows the matter, the date with its
 * description, and an enabled flag taken from IsActive.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

internal record ActivityExpense : LegacyRecord<long>
{
	public required string MatterId { get; init; }

	public required long TimeKeeperId { get; init; }

	public required string Description { get; init; }

	public required DateOnly Date { get; init; }

	public required long ActivityCode { get; init; }

	public required long BillCode { get; init; }

	public required string Hold { get; init; }

	public required decimal Amount { get; init; }

	public required decimal Quantity { get; init; }

	public required decimal Rate { get; init; }

	/// <summary>
	/// The inverse of the Billed column: a billed row gives false and an unbilled row gives true.
	/// </summary>
	public required bool IsActive { get; init; }

	public required DateOnly? InvoiceDate { get; init; }

	/// <summary>
	/// Nullable because Parser passes the Journal column through ZeroIsNull.
	/// </summary>
	public required long? InvoiceId { get; init; }

	public required long SequenceNumber { get; init; }

	public required string UserID { get; init; }

	public required DateOnly Created_At { get; init; }

	public required long RateCode { get; init; }

	public required decimal SalesTax { get; init; }

	/// <summary>
	/// Adds the matter id, a Date-to-Description mapping and the IsActive status to the base
	/// display, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(MatterId)
			.Data.AddMapping(Date, Description)
			.Status.IsEnabled(IsActive);
	}

	private static ActivityExpense Parser(DataReaderParserContext Context)
	{
		// Each property reads the column named in its own initializer. The ! only silences the
		// nullable warning on the string results.
		return new ActivityExpense
		{
			Id = Context.TryParseLong("ID"),
			MatterId = Context.TryParseString("MatterID", true)!,
			TimeKeeperId = Context.TryParseLong("TimekeeperID"),
			Date = Context.TryParseDateOnly("Date"),
			ActivityCode = Context.TryParseLong("ActCode"),
			BillCode = Context.TryParseLong("BillCode"),
			Hold = Context.TryParseString("Hold", true)!,
			Rate = Context.TryParseDecimal("Rate"),
			Quantity = Context.TryParseDecimal("Quantity"),
			Amount = Context.TryParseDecimal("Amount"),
			IsActive = !Context.TryParseBool("Billed"),
			InvoiceDate = Context.TryParseDateOnly("BillDate"),
			InvoiceId = Context.TryParseLong("Journal").ZeroIsNull(),
			SequenceNumber = Context.TryParseLong("LedgerACTSeq"),
			UserID = Context.TryParseString("UserId", true)!,
			Created_At = Context.TryParseDateOnly("LastChgDate"),
			RateCode = Context.TryParseLong("RateCode"),
			SalesTax = Context.TryParseDecimal("SalesTax"),
			Description = Context.TryParseString("Description", true)!,
		};
	}

	public static IAsyncEnumerable<ActivityExpense> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		string sql = "SELECT * FROM ledgerexp";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
