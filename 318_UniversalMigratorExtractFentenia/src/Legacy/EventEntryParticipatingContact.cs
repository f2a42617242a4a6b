/*
 * Maps rows from a legacy link source into records that pair a contact with an event entry. Each
 * record carries its own long Id and creation and update timestamps. ListAsync passes Parser and
 * its own select command to __CustomParser.ListAsync and returns the async sequence it produces.
 * The debugger display adds nothing beyond the base record's.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record EventEntryParticipatingContact : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required long EventEntryId { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// ContactId is read through Context.PeopleId, while EventEntryId is read as a plain long with
    /// TryParseLong. The two keys therefore go through different reader calls.
    /// </summary>
    private static EventEntryParticipatingContact Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new EventEntryParticipatingContact {
            Id = Context.Id(a.eh.atr()),
            ContactId = Context.PeopleId(a.eh.axk()),
            EventEntryId = Context.TryParseLong(a.eh.bcy()),
            Created_At_Utc = Context.Created_At_Utc(a.eh.avd()),
            Updated_At_Utc = Context.Updated_At_Utc(a.eh.ave()),
        };
    }
    public static global::System.Collections.Generic.IAsyncEnumerable<EventEntryParticipatingContact> ListAsync(string ConnectionString,
        global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        global::System.Threading.CancellationToken Token = default)
    {
        var SelectCommand = a.eh.bcz();
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, EventEntryParticipatingContact.Parser, SelectCommand, Token);
    }
}
