/*
 * Reads every row of dbo.Contact_Address_Default_Postal and turns each into a
 * ContactAddressPostal. Each record holds links to a contact and an address, plus the street
 * lines, city, region, postal code, country and email. ListAsync gives the SELECT text and Parser
 * to LegacyParser.ListAsync. Parser looks up each column by the name the query selects, so adding
 * or renaming a column means changing both.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ContactAddressPostal : LegacyRecord<long>
{
    /// <summary>
    /// ContactId and AddressId are nullable, and Parser passes both through ZeroIsNull. Every text
    /// field is a non-nullable string holding what TryParseString returns.
    /// </summary>
    public required long? ContactId { get; init; }
    public required long? AddressId { get; init; }
    public required string Subject { get; init; }
    public required string Attention_To { get; init; }
    public required string Street_1 { get; init; }
    public required string Street_2 { get; init; }
    public required string Street_3 { get; init; }
    public required string Street_4 { get; init; }
    public required string City { get; init; }
    public required string Region { get; init; }
    public required string Postal_Code { get; init; }
    public required string Country { get; init; }
    public required string Email { get; init; }
    /// <summary>
    /// The display shows Subject with ContactId as the postfix. AddressId is not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject)
            .Postfix.AddExpression(ContactId);
    private static ContactAddressPostal Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.Id(),
                AddressId = Context.TryParseLong("Address_ID").ZeroIsNull(),
                ContactId = Context.TryParseLong("Contact_ID").ZeroIsNull(),
                Subject = Context.TryParseString("Subject"),
                Attention_To = Context.TryParseString("AttentionTo"),
                Street_1 = Context.TryParseString("Street_1"),
                Street_2 = Context.TryParseString("Street_2"),
                Street_3 = Context.TryParseString("Street_3"),
                Street_4 = Context.TryParseString("Street_4"),
                City = Context.TryParseString("City"),
                Region = Context.TryParseString("Region"),
                Postal_Code = Context.TryParseString("Postal_Code"),
                Country = Context.TryParseString("Country"),
                Email = Context.TryParseString("Email")
            };
    public static IAsyncEnumerable<ContactAddressPostal> ListAsync(string ConnectionString,
                                                                   DatabaseConnectionType ConnectionType,
                                                                   CancellationToken Token = default)
    {
        // The table read is Contact_Address_Default_Postal, not one named after the record. No
        // WHERE clause limits the rows.
        const string CommandText = """
                                SELECT [ID]
                                     , [Address_ID]
                                     , [Contact_ID]
                                     , [Subject]
                                     , [AttentionTo]
                                     , [Street_1]
                                     , [Street_2]
                                     , [Street_3]
                                     , [Street_4]
                                     , [City]
                                     , [Region]
                                     , [Postal_Code]
                                     , [Country]
                                     , [Email]
                                  FROM [dbo].[Contact_Address_Default_Postal]
                                """;
        return LegacyParser.ListAsync(ConnectionString,
                         ConnectionType,
                         Parser,
                         CommandText,
                         Token);
    }
}
