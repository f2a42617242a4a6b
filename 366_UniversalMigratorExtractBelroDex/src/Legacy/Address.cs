/*
 * Reads contact address rows: ListAsync sends the address list query from BelroDexSchema, together
 * with Parser, to LegacyParser.ListAsync, which builds one Address per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// One e-mail address or phone number of a contact, typed by its address type.
/// </summary>
internal record Address : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required long AddressTypeId { get; init; }
    public required long DisplayOrder { get; init; }
    public required bool IsPrimary { get; init; }
    public required string Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);

    /// <summary>
    /// Id, ContactId and DisplayOrder come from the context helpers RecordId, PartyId and Sorter.
    /// The other fields name their column after the property with nameof, so renaming a property
    /// changes the column read.
    /// </summary>
    private static Address Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.RecordId(),
            ContactId = Context.PartyId(nameof(ContactId)),
            AddressTypeId = Context.TryParseLong(nameof(AddressTypeId)),
            DisplayOrder = Context.Sorter(),
            IsPrimary = Context.TryParseBool(nameof(IsPrimary)),
            Value = Context.TryParseString(nameof(Value), true),
        };

    public static IAsyncEnumerable<Address> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = BelroDexSchema.BELRODEX_ADDRESS_TABLE_LIST;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
