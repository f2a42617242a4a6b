using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

/// <summary>
/// Represents a row in the AP_VENDOR table in the Dravonix 4.x database.
/// </summary>
internal record ApVendor : LegacyRecord<long>
{
    /// <summary>
    /// The user-specified vendor number.
    /// </summary>
    public required string DisplayNumber { get; init; }

    /// <summary>
    /// For vendors in the United States, this will be the vendor's tax ID number.
    /// </summary>
    public required string TaxNumber { get; init; }

    /// <summary>
    /// The surrogate key pointing to the associated CONTACT record.
    /// </summary>
    public required long? ContactId { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Builds one ApVendor from the current reader row. The Oid, Code and ContactOid columns go
    /// through dedicated context helpers rather than plain parsing.
    /// </summary>
    private static ApVendor? Parser(DataReaderParserContext Context)
    {
        // ContactId is nullable, so a vendor with no linked contact still produces a record.
        return new ApVendor
        {
            Id = Context.Oid(EntityApVendor.Oid),

            DisplayNumber = Context.Code(EntityApVendor.Code),
            TaxNumber = Context.TryParseString(EntityApVendor.TaxId),

            ContactId = Context.ContactOid(EntityApVendor.ContactOid),
        };
    }

    /// <summary>
    /// Returns all AP_VENDOR records in the current database.
    /// </summary>
    public static IAsyncEnumerable<ApVendor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // @formatter:off

        string commandText = $@"
SELECT
    {EntityApVendor.Oid},
    {EntityApVendor.Code},
    {EntityApVendor.TaxId},
    {EntityApVendor.ContactOid}

FROM    {EntityApVendor.TableName}
";

        // Streams rows lazily. Enumeration, not this call, opens the connection and runs the
        // query.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);

        // @formatter:on
    }
}
