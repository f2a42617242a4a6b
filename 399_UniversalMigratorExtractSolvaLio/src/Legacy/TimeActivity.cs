using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.FormattableString;
namespace UniversalMigrator.Extract.SolvaLio.Legacy;
/// <summary>
/// A Time activity, or expense, in the database is a billable or non-billable item that has been directly associated with a case, matter or invoice.
/// </summary>
/// <remarks>
/// Create Date is indexed.
/// </remarks>
internal record TimeActivity : LegacyRecord<string>
{
	/// <summary>
	/// Gets the case, matter or invoice identifier; required.
	/// </summary>
	/// <remarks>
	/// Type: INT 9 (cannot be null).
	/// </remarks>
	public required string MatterId { get; init; }

	/// <summary>
	/// Gets the invoice's identifier; optional but required if the expense has been invoiced.
	/// </summary>
	/// <remarks>
	/// Type: INT 9.
	/// </remarks>
	public required string? InvoiceId { get; init; }

	/// <summary>
	/// Gets the user identifier who incurred the expense or chargeable item; optional but required if the expense has been invoiced.
	/// </summary>
	/// <remarks>
	/// Type: INT 9.
	/// </remarks>
	public required string? UserId { get; init; }

	/// <summary>
	/// Gets the date on which the item occurred - not the date on which the item was entered (use 'Created_At' property).
	/// </summary>
	public required DateOnly Date { get; init; }

	/// <summary>
	/// Works with the activity number to describe which of the few standard time activities this item is for.
	/// </summary>
	/// <example>phone, fax, letter.</example>
	/// <example>item = (Type mod 100) and activity = Type/100.</example>
	/// <example>100 and 200 would be different fax charges while 100 and 300 would be the same for example.</example>
	public required long Type { get; init; }

	/// <summary>
	/// Gets the duration of the activity if billable by the hour.
	/// </summary>
	/// <remarks>
	/// hh mm ss format.
	/// </remarks>
	public required TimeSpan Duration { get; init; }

	/// <summary>
	/// Gets the hourly rate for billable time activity.
	/// </summary>
	/// <remarks>
	/// Type: INT 9(2).
	/// </remarks>
	public required decimal HourlyRate { get; init; }

	/// <summary>
	/// Gets the total amount if this is an expense and not a number of hours. We could have saved this information by the hour and used it as a quantity.
	/// </summary>
	/// <remarks>
	/// Type: INT 9(2).
	/// </remarks>
	public required decimal Total { get; init; }

	/// <summary>
	/// Gets optional description of an expense.
	/// </summary>
	public required string? Description { get; init; }

	/// <summary>
	/// Gets the date and time the <see cref="TimeActivity"/> was created.
	/// </summary>
	/// <remarks>
	/// Type: DTTM 10.
	/// </remarks>
	public required DateTime Created_At { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Description);

	/// <summary>
	/// Maps one row of tsActivity to a TimeActivity; the legacy column names differ from the
	/// property names, so HourlyRate, Total and Description are the only columns looked up by
	/// nameof and renaming those properties changes the column read.
	/// </summary>
	private static TimeActivity Parser(DataReaderParserContext Context)
	{
		// The Activity column is read as a long and is not stored on the record as such; its only
		// use is to derive Duration.
		var activity = Context.TryParseLong("Activity");
		// Integer division by 100 drops the two low digits, so a value of 12345 gives 123 and any
		// remainder below 100 is lost.
		var activity2 = activity / 100L;
		// The quotient is taken as whole seconds, so 123 becomes a duration of 2 minutes 3
		// seconds; a value under 100 yields a zero duration.
		var duration = TimeSpan.FromSeconds(activity2);
		// Id, MatterId, InvoiceId and UserId are all read as strings with the same flag, even
		// though the source columns are described as INT 9.
		return new()
		{
			Id = Context.TryParseString("sysid", true),
			MatterId = Context.TryParseString("Matter", true),
			InvoiceId = Context.TryParseString("SalesBatch", true),
			UserId = Context.TryParseString("UserCode", true),
			Date = Context.TryParseDateOnly("ActivityDate"),
			Type = Context.TryParseLong("ActivityType"), // Has something to do with classifcation.
			Duration = duration, // Has something to do with the duration.
			HourlyRate = Context.TryParseDecimal(nameof(HourlyRate)),
			Total = Context.TryParseDecimal(nameof(Total)),
			Description = Context.TryParseString(nameof(Description), true),
			Created_At = Context.Created_At(),
		};
	}

	/// <summary>
	/// Asynchronously gets the <see cref="TimeActivity"/> enumerator.
	/// </summary>
	/// <param name="ConnectionString">Connection string to access the database.</param>
	/// <param name="ConnectionType">Type of database connection.</param>
	/// <param name="Token">Optional cancellation token.</param>
	/// <returns>Asynchronous enumerator.</returns>
	public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Rows are ordered by sysid, the same column the parser uses as Id, so repeated
		// extractions return activities in a stable order.
		var more = Invariant($"""
		select * from tsActivity 
		Order By sysid
		""");
		// Parsing happens row by row as the caller enumerates, so the query runs only when the
		// returned sequence is consumed and Token applies to that enumeration.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, more, Token);
	}
}
