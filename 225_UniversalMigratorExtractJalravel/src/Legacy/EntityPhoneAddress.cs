/*
 * Turns each row of a legacy phone-address query into an immutable EntityPhoneAddress record.
 * ListAsync passes the query text and the static Parser to LegacyParser.ListAsync, which calls
 * Parser with a DataReaderParserContext for each row and returns the records as an async sequence.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal record EntityPhoneAddress : LegacyRecord<long>
{
    public required long? LinkId { get; init; }
    public required string Label { get; init; }
    public required bool IsPrimary { get; init; }
    public required string? Value { get; init; }

    /// <summary>
    /// The debugger text adds Label as the type, Value as the data and the primary flag as the
    /// status, after whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Type
            .Add(Label)
            .Data
            .Add(Value)
            .Status
            .IsPrimary(IsPrimary);
    }

    /// <summary>
    /// Id and LinkId come from the context's own helpers; the other fields are read by column name,
    /// so those names must match the query's columns.
    /// </summary>
    private static EntityPhoneAddress Parser(DataReaderParserContext Context)
    {
        return new EntityPhoneAddress
        {
            Id = Context.Id(),
            LinkId = Context.LinkId(),
            Label = Context.TryParseString("Label"),
            IsPrimary = Context.TryParseBool("IsPrimary"),
            Value = Context.TryParseString("Value")
        };
    }

    public static IAsyncEnumerable<EntityPhoneAddress> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Being const, the query text is fixed at compile time.
        const string query = SqlQueries.PhoneAddress.Classic.ReadXml;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
