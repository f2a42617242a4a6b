/*
 * Reads every row of the dbo.TimeEntry table into init-only TimeEntry records. ListAsync sends one
 * fixed SELECT and hands Parser to LegacyParser.ListAsync, which builds each record by reading
 * columns by name from a DataReaderParserContext. Type codes go through TimeEntryTypes.Parse, and
 * text columns are read with nullWhenWhitespace set. Template ids, rates, totals and durations
 * pass through DefaultIsNull, and the two date columns pass through OldIsNull.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record TimeEntry : LegacyRecord<long>
{
	public required TimeEntryType TimeEntryType { get; init; }

	public required long? TimeEntryTemplateId { get; init; }

	public required string? TimeKeeperUserId { get; init; }

	public required string? ContactId { get; init; }

	public required long MatterNumber { get; init; }

	public required string? InvoiceId { get; init; }

	public required DateTime? Date { get; init; }

	public required string? Narrative_1 { get; init; }

	public required string? Narrative_2 { get; init; }

	public required string? Narrative_3 { get; init; }

	public required decimal? HourlyRate { get; init; }

	public required TimeSpan? Duration { get; init; }

	public required decimal? Total_Override { get; init; }

	public required TimeSpan? DurationBilled { get; init; }

	public required decimal? Total_OverrideBilled { get; init; }

	public required TimeSpan? DurationWrittenOff { get; init; }

	public required decimal? Total_OverrideWrittenOff { get; init; }

	public required string? CreatedByUserId { get; init; }

	public required DateTime? Created_At { get; init; }

	/// <summary>
	/// Appends Narrative_1 to the Data section of the builder that the base class returns, so the
	/// debugger shows the first narrative line after the base text.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(this.Narrative_1);
	}

	/// <summary>
	/// Maps one reader row to a record by column name. ContactId is filled from the WorkerID
	/// column. MatterNumber takes the parsed long directly and skips the DefaultIsNull step that
	/// the other numbers get. The three duration columns are read in the Milliseconds format.
	/// </summary>
	private static TimeEntry Parser(DataReaderParserContext Context)
	{
		return new TimeEntry
		{
			Id = Context.CodeLong("TimeEntryID"),
			TimeEntryType = TimeEntryTypes.Parse(Context.TryParseString("TimeEntryType", nullWhenWhitespace: true)),
			TimeKeeperUserId = Context.TryParseString("TimeKeeperUserID", nullWhenWhitespace: true),
			Date = Context.TryParseDateTime("Date").OldIsNull(),
			ContactId = Context.TryParseString("WorkerID", nullWhenWhitespace: true),
			MatterNumber = Context.TryParseLong("MatterNumber"),
			TimeEntryTemplateId = Context.TryParseLong("TimeEntryTemplateID").DefaultIsNull(0L),
			Narrative_1 = Context.TryParseString("Narrative1", nullWhenWhitespace: true),
			Narrative_2 = Context.TryParseString("Narrative2", nullWhenWhitespace: true),
			Narrative_3 = Context.TryParseString("Narrative3", nullWhenWhitespace: true),
			InvoiceId = Context.TryParseString("InvoiceID", nullWhenWhitespace: true),
			HourlyRate = Context.TryParseDecimal("HourlyRate").DefaultIsNull(0.0m),
			Duration = Context.TryParseTimeSpan("Duration", TimeSpanFormat.Milliseconds).DefaultIsNull(),
			Total_Override = Context.TryParseDecimal("Total_Override").DefaultIsNull(0.0m),
			DurationBilled = Context.TryParseTimeSpan("DurationBilled", TimeSpanFormat.Milliseconds).DefaultIsNull(),
			Total_OverrideBilled = Context.TryParseDecimal("Total_OverrideBilled").DefaultIsNull(0.0m),
			DurationWrittenOff = Context.TryParseTimeSpan("DurationWrittenOff", TimeSpanFormat.Milliseconds).DefaultIsNull(),
			Total_OverrideWrittenOff = Context.TryParseDecimal("Total_OverrideWrittenOff").DefaultIsNull(0.0m),
			CreatedByUserId = Context.TryParseString("CreatedByUserID", nullWhenWhitespace: true),
			Created_At = Context.TryParseDateTime("Created_At").OldIsNull()
		};
	}

	public static IAsyncEnumerable<TimeEntry> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default(CancellationToken)
	)
	{
		// Parser reads each column named in this list, so adding or dropping a column here needs
		// the same change in Parser.
		string command = "SELECT TimeEntryID,TimeEntryType,TimeKeeperUserID,Date,WorkerID,MatterNumber,TimeEntryTemplateID,Narrative1,Narrative2,Narrative3,InvoiceID,HourlyRate,Duration,Total_Override,DurationBilled,Total_OverrideBilled,DurationWrittenOff,Total_OverrideWrittenOff,CreatedByUserID,Created_At FROM dbo.TimeEntry";
		// The cast turns the Parser method group into the factory delegate, which lets the generic
		// call infer TimeEntry as its row type.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<TimeEntry, DataReaderParserContext>)Parser, command, Token);
	}
}
