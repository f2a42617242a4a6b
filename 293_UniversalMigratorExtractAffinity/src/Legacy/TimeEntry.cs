/*
 * Turns each legacy time entry row into an immutable record. Parser reads every column through
 * DataReaderParserContext: it converts the status text with ActivityStatuses.Parse, reads the
 * duration with TimeSpanFormat.Minutes, passes the invoice id through ZeroIsNull and passes both
 * dates through OldIsNull. ListAsync feeds Parser and a fixed query to LegacyParser.ListAsync and
 * yields each record as it arrives. The debugger display adds the description to the base record's
 * display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>
/// A matter time entry read from the legacy database.
/// </summary>
record TimeEntry : LegacyRecord<Int64>,
    IEquatable<TimeEntry>
{
    required public ActivityStatus StatusCode { get; init; } = default!;

    required public Int64 MatterId { get; init; } = default!;

    required public Int64? InvoiceId { get; init; } = default!;

    required public Int64 ClientId { get; init; } = default!;

    /// <summary>
    /// The timekeeper and creator are kept as raw reference code strings, not as numeric ids like
    /// the matter, invoice and client.
    /// </summary>
    required public String TimeKeeper_ReferenceCode { get; init; } = null!;

    required public String TimeActivityTemplate { get; init; } = null!;

    required public DateOnly? Date { get; init; } = default!;

    required public String Description { get; init; } = null!;

    required public TimeSpan Duration { get; init; } = default!;

    required public Decimal Units { get; init; } = default!;

    required public Decimal Amount { get; init; } = default!;

    required public Decimal Tax { get; init; } = default!;

    required public Decimal HourlyRate { get; init; } = default!;

    required public DateOnly? Created_At { get; init; } = default!;

    required public String Created_ByReferenceCode { get; init; } = null!;

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    }

    /// <summary>
    /// Parses a <see cref="IDataReader" /> to a new <see cref="TimeEntry" />.
    /// </summary>
    static TimeEntry Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(ColumnNames.Legacy.affinity_matter_time_entry.Id),
            StatusCode =
                ActivityStatuses.Parse(Context.TryParseString(ColumnNames.Legacy.affinity_matter_time_entry.StatusCode,
                    true)!),
            MatterId = Context.TryParseLong(ColumnNames.Legacy.affinity_matter_time_entry.MatterId),
            InvoiceId = Context.TryParseLong(ColumnNames.Legacy.affinity_matter_time_entry.InvoiceId).ZeroIsNull(),
            ClientId = Context.TryParseLong(ColumnNames.Legacy.affinity_matter_time_entry.ClientId),
            TimeKeeper_ReferenceCode = Context.TryParseString(
                ColumnNames.Legacy.affinity_matter_time_entry.TimeKeeperReferenceCode, true)!,
            TimeActivityTemplate =
                Context.TryParseString(ColumnNames.Legacy.affinity_matter_time_entry.TimeActivityTemplate, true)!,
            Date = Context.TryParseDateOnly(ColumnNames.Legacy.affinity_matter_time_entry.Date).OldIsNull(),
            Description = Context.TryParseString(ColumnNames.Legacy.affinity_matter_time_entry.Description, true)!,
            Duration = Context.TryParseTimeSpan(ColumnNames.Legacy.affinity_matter_time_entry.Duration,
                TimeSpanFormat.Minutes),
            Units = Context.TryParseDecimal(ColumnNames.Legacy.affinity_matter_time_entry.Units),
            HourlyRate = Context.TryParseDecimal(ColumnNames.Legacy.affinity_matter_time_entry.HourlyRate),
            Amount = Context.TryParseDecimal(ColumnNames.Legacy.affinity_matter_time_entry.Amount),
            Tax = Context.TryParseDecimal(ColumnNames.Legacy.affinity_matter_time_entry.Tax),
            Created_At = Context.TryParseDateOnly(ColumnNames.Legacy.affinity_matter_time_entry.Created_At).OldIsNull(),
            Created_ByReferenceCode =
                Context.TryParseString(ColumnNames.Legacy.affinity_matter_time_entry.Created_ByReferenceCode, true)!
        };
    }

    /// <inheritdoc cref="LegacyParser.ListAsync{LegacyRecordT}" />
    public new static async IAsyncEnumerable<TimeEntry> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        const string Query = Queries.Legacy.TimeEntry;

        // Entries are yielded one at a time as they are parsed; a cancelled token reaches this
        // loop through the EnumeratorCancellation parameter.
        await foreach (var Entry in LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
                           Token))
            yield return Entry;
    }
}
