/*
 * Reads time entry rows into immutable records holding the user, an optional matter, invoice and
 * activity code, the date, duration, hourly rate, amount and description. ListAsync gives its
 * query text and the private Parser to LegacyParser.ListAsync, which applies Parser to each row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record ActivityTimeEntry : LegacyRecord<long>
{
	public required RecordStatus Status { init; get; }

	public required long UserId { init; get; }

	public required long? MatterId { init; get; }

	public required long? InvoiceId { init; get; }

	public required long? ActivityCodeId { init; get; }

	public required DateOnly? Date { init; get; }

	public required string Description { init; get; }

	public required TimeSpan Duration { init; get; }

	public required decimal HourlyRate { init; get; }

	public required decimal Amount { init; get; }

	/// <summary>
	/// The debugger text adds only the description to the base display, whereas the expense entry
	/// also shows its amount.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Description);
	}

	private static ActivityTimeEntry Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong(B.AEDTN19),
			Status = Context.TryParseRecordStatus(B.AEDTN20),
			UserId = Context.TryParseLong(B.AEDTN21),
			MatterId = Context.TryParseLong(B.AEDTN3).ZeroIsNull(),
			InvoiceId = Context.TryParseLong(B.AEDTN22).ZeroIsNull(),
			ActivityCodeId = Context.TryParseLong(B.AEDTN23).ZeroIsNull(),
			Date = Context.TryParsePcLawDate(B.AEDTN24),
			Duration = Context.TryParseTimeSpan(B.AEDTN25, TimeSpanFormat.FormatP),
			HourlyRate = Context.TryParseDecimal(B.AEDTN26),
			Amount = Context.TryParseDecimal(B.AEDTN27),
			Description = Context.TryParseString(B.AEDTN28),
		};
	}

	public static new IAsyncEnumerable<ActivityTimeEntry> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SqlQuery = B.AEDTN29;
		return LegacyParser.ListAsync<ActivityTimeEntry>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
	}
}
