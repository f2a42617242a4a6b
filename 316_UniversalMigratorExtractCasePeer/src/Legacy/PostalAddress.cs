/*
 * Reads rows of the CasePeer postal_addresses table into immutable PostalAddress records.
 * ListAsync hands the table's Table value and the private Parser to LegacyParser.ListAsync, and
 * Parser builds one record per row from the column descriptors in BuiltInExtractFormats. Id is set
 * through the LegacyRecord<long> base. The text columns go through TryParseString, and the two
 * timestamps use the context's Created_At and Updated_At helpers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal record PostalAddress : LegacyRecord<long>
{
    public required string Payee { get; init; }
    public required string Location_Name { get; init; }
    public required string Street1 { get; init; }
    public required string Street2 { get; init; }
    public required string City { get; init; }
    public required string Region { get; init; }
    public required string PostalCode { get; init; }
    public required string Website { get; init; }
    /// <summary>
    /// Email is read from the email column, but Website is filled from the url column, so searching
    /// the descriptors for a website column will not find where this value comes from.
    /// </summary>
    public required string Email { get; init; }

    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }

    /// <summary>
    /// Keeps everything the base display shows and adds Street1 as the data part, so an address can
    /// be told apart in the debugger by its first street line.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Street1)
            ;
    }

    /// <summary>
    /// Private, and in this code used only as the per-row mapper that ListAsync passes to
    /// LegacyParser.ListAsync.
    /// </summary>
    static PostalAddress Parser(System.Data.DataReaderParserContext Context)
    {
        return new PostalAddress
        {
            Id = Context.Id(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.id),
            Payee = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.payee),
            Location_Name = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.location_name),
            Street1 = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.street1),
            Street2 = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.street2),
            City = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.city),
            Region = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.region),
            PostalCode = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.postal_code),
            Email = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.email),
            Website = Context.TryParseString(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.url),

            Created_At = Context.Created_At(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.created_at),
            Updated_At = Context.Updated_At(BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.updated_at),
        };
    }

    public static IAsyncEnumerable<PostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The descriptor's Table value is passed unchanged as the sql argument; no filter or
        // ordering is added here.
        var sql = BuiltInExtractFormats.CasePeerDb.Tables.postal_addresses.Table;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
