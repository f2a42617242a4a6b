/*
 * Reads the legacy MetaValue table into MetaValue records keyed by contact, meta table entry and
 * sub-field. SubFields.Parse turns the numeric sub-field codes into SubField values, and unlisted
 * codes become SubField.Unknown; MetaGroups.Parse does the same for the group code. ListAsync
 * gives the query and Parser to LegacyParser.ListAsync.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class SubFields
{
    /// <summary>
    /// Parses a SubField from its numeric representation.
    /// </summary>
    internal static SubField Parse(long Id)
    {
        // Code 0 maps to SubField.Default, so 0 and an unlisted code such as 3002 give different
        // results.
        return Id switch
        {
            0 => SubField.Default,
            3001 => SubField.Address_City,
            3003 => SubField.Address_Country,
            3006 => SubField.Address_Region,
            3007 => SubField.Address_Street,
            3011 => SubField.Address_PostalCode,
            2024 => SubField.Phone_Extension,
            _ => SubField.Unknown,
        };
    }
}

/// <summary>
/// The three-part key keeps values apart that share a contact and a meta table entry but differ in
/// sub-field, for example Address_Street and Address_City under one MetaTableId.
/// </summary>
internal record MetaValue : LegacyRecord<(double, long, SubField)>
{
    private static MetaValue Parser(DataReaderParserContext Context)
    {
        // The three key parts are read once into locals so the same values feed both the tuple Id
        // and the separate properties. ContactId is widened to double in both places.
        long ContactId = Context.TryParseLong("ContactId");
        long MetaTableId = Context.TryParseLong("MetaTableId");
        SubField SubfieldId = SubFields.Parse(Context.TryParseLong("SubfieldId"));

        return new MetaValue
        {
            Id = new(ContactId, MetaTableId, SubfieldId),
            GuidId = Context.GuidId("UniqueId"),
            ContactId = ContactId,
            MetaTableId = MetaTableId,
            SubfieldId = SubfieldId,
            MetaGroup = MetaGroups.Parse(Context.TryParseLong("MetaGroup")),
            Flags = Context.TryParseLong("Flags"),
            Value = Context.TryParseString("Value"),
        };
    }

    public static IAsyncEnumerable<MetaValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // There is no filter, so every MetaValue row is read. The columns must match the names
        // that Parser reads.
        const string Query = """
                    SELECT ContactId, MetaTableId, SubfieldId, UniqueId, MetaGroup, Flags, Value
                    FROM MetaValue;
                    """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// Adds Value as data to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);

    public required string? GuidId { get; init; }
    /// <summary>
    /// Holds the same number as the first part of Id, stored as a double.
    /// </summary>
    public required double ContactId { get; init; }
    public required long MetaTableId { get; init; }
    public required SubField SubfieldId { get; init; }
    public required MetaGroup MetaGroup { get; init; }
    public required long Flags { get; init; }
    public required string? Value { get; init; }
}
