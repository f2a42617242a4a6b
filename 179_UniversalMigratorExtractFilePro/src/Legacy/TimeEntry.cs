/*
 * Reads time-recording rows from a legacy database into immutable TimeEntry records. ListAsync
 * passes a constant select command and Parser to LegacyParser.ListAsync and returns that
 * asynchronous sequence. Parser turns each row into a record. It converts the stored minute count
 * into a TimeSpan and derives HourlyRate from the row's cost and minutes.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal partial record TimeEntry : LegacyRecord<long>
{
	public required string UserId { get; init; }
	public required string MatterId { get; init; }
	public required long? InvoiceId { get; init; }
	public required DateTimeOffset? TransDate { get; init; }
	public required string Description { get; init; }
	/// <summary>
	/// Despite its name this holds a duration: a stored 90 becomes 1 hour 30 minutes.
	/// </summary>
	public required TimeSpan Minutes { get; init; }
	public required long DisplayOrder { get; init; }
	public required string TimeEntryTemplateId { get; init; }
	/// <summary>
	/// Amount is read from its own column and is independent of the cost that HourlyRate is derived
	/// from.
	/// </summary>
	public required decimal Amount { get; init; }
	public required decimal HourlyRate { get; init; }
	public required bool IsBilled { get; init; }
	public required bool IsWriteOff { get; init; }
	public required bool IsReversed { get; init; }
	public required DateTimeOffset? Created_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Extends the base display with the narration plus user, matter and invoice ids, so a
		// debugger view identifies the entry.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description)
			.Id.Add(UserId)
			.Id.Add(MatterId)
			.Id.Add(InvoiceId);
	}

	private static TimeEntry Parser(DataReaderParserContext Context)
	{
		// The minute count is read before the initializer because both Minutes and HourlyRate are
		// computed from it.
		long minutes = Context.TryParseLong(TIME_MIN);
		long rate = Context.TryParseLong(TIME_PER_HOUR);

		var span = TimeSpan.FromMinutes(minutes);

		decimal cost = Context.TryParseDecimal(TIME_COST);
		// This scales cost per minute to an hour: a cost of 30 over 15 minutes gives 30 / 15 * 60
		// = 120. At zero minutes the division is skipped and the cost itself is used. Dividing
		// first can round a non-terminating quotient before the multiply.
		decimal hounrlyCost = minutes != 0 ? cost / minutes * 60 : cost;


		// InvoiceId passes through DefaultIsNull with 0 so it can be stored as a nullable long.
		return new()
		{
			Id = Context.TryParseLong(TIME_ID),
			TimeEntryTemplateId = Context.TryParseString(TIME_TEMPLATE_ID, true)!,
			UserId = Context.TryParseString(TIME_STAFFID, true)!,
			MatterId = Context.TryParseString(TIME_ACCOUNTID, true)!,
			InvoiceId = Context.TryParseLong(TIME_INVOICE).DefaultIsNull(0),
			DisplayOrder = Context.TryParseLong(TIME_ORDER),
			Description = Context.TryParseString(TIME_NARRATION, true)!,
			TransDate = Context.TryParseDateTimeOffset(TIME_DATETIME).OldIsNull(),
			Minutes = span,
			Amount = Context.TryParseDecimal(TIME_AMOUNT),
			HourlyRate = hounrlyCost,
			IsBilled = Context.TryParseBool(TIME_INVOICED),
			IsWriteOff = Context.TryParseBool(TIME_WRITE_OFF),
			IsReversed = Context.TryParseBool(TIME_REVERSED),
			Created_At = Context.TryParseDateTimeOffset(TIME_ADDEDON).OldIsNull()

			//TenantUniqueId ignored in import
			//OnlineId ignored in import
			//TIME_RATE_ALTERNATIVE ignored in import
		};
	}

	public static IAsyncEnumerable<TimeEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Constant concatenation fixes the query text at compile time, with no filter or parameter
		// added.
		const string sqlCommand = LEGACY_SELECT + TIME_TABLE;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
	}
}
