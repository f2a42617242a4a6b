/*
 * Reads contact rows from a legacy SQL database by joining dbo.Address to dbo.EntLaw, and maps
 * each row's columns into an immutable RelatedPartyContact record. ListAsync holds the SELECT text
 * and passes it to LegacyParser.ListAsync, along with the connection settings, the cancellation
 * token and the private Parser method. That call returns the records as an IAsyncEnumerable.
 * Parser first builds six PostalAddress values from their column groups, then sets every required
 * property of the record through DataReaderParserContext helper calls. GetDebuggerDisplayBuilder
 * adds the first and last name to the debugger display built by the base record.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// The string key comes from LegacyRecord&lt;string&gt;, and Parser sets it from the entlawproject
/// column. Every property is required and init-only, so a new property must also get an assignment
/// in Parser's object initializer or the code will not compile. A built record can't be changed in
/// place; a with-expression produces a copy.
/// </summary>
internal record RelatedPartyContact : LegacyRecord<string>
{
    // Core
    public required bool IsActive { get; init; }

    // Name
    public required string Prefix { get; init; }
    /// <summary>
    /// Name parts come from source columns with different names: Salutation from AddressSalutation,
    /// Prefix from AddressDear, FirstName from AddressCOUNT and LastName from AddressName. The
    /// column string in Parser, not the property name, decides which value lands in each property.
    /// </summary>
    public required string Salutation { get; init; }
    /// <summary>
    /// FirstName and LastName are the two values that GetDebuggerDisplayBuilder adds to the
    /// debugger display.
    /// </summary>
    public required string FirstName { get; init; }
    public required string MiddleName { get; init; }
    /// <summary>
    /// LastName is filled by Context.Name rather than TryParseString, and it is the only name part
    /// read that way.
    /// </summary>
    public required string LastName { get; init; }
    public required string Suffix { get; init; }
    public required string Title { get; init; }
    /// <summary>
    /// Employer is read from AddressOrganization. Custom_Employer further down comes from a
    /// separate column, AddressUnion, so the two can differ.
    /// </summary>
    public required string Employer { get; init; }

    // Addresses
    public required PostalAddress Address1 { get; init; }
    /// <summary>
    /// Address1 is the only address tagged AddressPacketLocation.Physical; Address2 through
    /// Address6 are all tagged Mailing. Address2's Street_4 and AddressType are always null,
    /// because Parser assigns null to them instead of reading a column.
    /// </summary>
    public required PostalAddress Address2 { get; init; }
    public required PostalAddress Address3 { get; init; }
    public required PostalAddress Address4 { get; init; }
    public required PostalAddress Address5 { get; init; }
    /// <summary>
    /// Address6 is built from the Custom_Contact_Address_* column group. Address1 uses the
    /// unnumbered Address* columns, and Address2 to Address5 use the Address2* to Address5* groups.
    /// </summary>
    public required PostalAddress Address6 { get; init; }

    // Phone / Email
    public required string Phone_Beeper_1 { get; init; }
    /// <summary>
    /// Phone suffixes follow the column group they come from. Suffix 0 reads the unnumbered
    /// Address* columns, 1 reads Address2* and 2 reads Address4*. For example, Phone_Cell_0,
    /// Phone_Cell_1 and Phone_Cell_2 read AddressCell, Address2Cell and Address4Cell. The beeper
    /// pair instead reads Address2Pager and Address4Pager.
    /// </summary>
    public required string Phone_Beeper_2 { get; init; }
    public required string Phone_Cell_0 { get; init; }
    public required string Phone_Cell_1 { get; init; }
    public required string Phone_Cell_2 { get; init; }
    public required string Phone_Fax_0 { get; init; }
    public required string Phone_Fax_1 { get; init; }
    public required string Phone_Fax_2 { get; init; }
    public required string Phone_Home_0 { get; init; }
    public required string Phone_Home_1 { get; init; }
    public required string Phone_Home_2 { get; init; }
    public required string Phone_Other_0 { get; init; }
    public required string Phone_Other_1 { get; init; }
    public required string Phone_Other_2 { get; init; }
    /// <summary>
    /// Phone_Pager_0 reads AddressPager, the unnumbered pager column. The numbered pager columns go
    /// to the Phone_Beeper properties, not here.
    /// </summary>
    public required string Phone_Pager_0 { get; init; }
    /// <summary>
    /// Each Phone_Work value reads a ...PhoneExt column. Phone_Work_0 reads AddressPhoneExt,
    /// Phone_Work_2 and Phone_Work_6 both read Address3PhoneExt, Phone_Work_3 reads
    /// Address5PhoneExt, Phone_Work_4 reads Custom_Contact_Address_PhoneExt, Phone_Work_5 reads
    /// Address2PhoneExt and Phone_Work_7 reads Address4PhoneExt.
    /// </summary>
    public required string Phone_Work_0 { get; init; }
    public required string Phone_Work_2 { get; init; }
    public required string Phone_Work_3 { get; init; }
    public required string Phone_Work_4 { get; init; }
    public required string Phone_Work_5 { get; init; }
    public required string Phone_Work_6 { get; init; }
    public required string Phone_Work_7 { get; init; }
    public required string Email { get; init; }
    public required string Email2 { get; init; }
    /// <summary>
    /// Emailbcc is read from AddressENotes, not from one of the AddressEMail columns.
    /// </summary>
    public required string Emailbcc { get; init; }
    public required string Email_Share { get; init; }

    // Other Contact Info
    public required string Notes { get; init; }
    /// <summary>
    /// SSN is read from the column AddressSS#. T-SQL accepts # after the first character of an
    /// identifier, so the SELECT lists it without brackets.
    /// </summary>
    public required string SSN { get; init; }
    public required string DLN { get; init; }
    /// <summary>
    /// Parser passes the TryParseDateOnly result through OldIsNull, as it does for all four
    /// DateOnly? properties of this record, and the nullable type lets the value arrive as null.
    /// </summary>
    public required DateOnly? DateOfBirth { get; init; }
    /// <summary>
    /// Custom_EmployedDate is read as a date from AddressEEOCServiceGroup, through the same
    /// OldIsNull step as DateOfBirth.
    /// </summary>
    public required DateOnly? Custom_EmployedDate { get; init; }

    // Custom placeholders
    public required string Custom_Mail_List { get; init; }
    /// <summary>
    /// Most custom placeholders read columns whose names don't match the property. For example,
    /// Custom_BarNumber reads AddressDoses, Custom_Gender reads AddressLien and Custom_Children
    /// reads AddressDependents. To remap one, change the column string in Parser, since the
    /// property name plays no part in the lookup.
    /// </summary>
    public required string Custom_Employer { get; init; }
    public required string Custom_BarNumber { get; init; }
    /// <summary>
    /// Custom_Spouse reads the same column, Custom_Contact_AddressSpouse, as Custom_Contact_Spouse
    /// further down, so both get that column's value.
    /// </summary>
    public required string Custom_Spouse { get; init; }
    public required string Custom_Secretary { get; init; }
    public required string Custom_Specialty { get; init; }
    public required string Custom_Gender { get; init; }
    public required string Custom_MaritalStatus { get; init; }
    public required string Custom_Children { get; init; }
    public required string Custom_CitizenOf { get; init; }
    public required string Custom_BirthCity { get; init; }
    public required string Custom_Race { get; init; }
    public required string Custom_Religion { get; init; }
    public required string Custom_Alias { get; init; }
    public required string Custom_NativeLanguage { get; init; }
    public required string Custom_OtherLanguage { get; init; }
    public required string Custom_Occupation { get; init; }
    /// <summary>
    /// From here down, each Custom_Contact_* property reads a column with its own name.
    /// Custom_Contact_Spouse is the one exception and reads Custom_Contact_AddressSpouse.
    /// </summary>
    public required string Custom_Contact_Full_Address { get; init; }
    public required string Custom_Contact_Approved_For { get; init; }
    public required string Custom_Contact_Birth_Citizenship { get; init; }
    public required string Custom_Contact_Capacity { get; init; }
    public required string Custom_Contact_Country_Code { get; init; }
    public required string Custom_Contact_Domain { get; init; }
    public required string Custom_Contact_EaMsName { get; init; }
    public required string Custom_Contact_Entity { get; init; }
    public required string Custom_Contact_Incorporated { get; init; }
    public required string Custom_Contact_MaritalPlace { get; init; }
    public required string Custom_Contact_OTL_Id { get; init; }
    public required string Custom_Contact_Party_type { get; init; }
    public required string Custom_Contact_PostalFormat { get; init; }
    public required string Custom_Contact_Pronoun { get; init; }
    public required string Custom_Contact_Rol { get; init; }
    public required string Custom_Contact_Rolodex { get; init; }
    public required string Custom_Contact_Security { get; init; }
    public required string Custom_Contact_Spouse { get; init; }
    /// <summary>
    /// Custom_Contact_Type reads Custom_Contact_Type. It is separate from Address1.AddressType,
    /// which reads AddressType, and from Address6.AddressType, which reads
    /// Custom_Contact_Address_Type.
    /// </summary>
    public required string Custom_Contact_Type { get; init; }
    public required string Custom_Contact_VendorCode { get; init; }
    /// <summary>
    /// The three Custom_Contact_Is* flags are read with TryParseBool and stored as non-nullable
    /// bool. Unlike IsActive, they are not inverted.
    /// </summary>
    public required bool Custom_Contact_IsFirm { get; init; }
    public required bool Custom_Contact_IsFluentEnglish { get; init; }
    public required bool Custom_Contact_IsPrivate { get; init; }
    /// <summary>
    /// Both Custom_Contact date fields pass through OldIsNull after TryParseDateOnly, like the
    /// other nullable dates.
    /// </summary>
    public required DateOnly? Custom_Contact_MaritalDate { get; init; }
    public required DateOnly? Custom_Contact_OTL_Date { get; init; }

    // Meta
    public required DateTime Updated_At { get; init; }
    /// <summary>
    /// Updated_At is built by Context.UpdatedAt from two columns, AddressModDate and
    /// AddressModTime. Updated_By comes from AddressModUser alone, through Context.UpdatedBy.
    /// </summary>
    public required string Updated_By { get; init; }

    /// <summary>
    /// The base class fills the builder first; this override then adds FirstName and LastName, in
    /// that order, as a two-element collection to the builder's Data entries and returns the
    /// result.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add([FirstName, LastName]);

    /// <summary>
    /// Builds one record from the columns that Context exposes, looking each up by its string name.
    /// The six addresses are built as locals before the record, because the initializer assigns
    /// them; every other value is read inline. Plain text goes through TryParseString, while flags,
    /// dates, names, notes and audit values use their own Context helpers.
    /// </summary>
    private static RelatedPartyContact Parser(DataReaderParserContext Context)
    {
        // Bill To
        PostalAddress Address1 = new()
        {
            Street_1 = Context.TryParseString("AddressStreet1"),
            Street_2 = Context.TryParseString("AddressStreet2"),
            Street_3 = Context.TryParseString("AddressStreet3"),
            Street_4 = Context.TryParseString("AddressStreet4"),
            City = Context.TryParseString("AddressCity"),
            State = Context.TryParseString("AddressState"),
            Zip = Context.TryParseString("AddressZip"),
            Country = Context.TryParseString("AddressCountry"),
            AddressLocation = AddressPacketLocation.Physical,
            AddressType = Context.TryParseString("AddressType")
        };

        // Ship To
        PostalAddress Address2 = new()
        {
            Street_1 = Context.TryParseString("Address2Street1"),
            Street_2 = Context.TryParseString("Address2Street2"),
            Street_3 = Context.TryParseString("Address2Street3"),
            Street_4 = null,
            City = Context.TryParseString("Address2City"),
            State = Context.TryParseString("Address2State"),
            Zip = Context.TryParseString("Address2Zip"),
            Country = Context.TryParseString("Address2Country"),
            AddressLocation = AddressPacketLocation.Mailing,
            AddressType = null
        };

        // Mailing
        PostalAddress Address3 = new()
        {
            Street_1 = Context.TryParseString("Address3Street1"),
            Street_2 = Context.TryParseString("Address3Street2"),
            Street_3 = Context.TryParseString("Address3Street3"),
            Street_4 = Context.TryParseString("Address3Street4"),
            City = Context.TryParseString("Address3City"),
            State = Context.TryParseString("Address3State"),
            Zip = Context.TryParseString("Address3Zip"),
            Country = Context.TryParseString("Address3Country"),
            AddressLocation = AddressPacketLocation.Mailing,
            AddressType = Context.TryParseString("Address3Type")
        };

        // Physical
        PostalAddress Address4 = new()
        {
            Street_1 = Context.TryParseString("Address4Street1"),
            Street_2 = Context.TryParseString("Address4Street2"),
            Street_3 = Context.TryParseString("Address4Street3"),
            Street_4 = Context.TryParseString("Address4Street4"),
            City = Context.TryParseString("Address4City"),
            State = Context.TryParseString("Address4State"),
            Zip = Context.TryParseString("Address4Zip"),
            Country = Context.TryParseString("Address4Country"),
            AddressLocation = AddressPacketLocation.Mailing,
            AddressType = Context.TryParseString("Address4Type")
        };

        // Remit To
        PostalAddress Address5 = new()
        {
            Street_1 = Context.TryParseString("Address5Street1"),
            Street_2 = Context.TryParseString("Address5Street2"),
            Street_3 = Context.TryParseString("Address5Street3"),
            Street_4 = Context.TryParseString("Address5Street4"),
            City = Context.TryParseString("Address5City"),
            State = Context.TryParseString("Address5State"),
            Zip = Context.TryParseString("Address5Zip"),
            Country = Context.TryParseString("Address5Country"),
            AddressLocation = AddressPacketLocation.Mailing,
            AddressType = Context.TryParseString("Address5Type")
        };

        // Custom
        PostalAddress Address6 = new()
        {
            Street_1 = Context.TryParseString("Custom_Contact_Address_Street1"),
            Street_2 = Context.TryParseString("Custom_Contact_Address_Street2"),
            Street_3 = Context.TryParseString("Custom_Contact_Address_Street3"),
            Street_4 = Context.TryParseString("Custom_Contact_Address_Street4"),
            City = Context.TryParseString("Custom_Contact_Address_City"),
            State = Context.TryParseString("Custom_Contact_Address_State"),
            Zip = Context.TryParseString("Custom_Contact_Address_Zip"),
            Country = Context.TryParseString("Custom_Contact_Address_Country"),
            AddressLocation = AddressPacketLocation.Mailing,
            AddressType = Context.TryParseString("Custom_Contact_Address_Type")
        };



        // IsActive inverts the flag read from CustAdmInactive: true there gives an inactive
        // record, and false gives an active one. Id is the value Context.EventId returns for the
        // entlawproject column.
        RelatedPartyContact Item = new()
        {
            // Core
            Id = Context.EventId("entlawproject"),
            IsActive = !Context.TryParseBool("CustAdmInactive"),

            // Name
            Salutation = Context.TryParseString("AddressSalutation"),
            Title = Context.TryParseString("AddressTitle"),
            Prefix = Context.TryParseString("AddressDear"),
            FirstName = Context.TryParseString("AddressCOUNT"),
            MiddleName = Context.TryParseString("AddressMiddleName"),
            LastName = Context.Name("AddressName"),
            Suffix = Context.TryParseString("AddressSuffix"),

            // Addresses
            Address1 = Address1,
            Address2 = Address2,
            Address3 = Address3,
            Address4 = Address4,
            Address5 = Address5,
            Address6 = Address6,

            // Phone / Email
            Phone_Beeper_1 = Context.TryParseString("Address2Pager"),
            Phone_Beeper_2 = Context.TryParseString("Address4Pager"),
            Phone_Cell_0 = Context.TryParseString("AddressCell"),
            Phone_Cell_1 = Context.TryParseString("Address2Cell"),
            Phone_Cell_2 = Context.TryParseString("Address4Cell"),
            Phone_Fax_0 = Context.TryParseString("AddressFax"),
            Phone_Fax_1 = Context.TryParseString("Address2Fax"),
            Phone_Fax_2 = Context.TryParseString("Address4Fax"),
            Phone_Home_0 = Context.TryParseString("AddressPhone"),
            Phone_Home_1 = Context.TryParseString("Address2Phone"),
            Phone_Home_2 = Context.TryParseString("Address4Phone"),
            Phone_Other_0 = Context.TryParseString("AddressOther"),
            Phone_Other_1 = Context.TryParseString("Address2Other"),
            Phone_Other_2 = Context.TryParseString("Address4Other"),
            Phone_Pager_0 = Context.TryParseString("AddressPager"),
            Phone_Work_0 = Context.TryParseString("AddressPhoneExt"),
            Phone_Work_2 = Context.TryParseString("Address3PhoneExt"),
            Phone_Work_3 = Context.TryParseString("Address5PhoneExt"),
            Phone_Work_4 = Context.TryParseString("Custom_Contact_Address_PhoneExt"),
            Phone_Work_5 = Context.TryParseString("Address2PhoneExt"),
            Phone_Work_6 = Context.TryParseString("Address3PhoneExt"),
            Phone_Work_7 = Context.TryParseString("Address4PhoneExt"),
            Email = Context.TryParseString("AddressEMail"),
            Email2 = Context.TryParseString("AddressEMail2"),
            Emailbcc = Context.TryParseString("AddressENotes"),
            Email_Share = Context.TryParseString("Email_Share"),
            Employer = Context.TryParseString("AddressOrganization"),

            // Other Contact Info
            Notes = Context.Notes("AddressNotes"),
            DateOfBirth = Context.TryParseDateOnly("AddressBirthDate")!.OldIsNull(),
            DLN = Context.TryParseString("AddressDriverLicense"),
            SSN = Context.TryParseString("AddressSS#"),

            // Custom placeholders
            Custom_Mail_List = Context.TryParseString("AddressCode1"),
            Custom_Employer = Context.TryParseString("AddressUnion"),
            Custom_BarNumber = Context.TryParseString("AddressDoses"),
            Custom_Spouse = Context.TryParseString("Custom_Contact_AddressSpouse"),
            Custom_Secretary = Context.TryParseString("AddressERTCondensed"),
            Custom_Specialty = Context.TryParseString("AddressGLSupplementNotes"),
            Custom_Gender = Context.TryParseString("AddressLien"),
            Custom_MaritalStatus = Context.TryParseString("AddressMarStatus"),
            Custom_Children = Context.TryParseString("AddressDependents"),
            Custom_CitizenOf = Context.TryParseString("AddressEECOCDisabled"),
            Custom_BirthCity = Context.TryParseString("AddressBirthPlace"),
            Custom_Race = Context.TryParseString("AddressEEOCOther"),
            Custom_Religion = Context.TryParseString("AddressEEOCJNIAffirmAction"),
            Custom_Alias = Context.TryParseString("Address_Contact_Alias"),
            Custom_NativeLanguage = Context.TryParseString("AddressAlertMessage"),
            Custom_OtherLanguage = Context.TryParseString("addr_other_lang"),
            Custom_Occupation = Context.TryParseString("AddressEEOCJobCat"),
            Custom_EmployedDate = Context.TryParseDateOnly("AddressEEOCServiceGroup")!.OldIsNull(),
            Custom_Contact_IsFirm = Context.TryParseBool("Custom_Contact_IsFirm"),
            Custom_Contact_IsFluentEnglish = Context.TryParseBool("Custom_Contact_IsFluentEnglish"),
            Custom_Contact_IsPrivate = Context.TryParseBool("Custom_Contact_IsPrivate"),
            Custom_Contact_MaritalDate = Context.TryParseDateOnly("Custom_Contact_MaritalDate")!.OldIsNull(),
            Custom_Contact_OTL_Date = Context.TryParseDateOnly("Custom_Contact_OTL_Date")!.OldIsNull(),
            Custom_Contact_Full_Address = Context.TryParseString("Custom_Contact_Full_Address"),
            Custom_Contact_Approved_For = Context.TryParseString("Custom_Contact_Approved_For"),
            Custom_Contact_Birth_Citizenship = Context.TryParseString("Custom_Contact_Birth_Citizenship"),
            Custom_Contact_Capacity = Context.TryParseString("Custom_Contact_Capacity"),
            Custom_Contact_Country_Code = Context.TryParseString("Custom_Contact_Country_Code"),
            Custom_Contact_Domain = Context.TryParseString("Custom_Contact_Domain"),
            Custom_Contact_EaMsName = Context.TryParseString("Custom_Contact_EaMsName"),
            Custom_Contact_Entity = Context.TryParseString("Custom_Contact_Entity"),
            Custom_Contact_Incorporated = Context.TryParseString("Custom_Contact_Incorporated"),
            Custom_Contact_MaritalPlace = Context.TryParseString("Custom_Contact_MaritalPlace"),
            Custom_Contact_OTL_Id = Context.TryParseString("Custom_Contact_OTL_Id"),
            Custom_Contact_Party_type = Context.TryParseString("Custom_Contact_Party_type"),
            Custom_Contact_PostalFormat = Context.TryParseString("Custom_Contact_PostalFormat"),
            Custom_Contact_Pronoun = Context.TryParseString("Custom_Contact_Pronoun"),
            Custom_Contact_Rol = Context.TryParseString("Custom_Contact_Rol"),
            Custom_Contact_Rolodex = Context.TryParseString("Custom_Contact_Rolodex"),
            Custom_Contact_Security = Context.TryParseString("Custom_Contact_Security"),
            Custom_Contact_Spouse = Context.TryParseString("Custom_Contact_AddressSpouse"),
            Custom_Contact_Type = Context.TryParseString("Custom_Contact_Type"),
            Custom_Contact_VendorCode = Context.TryParseString("Custom_Contact_VendorCode"),

            // Meta
            Updated_At = Context.UpdatedAt("AddressModDate", "AddressModTime"),
            Updated_By = Context.UpdatedBy("AddressModUser"),
        };

        // The record leaves Parser with every required property set, and its init-only properties
        // cannot be reassigned afterwards.
        return Item;
    }

    /// <summary>
    /// Returns the stream that LegacyParser.ListAsync produces, without awaiting it, so this method
    /// is not async itself. ConnectionString and ConnectionType are passed on unchanged. Token
    /// defaults to CancellationToken.None, so a caller that omits it has no way to cancel through
    /// this argument.
    /// </summary>
    public static IAsyncEnumerable<RelatedPartyContact> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // The inner JOIN keeps only Address rows with an EntLaw row whose EntLawAddrLink equals
        // Addr_LNK. An address linked from two EntLaw rows comes back twice, once per
        // entlawproject. In T-SQL, & binds tighter than <>, so the WHERE clause tests the lowest
        // bit of deleteflag: a flag of 3 gives 3&1 = 1 and is dropped, while 2 gives 0 and is
        // kept. Rows are sorted by AddressLINK descending, a column that can be sorted on without
        // being selected.
        string LegacySql = @"
            SELECT
                entlaw.entlawproject, 
                AddressActive,
                AddressSalutation,
                AddressTitle,
                AddressDear,
                AddressCOUNT,
                AddressMiddleName,
                AddressName,
                AddressSuffix,
                AddressStreet1,
                AddressStreet2,
                AddressStreet3,
                AddressStreet4,
                AddressCity,
                AddressState,
                AddressZip,
                AddressFips,
                AddressCountry,
                AddressType,
                Address2Street1,
                Address2Street2,
                Address2Street3,
                Address2City,
                Address2State,
                Address2Zip,
                Address2Country,
                Address3Street1,
                Address3Street2,
                Address3Street3,
                Address3City,
                Address3State,
                Address3Zip,
                Address3Country,
                Address3Type,
                Address4Street1,
                Address4Street2,
                Address4Street3,
                Address4Street4,
                Address4City,
                Address4State,
                Address4Zip,
                Address4Country,
                Address4Type,
                Address5Street1,
                Address5Street2,
                Address5Street3,
                Address5Street4,
                Address5City,
                Address5State,
                Address5Zip,
                Address5Country,
                Address5Type,
                Address5PhoneExt,
                Address2Pager,
                Address4Pager,
                AddressCell,
                Address2Cell,
                Address4Cell,
                AddressFax,
                Address2Fax,
                Address4Fax,
                AddressPhone,
                Address2Phone,
                Address4Phone,
                AddressOther,
                Address2Other,
                Address4Other,
                AddressPager,
                AddressPhoneExt,
                Address2PhoneExt,
                Address3PhoneExt,
                Address4PhoneExt,
                AddressEMail,
                AddressEMail2,
                AddressENotes,
                Email_Share,
                AddressOrganization,
                AddressNotes,
                AddressCode1,
                AddressUnion,
                AddressDoses,
                Custom_Contact_AddressSpouse,
                AddressCode3,
                AddressERTCondensed,
                AddressGLSupplementNotes,
                AddressLien,
                AddressMarStatus,
                AddressDependents,
                AddressBirthDate,
                AddressEECOCDisabled,
                AddressBirthPlace,
                AddressEEOCOther,
                AddressEEOCJNIAffirmAction,
                AddressDriverLicense,
                AddressPlateNumber,
                AddressPlacement,
                Address_Contact_Alias,
                AddressAlertMessage,
                addr_other_lang,
                AddressEEOCJobCat,
                AddressEEOCServiceGroup,
                Custom_Contact_Address_Street1,
                Custom_Contact_Address_Street2,
                Custom_Contact_Address_Street3,
                Custom_Contact_Address_Street4,
                Custom_Contact_Address_City,
                Custom_Contact_Address_State,
                Custom_Contact_Address_Zip,
                Custom_Contact_Address_Country,
                Custom_Contact_Address_Type,
                Custom_Contact_Address_PhoneExt,
                Custom_Contact_Full_Address,
                Custom_Contact_Approved_For,
                Custom_Contact_Birth_Citizenship,
                Custom_Contact_Capacity,
                Custom_Contact_Country_Code,
                Custom_Contact_Domain,
                Custom_Contact_EaMsName,
                Custom_Contact_Entity,
                Custom_Contact_Incorporated,
                Custom_Contact_IsFirm,
                Custom_Contact_IsFluentEnglish,
                Custom_Contact_IsPrivate,
                Custom_Contact_MaritalDate,
                Custom_Contact_MaritalPlace,
                Custom_Contact_OTL_Date,
                Custom_Contact_OTL_Id,
                Custom_Contact_Party_type,
                Custom_Contact_PostalFormat,
                Custom_Contact_Pronoun,
                Custom_Contact_Rol,
                Custom_Contact_Rolodex,
                Custom_Contact_Security,
                Custom_Contact_Spouse,
                Custom_Contact_Type,
                Custom_Contact_VendorCode,
                AddressModDate,
                AddressModTime,
                AddressModUser
            FROM
                dbo.Address
                JOIN dbo.EntLaw ON EntLaw.EntLawAddrLink = Address.Addr_LNK
            WHERE
                (
                    EntLaw.deleteflag&1<>1
                )
            ORDER BY
                AddressLINK DESC
            ;
        ";

        // The SQL text and Parser are paired only by column name, so a column renamed in the query
        // must also be renamed in Parser's string. Parser is passed as a method group whose
        // DataReaderParserContext argument is where it reads those columns.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, LegacySql, Token);
    }
}
