/*
 * Maps rows from a legacy link source into records that pair a matter with an event entry. Each
 * record carries its own long Id and creation and update timestamps. ListAsync passes Parser and
 * its own select command to __CustomParser.ListAsync and returns the resulting async sequence. The
 * debugger display is the base record's unchanged.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record EventEntryRelatedMatter : LegacyRecord<long>
{
    public required long MatterId { get; init; }
    public required long EventEntryId { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    /// <summary>
    /// MatterId is read through Context.FileId. EventEntryId uses the same TryParseLong call, with
    /// the same argument, as in EventEntryParticipatingContact.
    /// </summary>
    private static EventEntryRelatedMatter Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new EventEntryRelatedMatter {
            Id = Context.Id(a.eh.atr()),
            MatterId = Context.FileId(a.eh.axx()),
            EventEntryId = Context.TryParseLong(a.eh.bcy()),
            Created_At_Utc = Context.Created_At_Utc(a.eh.avd()),
            Updated_At_Utc = Context.Updated_At_Utc(a.eh.ave()),
        };
    }
    public static global::System.Collections.Generic.IAsyncEnumerable<EventEntryRelatedMatter> ListAsync(string ConnectionString,
        global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        global::System.Threading.CancellationToken Token = default)
    {
        var SelectCommand = a.eh.bdc();
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, EventEntryRelatedMatter.Parser, SelectCommand, Token);
    }
}
