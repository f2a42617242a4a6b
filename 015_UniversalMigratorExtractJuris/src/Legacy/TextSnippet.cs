/*
 * Reads the legacy text table into immutable TextSnippet records, one per row. ListAsync builds a
 * three-column select ordered by reference code and hands it, with the private Parser as the row
 * mapping, to LegacyParser.ListAsync. The reference code doubles as the record key.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Threading;


namespace UniversalMigrator.Extract.Juris.Legacy;


internal partial record TextSnippet : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base debugger display by adding the Description text as data.
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }


    private static TextSnippet Parser(DataReaderParserContext Context)
    {
        // Read once and assigned to both Id and ReferenceCode, so the key and the visible code
        // always hold the same value.
        var referenceCode =
            Context
            .TryParseString(Fields.ReferenceCode);

        return new TextSnippet
        {
            Id =
                referenceCode,
            ReferenceCode =
                referenceCode,
            Subject =
                Context
                .TryParseString(Fields.Subject),
            Description =
                Context
                .TryParseString(Fields.Description),
        };
    }


    public static new IAsyncEnumerable<TextSnippet> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var commandText =
            $$"""
            select {{Fields.ReferenceCode}},
                {{Fields.Subject}},
                {{Fields.Description}}
            from text
            order by {{Fields.ReferenceCode}}
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
    }
}
