/*
 * Reads postal address rows from the legacy ContactPostal table and maps each to a record keyed by
 * ContactPostalId and tied to its contact through ContactId. ListAsync passes a fixed query and
 * the Parser mapping to LegacyParser.ListAsync, which yields the records as an async sequence in
 * ascending id order. Parser renames the source columns into the address shape used here: Name
 * becomes Label, Street the address lines, State the region and ZipCode the postal code.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>Represents a <strong>Postal address</strong>, related to a <see cref="ContactAddress"/> via the <c>ContactAddress_ContactPostalAddress</c> relationship.</summary>
/// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm"><c>ContactPostal (Table)</c></see>.</remarks>
/// <seealso cref="ContactAddress"/>
internal record ContactAddress_ContactPostalAddress : LegacyRecord<Int64>, IEquatable<ContactAddress_ContactPostalAddress>
{
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_ContactID"><c>ContactPostal.ContactID</c></see>.</remarks>
    public required Int64 ContactId { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_Name"><c>ContactPostal.Name</c></see>.</remarks>
    public required string? Label { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_Street"><c>ContactPostal.Street</c></see>.</remarks>
    public required string? Address_Lines { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_City"><c>ContactPostal.City</c></see>.</remarks>
    public required string? Address_City { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_State"><c>ContactPostal.State</c></see>.</remarks>
    public required string? Address_Region { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/ContactPostal.htm#Columns/ContactPostal_ZipCode"><c>ContactPostal.ZipCode</c></see>.</remarks>
    public required string? Address_PostalCode { get; init; }

    /// <summary>
    /// The debugger display shows the street lines as the data part and the label as the type part,
    /// after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Address_Lines).Type.Add(Label);
    }

    /// <summary>
    /// Builds one record from the current row. Every text column is read through the same
    /// TryParseString call with the same flag, so all the address parts are treated alike.
    /// </summary>
    static ContactAddress_ContactPostalAddress Parser(DataReaderParserContext Context)
    {
        // The ContactPostalId column fills the Id inherited from LegacyRecord<Int64>, while
        // ContactId links the address back to its contact.
        return new ContactAddress_ContactPostalAddress
        {
            Id = Context.TryParseLong("ContactPostalId"),
            ContactId = Context.TryParseLong("ContactId"),
            Label = Context.TryParseString("Name", true),
            Address_Lines = Context.TryParseString("Street", true),
            Address_City = Context.TryParseString("City", true),
            Address_Region = Context.TryParseString("State", true),
            Address_PostalCode = Context.TryParseString("ZipCode", true),
        };
    }

    /// <summary>
    /// Streams every ContactPostal row without filtering, so a row with blank street, city or other
    /// fields still produces a record.
    /// </summary>
    public static IAsyncEnumerable<ContactAddress_ContactPostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Ordering by the ContactPostalId key makes the sequence ascending by the same value that
        // becomes each record's Id.
        const string sql = "SELECT ContactPostalId, ContactId, Name, Street, City, State, ZipCode FROM dbo.ContactPostal ORDER BY ContactPostalId ASC";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
