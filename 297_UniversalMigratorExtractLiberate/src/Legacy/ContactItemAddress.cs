/*
 * Reads rows of mdb_contactitemaddress into ContactItemAddress records keyed by
 * contactitemaddressid. Each record points at a contact through ContactId and at a type through
 * ItemAddressTypeId. ListAsync hands its query and Parser to LegacyParser.ListAsync and returns
 * that stream with no further filtering.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record ContactItemAddress : LegacyRecord<long>
{
    required public long ContactId { get; init; }
    required public long ItemAddressTypeId { get; init; }
    required public string DisplayValue { get; init; }
    required public string RawValue { get; init; }
    required public long DisplayOrder { get; init; }

    /// <summary>
    /// Puts DisplayValue in the data part and RawValue in the postfix, so both forms of the value
    /// are visible while debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(DisplayValue)
            .Postfix.Add(RawValue);
    }

    /// <summary>
    /// Id, ContactId, ItemAddressTypeId and DisplayOrder are read as long. The two strings use !,
    /// which silences nullable warnings without checking, so a null column still lands in the
    /// required properties.
    /// </summary>
    private static ContactItemAddress Parser(DataReaderParserContext Context)
    {
        return new ContactItemAddress
        {
            // Base
            Id = Context.TryParseLong("contactitemaddressid"),
            
            // Custom
            ContactId = Context.TryParseLong("contactid"),
            ItemAddressTypeId = Context.TryParseLong("itemaddresstypeid"),
            DisplayValue = Context.TryParseString("displayvalue")!,
            RawValue = Context.TryParseString("rawvalue")!,
            DisplayOrder = Context.TryParseLong("displayorder"),
        };
    }

    public static IAsyncEnumerable<ContactItemAddress> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Unlike the contact query, this one has no eos or range filter, so every row is returned.
        // Rows are ordered by the item id, not by contact or DisplayOrder.
        const string SQL =
            """
            SELECT
                mdb_contactitemaddress.contactitemaddressid AS contactitemaddressid,
                mdb_contactitemaddress.contactid AS contactid,
                mdb_contactitemaddress.itemaddresstypeid AS itemaddresstypeid,
                mdb_contactitemaddress.displayvalue AS displayvalue,
                mdb_contactitemaddress.rawvalue AS rawvalue,
                mdb_contactitemaddress.displayorder AS displayorder
            FROM
                mdb_contactitemaddress
            ORDER BY
                mdb_contactitemaddress.contactitemaddressid
            """;

        return LegacyParser.ListAsync<ContactItemAddress>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);
    }
}
