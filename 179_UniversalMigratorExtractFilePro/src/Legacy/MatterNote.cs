/*
 * Loads each row of Matt_Notes as a record holding a matter reference code and two note texts.
 * ListAsync passes the query and the static Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

record MatterNote : LegacyRecord<string>
{
    public required string MatterId { get; init; }

    public required string Note_1 { get; init; }

    public required string Note_2 { get; init; }

    /// <summary>
    /// Adds no fields of its own to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static MatterNote Parser(DataReaderParserContext Context)
    {
        // The REF_CODE value is used as both Id and MatterId.
        var matterId = Context.TryParseString("REF_CODE", true);

        var result = new MatterNote
        {
            Id = matterId,
            MatterId = matterId,
            Note_1 = Context.TryParseString("NOTE 1", true),
            Note_2 = Context.TryParseString("NOTE 2", true)
        };

        return result;
    }

    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var statement = "SELECT REF_CODE, [NOTE 1], [NOTE 2] FROM Matt_Notes";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
    }
}
