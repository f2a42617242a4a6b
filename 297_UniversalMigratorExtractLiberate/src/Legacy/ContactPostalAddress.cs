/*
 * Reads rows that link a contact to a postal address from a legacy database and turns each row
 * into an immutable record. ListAsync pairs a fixed query with the private Parser and hands both
 * to LegacyParser.ListAsync, which returns the records as an async stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record ContactPostalAddress : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    public required long PostalAddressId { get; init; }
    public required bool IsMailing { get; init; }
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so the debugger shows only what LegacyRecord shows for
    /// these links.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    private static ContactPostalAddress Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(COLUMN.ID),
        ContactId = Context.TryParseLong(COLUMN.CONTACT_ID),
        PostalAddressId = Context.TryParseLong(COLUMN.POSTAL_ADDRESS_ID),
        IsMailing = Context.TryParseBoolYN(COLUMN.ISMAILING),
        DisplayOrder = Context.TryParseLong(COLUMN.DISPLAY_ORDER)
    };

    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.CONTACTPOSTALADDRESS;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
