/*
 * Reads the address_assignments table into PostalAddressToContact records, each pairing a contact
 * id with an address id. It follows the same path as the other legacy records: ListAsync passes
 * the table's Table value and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal record PostalAddressToContact : LegacyRecord<long>
{
    public required long ContactId { get; init; }
    /// <summary>
    /// Read with TryParseLong, while ContactId goes through the context's ContactId helper, so the
    /// two id columns are parsed by different routines.
    /// </summary>
    public required long AddressId { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so these rows show only what LegacyRecord&lt;long&gt;
    /// shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static PostalAddressToContact Parser(System.Data.DataReaderParserContext Context)
    {
        return new PostalAddressToContact
        {
            Id = Context.Id(BuiltInExtractFormats.CasePeerDb.Tables.address_assignments.id),

            ContactId = Context.ContactId(BuiltInExtractFormats.CasePeerDb.Tables.address_assignments.contact_id),
            AddressId = Context.TryParseLong(BuiltInExtractFormats.CasePeerDb.Tables.address_assignments.address_id),
        };
    }

    public static IAsyncEnumerable<PostalAddressToContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = BuiltInExtractFormats.CasePeerDb.Tables.address_assignments.Table;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
