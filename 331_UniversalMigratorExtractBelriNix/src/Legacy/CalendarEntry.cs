/*
 * Reads legacy calendar rows from a database into immutable CalendarEntry records. ListAsync pairs
 * the SQL text Query with the private Parser and hands both to LegacyParser.ListAsync, which
 * returns the records as an async stream. Parser runs once per row and reads the columns named in
 * __CalendarEntryColumns through the DataReaderParserContext. It joins split date, time and
 * duration columns into single values.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Threading;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.BelriNix.Legacy;
using static __CalendarEntryColumns;

internal partial record CalendarEntry : PolymorphicRecord
{
    /// <summary>
    /// Parser builds this from two columns, a date part and a time part, and passes the combined
    /// result through OldIsNull.
    /// </summary>
    [UsedImplicitly]
    public required DateTime? Date_From { get; init; } = null;

    /// <summary>
    /// Parser adds the span read from the hours column to the span read from the minutes column;
    /// for example, 1:00:00 plus 0:30:00 gives 1:30:00.
    /// </summary>
    [UsedImplicitly]
    public required TimeSpan Duration { get; init; } = default;

    /// <summary>
    /// Parsed from a text column by CalendarEntryStatuses.Parse; Type is read the same way through
    /// CalendarEntryTypes.Parse.
    /// </summary>
    [UsedImplicitly]
    public required CalendarEntryStatus Status { get; init; } = default;

    [UsedImplicitly]
    public required CalendarEntryType Type { get; init; } = default;

    [UsedImplicitly]
    public required string Subject { get; init; } = default!;

    [UsedImplicitly]
    public required string? Description { get; init; } = null;

    [UsedImplicitly]
    public required string? DescriptionNoteId { get; init; } = null;

    [UsedImplicitly]
    public required string? CalendarEntryCategoryId { get; init; } = null;

    [UsedImplicitly]
    public required string? CalendarEntryLocationId { get; init; } = null;

    [UsedImplicitly]
    public required string? Location { get; init; } = null;

    [UsedImplicitly]
    public required string? UserId { get; init; } = null;

    [UsedImplicitly]
    public required string? ContactIdWith { get; init; } = null;

    [UsedImplicitly]
    public required string? ContactIdDj { get; init; } = null;

    [UsedImplicitly]
    public required string? ContactIdReporter { get; init; } = null;

    /// <summary>
    /// Unlike the other properties this one is not required, so an initializer may leave it out and
    /// it stays false; Parser still sets it from the Private column.
    /// </summary>
    [UsedImplicitly]
    public bool IsPrivate { get; init; } = default;

    [UsedImplicitly]
    public required string? Updated_By { get; init; } = null;

    /// <summary>
    /// Built like Date_From, from the updated date and updated time columns, then passed through
    /// OldIsNull.
    /// </summary>
    [UsedImplicitly]
    public required DateTime? Updated_At { get; init; } = default;

    /// <summary>
    /// Adds Subject to the display data the base record builds, so the debugger shows it after the
    /// base fields.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Maps one row to a record; Parent and Container are each built from a pair of columns, a type
    /// column and an id column. Every required property must appear here or the initializer does
    /// not compile.
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseId(__CalendarEntryColumns.Id),
        Parent = Context.PolymorphicId(Parent_Type, Parent_Id),
        Container = Context.PolymorphicId(Container_Type, Container_Id),
        Date_From = Context.TryParseDateTime(DateFrom, TimeFrom).OldIsNull(),
        Duration = Context.TryParseTimeSpan(Duration_Hours, TimeSpanFormat.Hours) + Context.TryParseTimeSpan(Duration_Mins, TimeSpanFormat.Minutes),
        Type = CalendarEntryTypes.Parse(Context.TryParseString(element: __CalendarEntryColumns.Type)),
        Status = CalendarEntryStatuses.Parse(Context.TryParseString(element: __CalendarEntryColumns.Status)),
        Subject = Context.TryParseString(element: __CalendarEntryColumns.Subject),
        Description = Context.TryParseString(element: __CalendarEntryColumns.Description),
        DescriptionNoteId = Context.TryParseId(DescriptionNote),
        CalendarEntryCategoryId = Context.TryParseId(Category),
        CalendarEntryLocationId = Context.TryParseId(LocationId),
        Location = Context.TryParseString(__CalendarEntryColumns.Location),
        UserId = Context.TryParseId(User),
        ContactIdWith = Context.TryParseId(Contact_With),
        ContactIdDj = Context.TryParseId(Contact_Dj),
        ContactIdReporter = Context.TryParseId(Contact_Reporter),
        IsPrivate = Context.TryParseBool(Private),
        Updated_At = Context.TryParseDateTime(Updated_Date, Updated_Time).OldIsNull(),
        Updated_By = Context.TryParseId(__CalendarEntryColumns.Updated_By)
    };

    /// <summary>
    /// Returns the sequence from LegacyParser.ListAsync directly and passes the token through
    /// unchanged.
    /// </summary>
    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
