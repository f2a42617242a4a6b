/*
 * Reads time activity rows from the legacy database into immutable TimeActivity records. ListAsync
 * pairs the TIME_ACTIVITIES query with the private Parser and hands both to the shared
 * LegacyParser, which returns the records as an async sequence. Parser maps one row's named fields
 * onto the record. The debugger display adds Subject after whatever the base record shows.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Omega.Legacy;

using static Storage.Legacy.ParsingExtensions;
using static System.Data.IDataReaderParserContextExtensions;

/// <summary>
/// Keyed by a long Id. Each property declared here is required and init-only, so a new one must
/// also be set in Parser's object initializer, or the code does not compile.
/// </summary>
internal record TimeActivity : Storage.Legacy.LegacyRecord<long>
{
    public required ActivityStatus ActivityEntryStatus { get; init; }
    public required long TimeActivityTemplateId { get; init; }
    public required long FixedMatterId { get; init; }
    public required long AttorneyId { get; init; }
    public required TimeSpan Duration { get; init; }
    public required decimal HourlyRate { get; init; }
    public required decimal Total_Override { get; init; }
    public required DateOnly? Date { get; init; }
    public required string? Subject { get; init; }
    public required string? ActivityCode { get; init; }
    public required string? TaskCode { get; init; }
    public required bool Non_Billable { get; init; }
    public required bool IsDeleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Subject);

    /// <summary>
    /// Builds one record from the current row by field name. The status column is read as a long
    /// and turned into ActivityStatus by ActivityStatuses.Parse, and the date passes through
    /// OldIsNull before it is stored in the nullable Date.
    /// </summary>
    private static TimeActivity Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(IE.ID),
            Subject = Context.TryParseString(IE.SUBJECT, true),
            ActivityEntryStatus = ActivityStatuses.Parse(Context.TryParseLong(IE.ACTIVITY_ENTRY_STATUS)),
            IsDeleted = Context.TryParseBool(IE.IS_DELETED),
            TimeActivityTemplateId = Context.TryParseLong(IE.TIME_ACTIVITY_TEMPLATE_ID),
            FixedMatterId = Context.TryParseLong(IE.FIXED_MATTER_ID),
            AttorneyId = Context.TryParseLong(IE.ATTORNEY_ID),
            Date = Context.TryParseDateOnly(IE.DATE).OldIsNull(),
            Duration = Context.TryParseTimeSpan(IE.DURATION),
            HourlyRate = Context.TryParseDecimal(IE.HOURLY_RATE),
            Total_Override = Context.TryParseDecimal(IE.TOTAL_OVERRIDE),
            ActivityCode = Context.TryParseString(IE.ACTIVITY_CODE, true),
            TaskCode = Context.TryParseString(IE.TASK_CODE, true),
            Non_Billable = Context.TryParseBool(IE.NON_BILLABLE),
        };

    public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Source = Queries.TIME_ACTIVITIES;
        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source, Token);
    }
}
