/*
 * Reads the legacy vendor table into immutable Vendor records keyed by a numeric id. ListAsync
 * selects the id, code, name, address parts, contact, phone and fax numbers and a reference
 * number. It orders them by vendor code and passes the query with the private Parser to
 * LegacyParser.ListAsync. Only Code and Name are declared non-nullable; every other descriptive
 * field may be null.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Generic;
using System.Threading;


namespace UniversalMigrator.Extract.Juris.Legacy;


internal partial record Vendor : LegacyRecord<long>
{
    public required string Code { get; init; }

    public required string Name { get; init; }

    /// <summary>
    /// Address through ReferenceNumber are nullable, so a vendor with no address, contact or phone
    /// data still produces a record.
    /// </summary>
    public required string? Address { get; init; }

    public required string? City { get; init; }

    public required string? Region { get; init; }

    public required string? PostalCode { get; init; }

    public required string? Country { get; init; }

    public required string? Contact { get; init; }

    public required string? PhoneNumber { get; init; }

    public required string? FaxNumber { get; init; }

    public required string? ReferenceNumber { get; init; }


    /// <summary>
    /// The debugger display puts the name in the data section and appends the code as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(Code);
    }


    /// <summary>
    /// Maps one reader row to a Vendor, reading each column through the context by its Fields
    /// constant rather than by position. This lets the select list and the initializer differ in
    /// order without mismatching values.
    /// </summary>
    private static Vendor Parser(DataReaderParserContext Context)
    {
        // Id comes from TryParseLong while every text column, including optional ones, goes
        // through TryParseString.
        return new Vendor
        {
            Id =
                Context
                .TryParseLong(Fields.Id),
            Code =
                Context
                .TryParseString(Fields.Code),
            Name =
                Context
                .TryParseString(Fields.Name),
            Address =
                Context
                .TryParseString(Fields.Address),
            City =
                Context
                .TryParseString(Fields.City),
            Region =
                Context
                .TryParseString(Fields.Region),
            PostalCode =
                Context
                .TryParseString(Fields.PostalCode),
            Country =
                Context
                .TryParseString(Fields.Country),
            Contact =
                Context
                .TryParseString(Fields.Contact),
            PhoneNumber =
                Context
                .TryParseString(Fields.PhoneNumber),
            FaxNumber =
                Context
                .TryParseString(Fields.FaxNumber),
            ReferenceNumber =
                Context
                .TryParseString(Fields.ReferenceNumber),
        };
    }


    public static new IAsyncEnumerable<Vendor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Rows are ordered by Code, not by Id, so the stream follows the vendor codes rather than
        // the numeric keys.
        var commandText =
            $$"""
            select {{Fields.Id}},
                {{Fields.Code}},
                {{Fields.Name}},
                {{Fields.Address}},
                {{Fields.City}},
                {{Fields.Region}},
                {{Fields.PostalCode}},
                {{Fields.Country}},
                {{Fields.Contact}},
                {{Fields.PhoneNumber}},
                {{Fields.FaxNumber}},
                {{Fields.ReferenceNumber}}
            from vendor
            order by {{Fields.Code}}
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
    }
}
