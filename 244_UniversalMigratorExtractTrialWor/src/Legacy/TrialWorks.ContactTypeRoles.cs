/*
 * Reads the contact type list from the ContactTypes table as records keyed by their numeric ID.
 * ListAsync passes its fixed query and the private Parser to LegacyParser.ListAsync, which returns
 * the rows as an async sequence, with Parser turning each row into one record.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterParticipatingContactRole_ContactTypes
:
    LegacyRecord<Int64>
{
    public required String Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder
        (
            DisplayBuilder Builder
        )
    {
        // The debugger display shows the base record's data followed by Subject.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    private static MatterParticipatingContactRole_ContactTypes Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("Id"),
            Subject = Context.TryParseString("Subject", true),
        };

    public static IAsyncEnumerable<MatterParticipatingContactRole_ContactTypes> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // Rows come back ordered by ID, so the sequence follows key order.
        var command =
            """
            SELECT
                ID,
                Subject
            FROM
                ContactTypes
            ORDER BY
                ID
            """;

        return LegacyParser.ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,
                command,
                Token
            );
    }
}
