/*
 * Reads legacy rows that link a contact to a client matter, using LegacyParser.TryListAsync. Each
 * row becomes a record with its own id from cccId plus the cmNumber and campNumber values.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record ContactRelatedClientMatter : LegacyRecord<long>
{
    /// <summary>
    /// Read from the same cmNumber column that Contact reads as its id.
    /// </summary>
    public required long ContactId { get; init; }
    public required long ClientMatterId { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so the two link ids are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
    
    static ContactRelatedClientMatter Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = TSConvert.TryParseRecordId(Context, "cccId"),
            ContactId = Context.TryParseLong("cmNumber"),
            ClientMatterId = Context.TryParseLong("campNumber"),
        };
    }

    public static IAsyncEnumerable<ContactRelatedClientMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string traceType = "Contact CM";
        return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, traceType, Token);
    }
}
