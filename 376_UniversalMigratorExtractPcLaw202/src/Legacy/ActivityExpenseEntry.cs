/*
 * Describes one expense row from a legacy database as an immutable record. ListAsync hands its
 * query text and the private Parser to LegacyParser.ListAsync, which calls Parser with a
 * DataReaderParserContext to build each record from the columns keyed by the B members.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record ActivityExpenseEntry : LegacyRecord<long>
{
	public required RecordStatus Status { init; get; }

	public required long MatterId { init; get; }

	public required long? InvoiceId { init; get; }

	public required long? ActivityCodeId { init; get; }

	public required DateOnly? Date { init; get; }

	public required string Description { init; get; }

	public required decimal Amount { init; get; }

	/// <summary>
	/// The debugger text extends the base display with the description as data and the amount as a
	/// postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Description)
			.Postfix.Add(this.Amount);
	}

	private static ActivityExpenseEntry Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(B.AEDTN),
			Status = Context.TryParseRecordStatus(B.AEDTN2),
			MatterId = Context.TryParseLong(B.AEDTN3),
			InvoiceId = Context.TryParseLong(B.AEDTN4).ZeroIsNull(),
			ActivityCodeId = Context.TryParseLong(B.AEDTN5).ZeroIsNull(),
			Date = Context.TryParsePcLawDate(B.AEDTN6),
			Description = Context.TryParseString(B.AEDTN7),
			Amount = Context.TryParseDecimal(B.AEDTN8),
		};
	}

	/// <summary>
	/// The new modifier hides the inherited static ListAsync, so calls made through this type yield
	/// ActivityExpenseEntry records.
	/// </summary>
	public static new IAsyncEnumerable<ActivityExpenseEntry> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SqlQuery = B.AEDTN10;
		return LegacyParser.ListAsync<ActivityExpenseEntry>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}
}
