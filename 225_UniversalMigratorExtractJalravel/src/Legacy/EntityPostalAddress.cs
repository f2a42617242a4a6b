/*
 * Turns each row of a legacy postal-address query into an immutable EntityPostalAddress record.
 * The record stores the label, the primary flag and each address part in a separate nullable
 * string. ListAsync passes the query and the static Parser to LegacyParser.ListAsync, which calls
 * Parser once for each row and returns an async sequence.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal record EntityPostalAddress : LegacyRecord<long>
{
    public required long? LinkId { get; init; }
    public required string Label { get; init; }
    public required bool IsPrimary { get; init; }
    /// <summary>
    /// Each address part is its own column and is never merged with the others, so an empty line or
    /// a missing region stays as it was read.
    /// </summary>
    public required string? Address_AttentionTo { get; init; }
    public required string? Address_Line1 { get; init; }
    public required string? Address_Line2 { get; init; }
    public required string? Address_Line3 { get; init; }
    public required string? Address_Suburb { get; init; }
    public required string? Address_City { get; init; }
    public required string? Address_Region { get; init; }
    /// <summary>
    /// Region_Full is kept beside Region, so a row may hold both a short and a long form of the
    /// region.
    /// </summary>
    public required string? Address_Region_Full { get; init; }

    public required string? Address_PostalCode { get; init; }
    public required string? Address_Country { get; init; }

    /// <summary>
    /// The debugger text shows only the first address line as data, so records that share Line1
    /// look alike in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Address_Line1);
    }

    /// <summary>
    /// Every string field is read by a column name identical to its property name, so renaming a
    /// property or a query column means changing the matching string here as well.
    /// </summary>
    private static EntityPostalAddress Parser(DataReaderParserContext Context)
    {
        return new EntityPostalAddress
        {
            Id = Context.Id(),
            LinkId = Context.LinkId(),
            Label = Context.TryParseString("Label"),
            IsPrimary = Context.TryParseBool("IsPrimary"),
            Address_AttentionTo = Context.TryParseString("Address_AttentionTo"),
            Address_Line1 = Context.TryParseString("Address_Line1"),
            Address_Line2 = Context.TryParseString("Address_Line2"),
            Address_Line3 = Context.TryParseString("Address_Line3"),
            Address_Suburb = Context.TryParseString("Address_Suburb"),
            Address_City = Context.TryParseString("Address_City"),
            Address_Region = Context.TryParseString("Address_Region"),
            Address_Region_Full = Context.TryParseString("Address_Region_Full"),
            Address_PostalCode = Context.TryParseString("Address_PostalCode"),
            Address_Country = Context.TryParseString("Address_Country")
        };
    }

    public static IAsyncEnumerable<EntityPostalAddress> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query is a compile-time const, so every call runs the same fixed text.
        const string query = SqlQueries.PostalAddress.Classic.ReadXml;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
