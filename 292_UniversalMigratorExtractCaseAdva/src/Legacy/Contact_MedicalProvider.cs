/*
 * Streams medical-provider contact rows from a legacy database as immutable records. ListAsync
 * hands the list-all query and the static Parser to LegacyParser.ListAsync. Parser then builds one
 * record per row by reading each column at its index constant from Records. The stream is filtered
 * by WhereIdIsValid before callers see it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal partial record Contact_MedicalProvider : LegacyRecord<long> {
    /// <summary>
    /// Read from the stored numeric type column and converted through ContactTypes.Parse, not read
    /// as text.
    /// </summary>
    public required ContactType Type { get; init; }
    public required string FullName { get; init; }
    public required string Mailing_Line1 { get; init; }
    public required string Mailing_Line2 { get; init; }
    public required string Mailing_City { get; init; }
    public required string Mailing_Region { get; init; }
    public required string Mailing_PostalCode { get; init; }
    public required string Billing_Line1 { get; init; }
    public required string Billing_Line2 { get; init; }
    public required string Billing_City { get; init; }
    public required string Billing_Region { get; init; }
    public required string Billing_PostalCode { get; init; }
    public required string Phone1 { get; init; }
    public required string Phone1_Type { get; init; }
    public required string Phone1_Ext { get; init; }
    public required string Phone2 { get; init; }
    public required string Phone2_Type { get; init; }
    public required string Phone2_Ext { get; init; }
    public required string Phone3 { get; init; }
    public required string Phone3_Type { get; init; }
    public required string Phone3_Ext { get; init; }
    public required string Email { get; init; }
    /// <summary>
    /// Filled by Context.Modified rather than a plain parse call, unlike every other column here.
    /// </summary>
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Extends the base debugger display by adding the contact type and then the full name, so the
    /// debugger shows both without expanding the record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(FullName);

    /// <summary>
    /// Each required property must be set in this initializer or the code will not compile. Adding
    /// a property therefore means adding a matching index in Records and a line here. The order of
    /// assignments does not have to follow column order, because every value is read by its index.
    /// </summary>
    private static Contact_MedicalProvider Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.TryParseLong(Records.IdIndex),
                Type = ContactTypes.Parse(Context.TryParseLong(Records.TypeIndex)),
                FullName = Context.TryParseString(Records.FullNameIndex, true),
                Mailing_Line1 = Context.TryParseString(Records.Mailing_Line1Index, true),
                Mailing_Line2 = Context.TryParseString(Records.Mailing_Line2Index, true),
                Mailing_City = Context.TryParseString(Records.Mailing_CityIndex, true),
                Mailing_Region = Context.TryParseString(Records.Mailing_RegionIndex, true),
                Mailing_PostalCode = Context.TryParseString(Records.Mailing_PostalCodeIndex, true),
                Billing_Line1 = Context.TryParseString(Records.Billing_Line1Index, true),
                Billing_Line2 = Context.TryParseString(Records.Billing_Line2Index, true),
                Billing_City = Context.TryParseString(Records.Billing_CityIndex, true),
                Billing_Region = Context.TryParseString(Records.Billing_RegionIndex, true),
                Billing_PostalCode = Context.TryParseString(Records.Billing_PostalCodeIndex, true),
                Email = Context.TryParseString(Records.EmailIndex, true),
                Phone1 = Context.TryParseString(Records.Phone1Index, true),
                Phone1_Ext = Context.TryParseString(Records.Phone1_ExtIndex, true),
                Phone1_Type = Context.TryParseString(Records.Phone1_TypeIndex, true),
                Phone2 = Context.TryParseString(Records.Phone2Index, true),
                Phone2_Ext = Context.TryParseString(Records.Phone2_ExtIndex, true),
                Phone2_Type = Context.TryParseString(Records.Phone2_TypeIndex, true),
                Phone3 = Context.TryParseString(Records.Phone3Index, true),
                Phone3_Ext = Context.TryParseString(Records.Phone3_ExtIndex, true),
                Phone3_Type = Context.TryParseString(Records.Phone3_TypeIndex, true),
                Updated_At = Context.Modified(Records.Updated_AtIndex)
            };

    /// <summary>
    /// Returns a lazy stream, so no query runs until the caller starts enumerating. The token is
    /// passed through to LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<Contact_MedicalProvider> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        const string query = Records.ListAllCommand;
        // Rows whose Id is rejected by WhereIdIsValid never reach callers, so the caller can get
        // fewer records than the query returns.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token).WhereIdIsValid();
    }
}
