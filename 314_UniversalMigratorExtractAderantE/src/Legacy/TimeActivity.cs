/*
 * Turns rows of the time activity query into TimeActivity records. ListAsync pairs the query text
 * with the private Parser and hands both to LegacyParser.ListAsync, which returns the records as
 * an async sequence. Parser builds one record per row, reading each column through a
 * DataReaderParserContext helper. Every property is required and init-only, so Parser must assign
 * each of them in its object initializer.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

using System.Threading;
using System.Collections.Generic;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record TimeActivity : LegacyRecord<long>
{
    public required ActivityStatus Status { get; init; }

    public required long? Matter_Id { get; init; }

    public required long? Note_Id { get; init; }

    public required long? Invoice_Id { get; init; }

    public required DateTime Date { get; init; }

    /// <summary>
    /// The to-bill timekeeper is read from the TimeKeeper_Id column, while Billed_TimeKeeperId
    /// comes from the separate TimeKeeper2_Id column.
    /// </summary>
    public required long ToBill_TimeKeeperId { get; init; }

    /// <summary>
    /// ToBill_Duration and Billed_Duration are both read with TimeSpanFormat.Colon.
    /// </summary>
    public required TimeSpan ToBill_Duration { get; init; }

    public required decimal ToBill_Total { get; init; }

    public required long Billed_TimeKeeperId { get; init; }

    public required TimeSpan Billed_Duration { get; init; }

    public required decimal Billed_Total { get; init; }

    public required long Created_By { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required string PhaseCode { get; init; }

    public required string ActivityCode { get; init; }

    public required string TaskCode { get; init; }

    public required long? TemplateCode_Id { get; init; }

    /// <summary>
    /// Extends the base debugger display by appending Billed_Total to its Data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Billed_Total);
    }

    /// <summary>
    /// Declared with new because it hides an inherited member named Parser, and ListAsync passes
    /// this version as the row-mapping delegate.
    /// </summary>
    private static new TimeActivity Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_Id),
            Invoice_Id = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_Invoice_Id).ZeroIsNull(),
            Matter_Id = Context.Matter_Id(IncomingColumnNames.cost_ActivityTime_Matter_Id),
            Note_Id = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_Note_Id),
            TemplateCode_Id = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_TemplateCodes_Id).ZeroIsNull(),
            Status = Context.TryParseActivityStatus(IncomingColumnNames.cost_ActivityTime_Status),
            Date = Context.TryParseDateTime(IncomingColumnNames.cost_ActivityTime_Date),
            ToBill_TimeKeeperId = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_TimeKeeper_Id),
            ToBill_Duration = Context.TryParseTimeSpan(IncomingColumnNames.cost_ActivityTime_ToBill_Duration, TimeSpanFormat.Colon),
            ToBill_Total = Context.TryParseDecimal(IncomingColumnNames.cost_ActivityTime_ToBill_Total),
            Billed_TimeKeeperId = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_TimeKeeper2_Id),
            Billed_Duration = Context.TryParseTimeSpan(IncomingColumnNames.cost_ActivityTime_BilledDuration, TimeSpanFormat.Colon),
            Billed_Total = Context.TryParseDecimal(IncomingColumnNames.cost_ActivityTime_BilledTotal),
            PhaseCode = Context.TryParseString(IncomingColumnNames.cost_ActivityTime_PhaseCode_Id, DiscardEmpty: true),
            ActivityCode = Context.TryParseString(IncomingColumnNames.cost_ActivityTime_ActivityCode_Id, DiscardEmpty: true),
            TaskCode = Context.TryParseString(IncomingColumnNames.cost_ActivityTime_TaskCode_Id, DiscardEmpty: true),
            Created_By = Context.TryParseLong(IncomingColumnNames.cost_ActivityTime_CreatedBy),
            Updated_At = Context.Last_Modified(IncomingColumnNames.cost_ActivityTime_Last_Modified),
        };
    }

    public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text comes from IncomingQueries, so only the connection details and the token
        // vary between calls.
        var CommandText = IncomingQueries.TimeActivity_List;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            CommandText,
            Token);
    }
}
