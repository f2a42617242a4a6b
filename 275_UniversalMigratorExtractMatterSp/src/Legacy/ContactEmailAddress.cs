/*
 * Streams contact e-mail rows from CONT_EMAIL as ContactEmailAddress records, ordered by contact
 * and then by display order. ListAsync supplies the query and the private Parser to
 * LegacyParser.ListAsync. Parser builds each record's key from the contact id, the address and the
 * address type together.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record class ContactEmailAddress : LegacyRecord<(long ContactId, string EmailAddress, string InfoAddressTypeId)>
{
    public required long ContactId { get; init; }
    public required string EmailAddress { get; init; }
    public required string InfoAddressTypeId { get; init; }
    public required long DisplayOrder { get; init; }
    public required bool IsActive { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(EmailAddress);
    }

    private static ContactEmailAddress Parser(DataReaderParserContext Context)
    {
        // The key tuple is built from reads with false as the second argument, while EmailAddress
        // and InfoAddressTypeId below re-read the same columns with true, so key parts and fields
        // come from separate calls.
        var ConId = Context.TryParseLong("CEM_CONT");
        var Email = Context.TryParseString("CEM_EMAILADDRESS_C", false);
        var AddressType = Context.TryParseString("CEM_INFOADDRESSTYPE", false);

        return new()
        {
            Id = (ConId, Email, AddressType),
            ContactId = ConId,
            EmailAddress = Context.TryParseString("CEM_EMAILADDRESS_C", true),
            InfoAddressTypeId = Context.TryParseString("CEM_INFOADDRESSTYPE", true),
            DisplayOrder = Context.TryParseLong("CEM_DISPLAYORDER"),
            IsActive = Context.TryParseBool("CEM_ISACTIVE"),
        };
    }

    /// <summary>
    /// Lists contact e-mail addresses.
    /// </summary>
    public static IAsyncEnumerable<ContactEmailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Rows with a null contact, address or address type are excluded here, since those three
        // columns make up the record's Id.
        var Query = $@"
select 
    CEM_CONT,
    CEM_EMAILADDRESS_C,
    CEM_INFOADDRESSTYPE,
    CEM_DISPLAYORDER,
    CEM_ISACTIVE
from
    CONT_EMAIL(NOLOCK)
where
    CEM_CONT is not null and CEM_EMAILADDRESS_C is not null and CEM_INFOADDRESSTYPE is not null
order by
    CEM_CONT, CEM_DISPLAYORDER";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
