/*
 * Reads the legacy vendornote table into immutable VendorNote records. Each record is keyed by the
 * pair of vendor id and subject. ListAsync orders the query by that same pair and passes it with
 * the private Parser to LegacyParser.ListAsync. Description is the only nullable field.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Threading;


namespace UniversalMigrator.Extract.Juris.Legacy;


internal partial record VendorNote : LegacyRecord<(long VendorId, string Subject)>
{
    public required long VendorId { get; init; }

    public required string Subject { get; init; }

    public required string? Description { get; init; }


    /// <summary>
    /// The debugger display adds VendorId to the id section and both subject and description as
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(VendorId)
            .Data.Add(Subject, Description);
    }


    private static VendorNote Parser(DataReaderParserContext Context)
    {
        // Vendor id and subject are read first so they can form the tuple key; a vendor with notes
        // titled A and B yields keys (id, A) and (id, B).
        var vendID = Context.TryParseLong(Fields.VendorId);
        var subject = Context.TryParseString(Fields.Subject);

        return new VendorNote
        {
            Id =
                (vendID, subject),
            VendorId =
                vendID,
            Subject =
                Context
                .TryParseString(Fields.Subject),
            Description =
                Context
                .TryParseString(Fields.Description),
        };
    }


    public static new IAsyncEnumerable<VendorNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Sorting by vendor, then subject, matches the composite key.
        var commandText =
            $$"""
            select {{Fields.VendorId}},
                {{Fields.Subject}},
                {{Fields.Description}}
            from vendornote
            order by {{Fields.VendorId}}, {{Fields.Subject}}
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
    }
}
