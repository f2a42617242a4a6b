/*
 * Builds immutable vendor contact records from the SQL.VENDOR_22_Latest query and streams them
 * asynchronously. ListAsync passes the connection details, that query and the private Parser to
 * LegacyParser. Parser builds one record from a DataReaderParserContext by reading named columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record VendorContact :
    LegacyRecord<string>
{
    /// <summary>
    /// True when the active column's text contains SQL.VENDOR_ISACTIVE_FLAG_YES, not only when it
    /// equals it.
    /// </summary>
    public required bool IsActive { get; init; }

    public required String? Status_1099 { get; init; }

    public required String? Name { get; init; }

    public required String? TaxNumber { get; init; }

    public required String? Phone_Main { get; init; }

    public required String? Phone_Fax { get; init; }

    public required String? Address_City { get; init; }

    /// <summary>
    /// Filled from the vendor's state column.
    /// </summary>
    public required String? Address_Region { get; init; }

    public required String? Address_PostalCode { get; init; }

    public required String? Address_Country { get; init; }

    /// <summary>
    /// Holds address 1 and address 2 in that order, keeping only those that pass WhereIsNotBlank.
    /// For example, a blank address 2 leaves one entry, so this array can hold zero, one or two
    /// lines.
    /// </summary>
    public required ImmutableArray<string> Address { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required String? Updated_By { get; init; }

    /// <summary>
    /// Adds the vendor name after whatever the base record puts in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
    ;

    /// <summary>
    /// The timestamp reading takes both the transaction timestamp and the change column, and
    /// OldIsNull is applied with a null DateTime? as its argument.
    /// </summary>
    private static VendorContact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(SQL.VENDOR_ID),
        IsActive = Context.TryParseText(SQL.VENDOR_ISACTIVE).Contains(SQL.VENDOR_ISACTIVE_FLAG_YES),

        Status_1099 = Context.TryParseString(SQL.VENDOR_STATUS_1099),

        Name = Context.TryParseString(SQL.VENDOR_NAME),
        TaxNumber = Context.TryParseString(SQL.VENDOR_TAXNUMBER),

        Address = new[]
        {
            Context.TryParseString(SQL.VENDOR_ADDRESS_ADDRESS1),
            Context.TryParseString(SQL.VENDOR_ADDRESS_ADDRESS2)
        }
        .WhereIsNotBlank()
        .ToImmutableArray(),
        Address_City = Context.TryParseString(SQL.VENDOR_ADDRESS_CITY),
        Address_Region = Context.TryParseString(SQL.VENDOR_ADDRESS_STATE),
        Address_Country = Context.TryParseString(SQL.VENDOR_ADDRESS_COUNTRY),
        Address_PostalCode = Context.TryParseString(SQL.VENDOR_ADDRESS_POSTALCODE),

        Phone_Fax = Context.TryParseString(SQL.VENDOR_PHONE_FAX),
        Phone_Main = Context.TryParseString(SQL.VENDOR_PHONE_MAIN),

        Updated_At = Context.TryParseDateTime(SQL.VENDOR_METADATA_TRANSACTTIMESTAMP, SQL.VENDOR_METADATA_TRANSACTCHANGE).OldIsNull(default(DateTime?)),
        Updated_By = Context.TryParseString(SQL.VENDOR_METADATA_TRANSACTUSER),
    };

    /// <summary>
    /// The caller supplies the connection string and the database type. The token is optional.
    /// </summary>
    public static IAsyncEnumerable<VendorContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
            SQL.VENDOR_22_Latest, Token);
}
