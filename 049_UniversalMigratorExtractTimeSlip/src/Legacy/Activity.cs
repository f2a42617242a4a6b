/*
 * Streams every row of the BUCH table as Activity records: ListAsync hands a fixed SELECT and the
 * private Parser to LegacyParser.ListAsync, and Parser fills each init-only property from one
 * named column through TSConvert helpers or the reader context's TryParse extensions. Parser reads
 * columns by name, so any column it uses must appear in the SELECT list.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record Activity : LegacyRecord<long>
{
	public required long Classification { get; init; }

	public required long TransactionId { get; init; }

	/// <summary>
	/// Read through TryParseEnum from BCTyp; it is also the Type shown in the debugger display.
	/// </summary>
	public required ActivityTransactionType TransactionType { get; init; }

	public required ActivityBillStatus BillStatus { get; init; }

	public required decimal TransactionValue { get; init; }

	public required long MatterId { get; init; }

	/// <summary>
	/// StartDate and EndDate go through separate TSConvert methods, TryParseStartDate and
	/// TryParseEndDate, while InvoiceDate uses the plain TryParseDate.
	/// </summary>
	public required DateTime StartDate { get; init; }

	public required DateTime EndDate { get; init; }

	/// <summary>
	/// Parsed from BCStunden with the StandardFractionalSeconds TimeSpan format rather than as a
	/// decimal hour count.
	/// </summary>
	public required TimeSpan Duration { get; init; }

	public required decimal Quantity { get; init; }

	public required decimal Price { get; init; }

	public required bool Billed { get; init; }

	/// <summary>
	/// The only nullable number on the record; it comes from TSConvert.TryParseForeignKey rather
	/// than TryParseRecordId.
	/// </summary>
	public required long? RawInvoiceNumber { get; init; }

	public required DateTime InvoiceDate { get; init; }

	public required string? Description { get; init; }

	public required long UserId { get; init; }

	public required long ActivityCategoryId { get; init; }

	public required ActivityRateType RateType { get; init; }

	public required decimal RateValue { get; init; }

	public required decimal BilledSlipValue { get; init; }
	/// <summary>
	/// Adds the transaction type and the description to the base display, which lets rows be told
	/// apart while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(TransactionType).Data.Add(Description);
	/// <summary>
	/// Builds one record from the current row. Each property is read from the column of the query
	/// below that holds it, so the column list in ListAsync and this initializer change together.
	/// </summary>
	static Activity Parser(DataReaderParserContext Context) =>
	new()
	{
		Id = TSConvert.TryParseRecordId(Context, "BCZahler"),
		Classification = TSConvert.TryParseClassification(Context, "BCEvent"),
		TransactionId = TSConvert.TryParseRecordId(Context, "BCAutonummer"),
		TransactionType = Context.TryParseEnum<ActivityTransactionType>("BCTyp"),
		BillStatus = Context.TryParseEnum<ActivityBillStatus>("BCStatus"),
		TransactionValue = Context.TryParseDecimal("BCBetrag"),
		MatterId = TSConvert.TryParseRecordId(Context, "BCAkte"),
		StartDate = TSConvert.TryParseStartDate(Context, "BCVon"),
		EndDate = TSConvert.TryParseEndDate(Context, "BCBis"),
		Duration = Context.TryParseTimeSpan("BCStunden", TimeSpanFormat.StandardFractionalSeconds),
		Quantity = Context.TryParseDecimal("BCMenge"),
		Price = Context.TryParseDecimal("BCPreis"),
		Billed = Context.TryParseBool("BCErstellt"),
		RawInvoiceNumber = TSConvert.TryParseForeignKey(Context, "BCRENr"),
		InvoiceDate = TSConvert.TryParseDate(Context, "BCRDatum"),
		Description = TSConvert.TsDescription(Context, "BCText"),
		UserId = TSConvert.TryParseRecordId(Context, "BCInit"),
		ActivityCategoryId = TSConvert.TryParseRecordId(Context, "BCGruppe"),
		RateType = Context.TryParseEnum<ActivityRateType>("BCKPeriode"),
		RateValue = Context.TryParseDecimal("BCKSatz"),
		BilledSlipValue = Context.TryParseDecimal("BCKBetrag"),
	};

	/// <summary>
	/// The query has no WHERE clause, so every BUCH row is returned. Each name is double-quoted
	/// because Parser looks columns up by these exact names.
	/// </summary>
	public static IAsyncEnumerable<Activity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT \"BCZahler\", \"BCEvent\", \"BCAutonummer\", \"BCTyp\", \"BCStatus\", \"BCBetrag\", \"BCAkte\", \"BCVon\", \"BCBis\", \"BCStunden\", \"BCMenge\", \"BCPreis\", \"BCErstellt\", \"BCRENr\", \"BCRDatum\", \"BCText\", \"BCInit\", \"BCGruppe\", \"BCKPeriode\", \"BCKSatz\", \"BCKBetrag\" FROM \"BUCH\"", Token);
}
