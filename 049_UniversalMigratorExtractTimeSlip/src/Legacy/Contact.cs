/*
 * Reads legacy contact rows into immutable Contact records by handing the private Parser to
 * LegacyParser.TryListAsync, which calls it with a DataReaderParserContext for each row. Parser
 * reads the id, category, name, address, e-mail and notes columns. It also gathers eight pairs of
 * custom column values into FieldValues.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Contact : LegacyRecord<long>
{
    public required long? ContactCategoryId { get; init; }
    public required string FullName { get; init; }
    public required string Nickname { get; init; }

    public required string Address1_Line1 { get; init; }
    public required string Address1_Line2 { get; init; }
    public required string Address1_Line3 { get; init; }
    public required string Address1_Line4 { get; init; }
    public required string Address1_City { get; init; }
    public required string Address1_Region { get; init; }
    public required string Address1_PostalCode { get; init; }

    public required string EMail { get; init; }
    public required string Notes { get; init; }
    /// <summary>
    /// Parser always fills exactly eight entries, keyed 1 to 8, one for each custom slot; either
    /// value in a pair may be null.
    /// </summary>
    public required ImmutableDictionary<long, (string? Value1, string? Value2)> FieldValues { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.FullName);

    static Contact Parser(DataReaderParserContext Context)
    {
        Dictionary<long, (string? Value1, string? Value2)> fields = [];

        // Slot i reads the columns Cust{i} and Cust{i}2, so slot 1 reads Cust1 and Cust12, and
        // slot 8 reads Cust8 and Cust82. Every slot gets an entry even when both of its values are
        // null.
        for (int i = 1; i <= 8; i++)
        {
            string? value1 = Context.TryParseString($"Cust{i}", true);
            string? value2 = Context.TryParseString($"Cust{i}2", true);
            fields[i] = (value1, value2);
        }

        return new()
        {
            Id = TSConvert.TryParseRecordId(Context, "cmNumber"),

            ContactCategoryId = Context.TryParseLong("categoryNumber").ZeroIsNull(),

            Nickname = Context.TryParseString("nickname", true),
            FullName = Context.TryParseString("displayNameLFM", true),

            Address1_Line1 = Context.TryParseString("addressLine1_1", true),
            Address1_Line2 = Context.TryParseString("addressLine1_2", true),
            Address1_Line3 = Context.TryParseString("addressLine1_3", true),
            Address1_Line4 = Context.TryParseString("addressLine1_4", true),
            Address1_City = Context.TryParseString("addressLine1_City", true),
            Address1_Region = Context.TryParseString("addressLine1_StateProvinceCounty", true),
            Address1_PostalCode = Context.TryParseString("addressLine1_PostalCode", true),

            EMail = Context.TryParseString("emailAddress", true),
            Notes = TSConvert.TsDescription(Context, "descWPdata"),

            FieldValues = fields.ToImmutableDictionary(),
        };
    }

    /// <summary>
    /// Returns the sequence from LegacyParser.TryListAsync and passes the "Contacts" label to it as
    /// the trace type.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string traceType = "Contacts";
        return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, traceType, Token);
    }
}
