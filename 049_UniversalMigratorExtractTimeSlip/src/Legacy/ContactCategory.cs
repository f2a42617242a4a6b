/*
 * Reads legacy contact category rows into ContactCategory records by handing Parser to
 * LegacyParser.TryListAsync. Each record pairs the id from catNumber with the description column,
 * stored as Subject.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record ContactCategory : LegacyRecord<long>
{
    public required string Subject { get; init; }

    /// <summary>
    /// The debugger display adds Subject after whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);

    static ContactCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = TSConvert.TryParseRecordId(Context, "catNumber"),
            Subject = Context.TryParseString("description", true),
        };
    }

    public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Label passed to TryListAsync as the trace type for this listing.
        const string traceType = "Contact cat";
        return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, traceType, Token);
    }
}
