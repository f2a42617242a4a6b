/*
 * Maps rows from a legacy event source into immutable EventEntry records keyed by a long Id.
 * ListAsync passes the static Parser as a delegate, together with a select command, to
 * __CustomParser.ListAsync, and returns the resulting async sequence of records. Parser reads
 * every field through the DataReaderParserContext it is given. Type and Priority become enum
 * values through their lookup classes. Progress_IsComplete is then derived from Priority and
 * Progress.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record EventEntry : LegacyRecord<long>
{
    public required EventEntryType Type { get; init; }
    public required EventEntryPriority Priority { get; init; }
    public required long TimeZoneEntryId { get; init; }
    public required long? EventCategoryId { get; init; }
    public required long? AuthorId { get; init; }
    public required long DayModifier { get; init; }
    public required long Progress { get; init; }
    /// <summary>
    /// An entry counts as complete when Priority is Done or Progress is at least 100. For example,
    /// Progress 40 with Priority Done is complete. Progress 120 with any priority is also complete,
    /// because the check uses &gt;= rather than ==.
    /// </summary>
    public bool Progress_IsComplete => Priority == EventEntryPriority.Done || Progress >= 100;
    public required string Subject { get; init; } = a.eh.auj();
    public required string Description { get; init; } = a.eh.auj();
    public required string Location { get; init; } = a.eh.auj();
    public required DateTime Date_From_Local { get; init; }
    public required DateTime? Date_Till_Local { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    /// <summary>
    /// Adds the entry's Type and Subject to the base debugger display, after whatever the base
    /// record contributes.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Subject);
    }

    private static EventEntry Parser(global::System.Data.DataReaderParserContext Context)
    {
        // Type and Priority are read first as raw long values. EventEntryTypes.Parse and
        // EventEntryPriorities.Parse then turn them into enum values before the record is built.
        var Type = EventEntryTypes.Parse(Context.TryParseLong(a.eh.bcf()));
        var Priority = EventEntryPriorities.Parse(Context.TryParseLong(a.eh.bcg()));
        return new EventEntry {
            Id = Context.Id(a.eh.atr()),
            Type = Type,
            Priority = Priority,
            TimeZoneEntryId = Context.TryParseLong(a.eh.bch()),
            EventCategoryId = Context.TryParseLong(a.eh.bci()).DefaultIsNull(0),
            AuthorId = Context.AuthorId(a.eh.bbd()).ZeroIsNull(),
            DayModifier = Context.TryParseLong(a.eh.bcj()),
            Progress = Context.TryParseLong(a.eh.bck()),
            Subject = Context.TryParseString(a.eh.baz(), true),
            Description = Context.TryParseString(a.eh.ayj(), true),
            Location = Context.TryParseString(a.eh.bbc(), true),
            Date_From_Local = Context.TryParseDateTime(a.eh.bcl()),
            Date_Till_Local = Context.TryParseDateTime(a.eh.bcm()).OldIsNull(),
            Created_At_Utc = Context.Created_At_Utc(a.eh.avd()),
            Updated_At_Utc = Context.Updated_At_Utc(a.eh.ave()),
        };
    }
    /// <summary>
    /// The connection string, connection type and Token are handed unchanged to the shared list
    /// routine, so cancellation is left to that routine.
    /// </summary>
    public static global::System.Collections.Generic.IAsyncEnumerable<EventEntry> ListAsync(string ConnectionString,
        global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        global::System.Threading.CancellationToken Token = default)
    {
        var SelectCommand = a.eh.bcn();
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, EventEntry.Parser, SelectCommand, Token);
    }
}
