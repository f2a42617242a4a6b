/*
 * Loads contact-to-postal-address links from CONTACTPOSTAL as ContactPostalAddress records by
 * passing a fixed query and the private Parser to LegacyParser.ListAsync. Id combines the contact,
 * the postal address and the address info type.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record ContactPostalAddress : LegacyRecord<(long, long, string)>
{
    public required long ContactId { get; init; }
    public required long PostalAddressId { get; init; }
    public required string InfoAddressTypeId { get; init; }
    public required long DisplayOrder { get; init; }
    public required bool IsActive { get; init; }

    /// <summary>
    /// Adds nothing to the base display data, unlike the phone record, which appends its number.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Only InfoAddressTypeId is read twice: once with false for the Id tuple and once with the
    /// default overload for the property. The two long keys are read once and reused.
    /// </summary>
    private static ContactPostalAddress Parser(DataReaderParserContext Context)
    {
        var ContactId = Context.TryParseLong("ContactId");
        var PostalAddressId = Context.TryParseLong("PostalAddressId");
        var InfoAddressTypeId = Context.TryParseString("InfoAddressTypeId", false);

        return new ContactPostalAddress()
        {
            Id = (ContactId, PostalAddressId, InfoAddressTypeId),
            ContactId = ContactId,
            PostalAddressId = PostalAddressId,
            InfoAddressTypeId = Context.TryParseString("InfoAddressTypeId")!,
            DisplayOrder = Context.TryParseLong("DisplayOrder"),
            IsActive = Context.TryParseBool("IsActive")
        };
    }

    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // InfoAddressType is aliased to InfoAddressTypeId and Active to IsActive, so the column
        // names match what Parser reads.
        string Command = "SELECT ContactId, PostalAddressId, InfoAddressType AS InfoAddressTypeId, DisplayOrder, Active as IsActive FROM CONTACTPOSTAL";

        return LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
