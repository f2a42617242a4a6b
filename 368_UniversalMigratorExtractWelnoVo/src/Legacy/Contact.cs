/*
 * Defines a contact record read from a legacy database and a way to stream such records. ListAsync
 * gives the connection details, a query string and the static Parser to LegacyParser.ListAsync and
 * returns that call's async sequence of contacts. Parser maps named columns of a
 * DataReaderParserContext onto the record's init-only properties. The debugger display shows the
 * name parts after whatever the base record adds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Every property here is required, so any object initializer that creates a Contact, including the
/// one in Parser, must set all of them. A new property that is not also set in Parser stops the
/// build.
/// </summary>
internal record Contact : LegacyRecord<string>
{
    /// <summary>
    /// Bankruptcy_Id, Client_Id and Contact_Id are filled from the columns Id_Bankruptcy,
    /// AddressBook_Id and Id_Contact. The base Id is read from a separate column named Contact_Id.
    /// </summary>
    public required string Bankruptcy_Id { get; init; }

    public required string Client_Id { get; init; }

    public required string Contact_Id { get; init; }

    public required bool IsCompany { get; init; }

    public required string Prefix { get; init; }

    public required string FullName { get; init; }

    public required string FirstName { get; init; }

    public required string MiddleName { get; init; }

    public required string LastName { get; init; }

    public required string Suffix { get; init; }

    public required string Category_ReferenceCode { get; init; }

    public required string Category_DebtorKind_Id { get; init; }

    public required string Street1 { get; init; }

    public required string Street2 { get; init; }

    public required string City { get; init; }

    public required string State { get; init; }

    /// <summary>
    /// PostalCode is read from the Zip column, and Email from EmailAddress. Phone1Ext and Phone2Ext
    /// feed the two extension properties.
    /// </summary>
    public required string PostalCode { get; init; }

    public required string County { get; init; }

    public required string Phone1 { get; init; }

    public required string Phone2 { get; init; }

    public required string Phone3 { get; init; }

    public required string Fax { get; init; }

    public required string Phone1Extension { get; init; }

    public required string Phone2Extension { get; init; }

    public required string Email { get; init; }

    public required string Custom_Contact_Salutation { get; init; }

    public required string Custom_Contact_Nickname { get; init; }

    /// <summary>
    /// Filled by TryParseBool from the AllowMarketingSolicitations column.
    /// </summary>
    public required bool Custom_Contact_OptOut { get; init; }

    /// <summary>
    /// All three nullable dates are read with TryParseDateOnly and then passed through OldIsNull
    /// before they are stored.
    /// </summary>
    public required DateOnly? Custom_Contact_DateOfBirth { get; init; }

    public required DateOnly? Custom_Contact_DateOfDeath { get; init; }

    public required DateOnly? Custom_Contact_DateOfN { get; init; }

    public required string Custom_Contact_Ssn { get; init; }

    public required string Custom_Contact_DriversLicenseNumber { get; init; }

    public required string Custom_Contact_LicenseNumber1 { get; init; }

    public required string Custom_Contact_LicenseNumber2 { get; init; }

    public required string Custom_Contact_Language { get; init; }

    public required string Custom_Contact_Language_Id { get; init; }

    /// <summary>
    /// Calls the base builder first and then appends first, middle and last name as one data entry,
    /// so the name follows the base output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([FirstName, MiddleName, LastName]);

    /// <summary>
    /// Each property is read from a named column, and many column names differ from the property
    /// names. The assignments do not follow the declaration order, so find a property by name, not
    /// by position, when editing.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context) => new() { Id = Context.TryParseString("Contact_Id", true), IsCompany = Context.TryParseBool("IsCompany"), Prefix = Context.TryParseString("Prefix", true), FullName = Context.TryParseString("FullName", true), FirstName = Context.TryParseString("FirstName", true), MiddleName = Context.TryParseString("MiddleName", true), LastName = Context.TryParseString("LastName", true), Suffix = Context.TryParseString("Suffix", true), Category_ReferenceCode = Context.TryParseString("ReferenceCode_System_ClueCategory", true), Category_DebtorKind_Id = Context.TryParseString("Id_System_DebtorKind", true), Street1 = Context.TryParseString("Street1", true), Street2 = Context.TryParseString("Street2", true), City = Context.TryParseString("City", true), State = Context.TryParseString("State", true), PostalCode = Context.TryParseString("Zip", true), County = Context.TryParseString("County", true), Phone1 = Context.TryParseString("Phone1", true), Phone1Extension = Context.TryParseString("Phone1Ext", true), Phone2 = Context.TryParseString("Phone2", true), Phone3 = Context.TryParseString("Phone3", true), Phone2Extension = Context.TryParseString("Phone2Ext", true), Fax = Context.TryParseString("Fax", true), Email = Context.TryParseString("EmailAddress", true), Bankruptcy_Id = Context.TryParseString("Id_Bankruptcy", true), Client_Id = Context.TryParseString("AddressBook_Id", true), Contact_Id = Context.TryParseString("Id_Contact", true), Custom_Contact_Salutation = Context.TryParseString("Salutation", true), Custom_Contact_Nickname = Context.TryParseString("NickName", true), Custom_Contact_OptOut = Context.TryParseBool("AllowMarketingSolicitations"), Custom_Contact_DateOfBirth = Context.TryParseDateOnly("DOB").OldIsNull(), Custom_Contact_DateOfDeath = Context.TryParseDateOnly("DateofDeath").OldIsNull(), Custom_Contact_DateOfN = Context.TryParseDateOnly("DateNi").OldIsNull(), Custom_Contact_Ssn = Context.TryParseString("SSN", true), Custom_Contact_DriversLicenseNumber = Context.TryParseString("DriversLicenseNumber", true), Custom_Contact_LicenseNumber1 = Context.TryParseString("LicenseNumber1", true), Custom_Contact_LicenseNumber2 = Context.TryParseString("LicenseNumber2", true), Custom_Contact_Language = Context.TryParseString("Language", true), Custom_Contact_Language_Id = Context.TryParseString("Language_Id", true) } ;

    /// <summary>
    /// With the default token, the enumeration cannot be cancelled, because a default
    /// CancellationToken is never signalled.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = "";
        // Parser is passed as a method group, so LegacyParser receives a function that builds a
        // Contact from a DataReaderParserContext.
        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
