/*
 * Reads contact rows from a legacy database and turns each one into an immutable Contact record
 * with a user id, name, phone numbers, email, one billing address, an active flag, a group and a
 * LedesClientId. ListAsync passes the connection string, the connection type, the SQLList query
 * and the static Parser delegate to LegacyParser.ListAsync, which returns the results as an async
 * sequence. Parser is given a DataReaderParserContext for each row and fills every required
 * property from its named column.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy;

public partial record Contact : LegacyRecord<long>
{
    public required long UserId { get; init; }

    public required string FullName { get; init; }

    public required string PointOfContact { get; init; }

    public required string Phone_Work { get; init; }

    public required string Phone_Fax { get; init; }

    public required string Phone_Cell { get; init; }

    public required string Email { get; init; }

    public required string BillingAddress1_To1 { get; init; }

    public required string BillingAddress1_To2 { get; init; }

    public required string BillingAddress1_Street1 { get; init; }

    public required string BillingAddress1_Street2 { get; init; }

    public required string BillingAddress1_City { get; init; }

    public required string BillingAddress1_Region { get; init; }

    public required string BillingAddress1_PostalCode { get; init; }

    public required string BillingAddress1_Country { get; init; }

    public required string BillingAddress1_Other { get; init; }

    public required bool IsActive { get; init; }

    public required string Group { get; init; }

    public required string LedesClientId { get; init; }

    /// <summary>
    /// Starts from the base record's display and adds FullName, so a contact shows its name when
    /// inspected in a debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);
    }

    /// <summary>
    /// Called with one DataReaderParserContext per row. Every property is required, so this
    /// initializer must assign all of them or the record will not compile. Id and UserId come from
    /// the two integer id columns. The ! after each string parse only silences nullable warnings
    /// and adds no run-time check.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(ColumnIDINTContactsID),
        UserId = Context.TryParseLong(ColumnIDINTUserID),
        FullName = Context.TryParseString(Column_FullName, true)!,
        PointOfContact = Context.TryParseString(Column_PointOfContact, true)!,
        Phone_Work = Context.TryParseString(Column_Phone_Work, true)!,
        Phone_Fax = Context.TryParseString(Column_Phone_Fax, true)!,
        Phone_Cell = Context.TryParseString(Column_Phone_Cell, true)!,
        Email = Context.TryParseString(Column_Email, true)!,
        BillingAddress1_To1 = Context.TryParseString(Column_BillingAddress1_To1, true)!,
        BillingAddress1_To2 = Context.TryParseString(Column_BillingAddress1_To2, true)!,
        BillingAddress1_Street1 = Context.TryParseString(Column_BillingAddress1_Street1, true)!,
        BillingAddress1_Street2 = Context.TryParseString(Column_BillingAddress1_Street2, true)!,
        BillingAddress1_City = Context.TryParseString(Column_BillingAddress1_City, true)!,
        BillingAddress1_Region = Context.TryParseString(Column_BillingAddress1_Region, true)!,
        BillingAddress1_PostalCode = Context.TryParseString(Column_BillingAddress1_PostalCode, true)!,
        BillingAddress1_Country = Context.TryParseString(Column_BillingAddress1_Country, true)!,
        BillingAddress1_Other = Context.TryParseString(Column_BillingAddress1_Other, true)!,
        IsActive = Context.TryParseBool(ColumnIsActive),
        Group = Context.TryParseString(ColumnGroup, true)!,
        LedesClientId = Context.TryParseString(Column_LedesClientId, true)!,
    };

    /// <summary>
    /// Does no work itself: the query, Parser and Token are forwarded to LegacyParser.ListAsync,
    /// and its sequence is returned unchanged.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = SQLList;

        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
