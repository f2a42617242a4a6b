/*
 * Reads contact rows from the Custom.CustomContact table of a legacy database and turns each row
 * into an immutable Contact record. ListAsync holds the SQL text and passes it, together with the
 * connection details and the private Parser method, to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser looks up each column by name through the
 * DataReaderParserContext, so every column name or alias in the query must match a constant
 * declared in Parser. The custom columns are renamed in SQL to shorter aliases and then stored
 * back under their CustomContact_ prefixed property names. In the debugger, each record shows its
 * full name and email.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

/// <summary>
/// One row of Custom.CustomContact; the string key of the base record is filled from the ID column
/// by Parser, and every property below is required, so each must be set in Parser's object
/// initializer.
/// </summary>
internal record Contact : LegacyRecord<string>
{
    /// <summary>
    /// Read from the BranchID column with TryParseLong, so the value is held as a nullable number.
    /// </summary>
    public required long? BranchId { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Title { get; init; }
    public required string FullName { get; init; }
    public required string FirstName { get; init; }
    public required string MiddleName { get; init; }
    public required string LastName { get; init; }
    public required string Address1 { get; init; }
    public required string Address2 { get; init; }
    public required string Address3 { get; init; }
    public required string City { get; init; }
    public required string County { get; init; }
    public required string Postcode { get; init; }
    /// <summary>
    /// Filled from the column spelled DX; the property casing differs from the column name, and the
    /// constant in Parser carries the column spelling.
    /// </summary>
    public required string Dx { get; init; }
    public required string CountryCode { get; init; }
    /// <summary>
    /// The five correspondence address lines, postcode and DX are kept apart from the main address
    /// fields above and are read from their own columns.
    /// </summary>
    public required string CorrespondenceAddress1 { get; init; }
    public required string CorrespondenceAddress2 { get; init; }
    public required string CorrespondenceAddress3 { get; init; }
    public required string CorrespondenceAddress4 { get; init; }
    public required string CorrespondenceAddress5 { get; init; }
    public required string CorrespondencePostcode { get; init; }
    public required string CorrespondenceDx { get; init; }
    public required string PhoneDirectDial { get; init; }
    public required string PhoneDay { get; init; }
    public required string PhoneEvening { get; init; }
    public required string PhoneMobile { get; init; }
    public required string PhoneFax { get; init; }
    public required string Email { get; init; }
    public required string URL { get; init; }
    public required string Note { get; init; }
    /// <summary>
    /// From here on, each CustomContact_ property is read through a shorter SQL alias, for example
    /// CustomContact_EnvelopeName AS EnvelopeName, and Parser looks it up by that alias.
    /// </summary>
    public required string CustomContact_EnvelopeName { get; init; }
    public required string CustomContact_ReferralSource { get; init; }
    public required string CustomContact_PrimaryPointOfContact_Name { get; init; }
    /// <summary>
    /// Parsed with TryParseDateTime and then passed through OldIsNull before it is stored.
    /// </summary>
    public required DateTime? CustomContact_LastContactDate { get; init; }
    public required string? CustomContact_Initials { get; init; }
    public required string? CustomContact_Marriage_Status { get; init; }
    public required string? CustomContact_Gender { get; init; }
    public required string? CustomContact_CustomReferenceCode { get; init; }
    /// <summary>
    /// Birth and death dates are held as DateOnly, while last contact, Created_At and Updated_At
    /// are held as DateTime.
    /// </summary>
    public required DateOnly? CustomContact_Birth_Date { get; init; }
    public required string? CustomContact_SurnameAtBirth { get; init; }
    public required string? CustomContact_RaceId { get; init; }
    /// <summary>
    /// Parsed as a number with TryParseLong, unlike RaceId and StatusId, which are kept as strings.
    /// </summary>
    public required long? CustomContact_DisabilityStatus { get; init; }
    public required string? CustomContact_AgeRange { get; init; }
    public required string? CustomContact_JobDescription { get; init; }
    public required string? CustomContact_ExternalId { get; init; }
    public required string? CustomContact_VATNumber { get; init; }
    public required string? CustomContact_StatusId { get; init; }
    public required string? CustomContact_LegalName { get; init; }
    public required DateOnly? CustomContact_DateOfDeath { get; init; }
    /// <summary>
    /// The two timestamp columns are selected without an alias, so they keep their table names in
    /// the reader.
    /// </summary>
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Builds on the base display first, then adds FullName as data and Email as a postfix, so a
    /// contact appears in the debugger with its name and email.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName)
            .Postfix.Add(Email);
    }

    /// <summary>
    /// Maps the current reader row to a Contact and is called once per row by
    /// LegacyParser.ListAsync. Each constant is declared with nameof, so its value is its own
    /// identifier; for example, EnvelopeName holds the text EnvelopeName, which matches the alias
    /// in the query. Renaming a constant therefore changes the column that gets read, and the query
    /// would need the same change.
    /// </summary>
    static Contact Parser(DataReaderParserContext Context)
    {
        // Column name used for the record key, which is read with CodeString instead of a TryParse
        // call.
        const string ID = nameof(ID);
        const string BranchID = nameof(BranchID);
        const string ReferenceCode = nameof(ReferenceCode);
        const string Title = nameof(Title);
        const string FullName = nameof(FullName);
        const string MiddleName = nameof(MiddleName);
        const string FirstName = nameof(FirstName);
        const string LastName = nameof(LastName);
        const string Address1 = nameof(Address1);
        const string Address2 = nameof(Address2);
        const string Address3 = nameof(Address3);
        const string City = nameof(City);
        const string County = nameof(County);
        const string Postcode = nameof(Postcode);
        // Upper-case DX matches the column name in the query, while the property it fills is Dx.
        const string DX = nameof(DX);
        const string CountryCode = nameof(CountryCode);
        const string CorrespondenceAddress1 = nameof(CorrespondenceAddress1);
        const string CorrespondenceAddress2 = nameof(CorrespondenceAddress2);
        const string CorrespondenceAddress3 = nameof(CorrespondenceAddress3);
        const string CorrespondenceAddress4 = nameof(CorrespondenceAddress4);
        const string CorrespondenceAddress5 = nameof(CorrespondenceAddress5);
        const string CorrespondencePostcode = nameof(CorrespondencePostcode);
        const string CorrespondenceDX = nameof(CorrespondenceDX);
        const string PhoneDirectDial = nameof(PhoneDirectDial);
        const string PhoneDay = nameof(PhoneDay);
        const string PhoneEvening = nameof(PhoneEvening);
        const string PhoneMobile = nameof(PhoneMobile);
        const string PhoneFax = nameof(PhoneFax);
        const string Email = nameof(Email);
        const string URL = nameof(URL);
        const string Note = nameof(Note);
        // These constants name the SQL aliases, not the underlying CustomContact_ column names, so
        // they only resolve while the query keeps its AS clauses.
        const string EnvelopeName = nameof(EnvelopeName);
        const string ReferralSource = nameof(ReferralSource);
        const string PrimaryPointOfContact_Name = nameof(PrimaryPointOfContact_Name);
        const string LastContactDate = nameof(LastContactDate);
        const string Initials = nameof(Initials);
        const string Marriage_Status = nameof(Marriage_Status);
        const string Gender = nameof(Gender);
        const string CustomReferenceCode = nameof(CustomReferenceCode);
        const string Birth_Date = nameof(Birth_Date);
        const string SurnameAtBirth = nameof(SurnameAtBirth);
        const string RaceId = nameof(RaceId);
        const string DisabilityStatus = nameof(DisabilityStatus);
        const string AgeRange = nameof(AgeRange);
        const string JobDescription = nameof(JobDescription);
        const string ExternalId = nameof(ExternalId);
        const string VATNumber = nameof(VATNumber);
        const string StatusId = nameof(StatusId);
        const string LegalName = nameof(LegalName);
        const string DateOfDeath = nameof(DateOfDeath);
        const string Created_At = nameof(Created_At);
        const string Updated_At = nameof(Updated_At);

        // The object initializer must set every required property or the code does not compile.
        // The order of the assignments here does not follow the declaration order, and it need
        // not, because each value is looked up by column name.
        return
            new()
            {
                Id = Context.CodeString(ID),
                BranchId = Context.TryParseLong(BranchID),
                ReferenceCode = Context.TryParseString(ReferenceCode),
                Title = Context.TryParseString(Title),
                FullName = Context.TryParseString(FullName),
                MiddleName = Context.TryParseString(MiddleName),
                FirstName = Context.TryParseString(FirstName),
                LastName = Context.TryParseString(LastName),
                Address1 = Context.TryParseString(Address1),
                Address2 = Context.TryParseString(Address2),
                Address3 = Context.TryParseString(Address3),
                City = Context.TryParseString(City),
                County = Context.TryParseString(County),
                Postcode = Context.TryParseString(Postcode),
                Dx = Context.TryParseString(DX),
                CountryCode = Context.TryParseString(CountryCode),
                CorrespondenceAddress1 = Context.TryParseString(CorrespondenceAddress1),
                CorrespondenceAddress2 = Context.TryParseString(CorrespondenceAddress2),
                CorrespondenceAddress3 = Context.TryParseString(CorrespondenceAddress3),
                CorrespondenceAddress4 = Context.TryParseString(CorrespondenceAddress4),
                CorrespondenceAddress5 = Context.TryParseString(CorrespondenceAddress5),
                CorrespondencePostcode = Context.TryParseString(CorrespondencePostcode),
                CorrespondenceDx =  Context.TryParseString(CorrespondenceDX),
                PhoneDirectDial = Context.TryParseString(PhoneDirectDial),
                PhoneDay = Context.TryParseString(PhoneDay),
                PhoneEvening = Context.TryParseString(PhoneEvening),
                PhoneMobile = Context.TryParseString(PhoneMobile),
                PhoneFax = Context.TryParseString(PhoneFax),
                Email = Context.TryParseString(Email),
                URL = Context.TryParseString(URL),
                Note = Context.TryParseString(Note),
                CustomContact_EnvelopeName = Context.TryParseString(EnvelopeName),
                CustomContact_ReferralSource = Context.TryParseString(ReferralSource),
                CustomContact_PrimaryPointOfContact_Name = Context.TryParseString(PrimaryPointOfContact_Name),
                CustomContact_LastContactDate = Context.TryParseDateTime(LastContactDate).OldIsNull(),
                CustomContact_CustomReferenceCode = Context.TryParseString(CustomReferenceCode),
                CustomContact_Marriage_Status = Context.TryParseString(Marriage_Status),
                CustomContact_Gender = Context.TryParseString(Gender),
                CustomContact_Birth_Date = Context.TryParseDateOnly(Birth_Date).OldIsNull(),
                CustomContact_Initials = Context.TryParseString(Initials),
                CustomContact_DisabilityStatus = Context.TryParseLong(DisabilityStatus),
                CustomContact_SurnameAtBirth = Context.TryParseString(SurnameAtBirth),
                CustomContact_RaceId = Context.TryParseString(RaceId),
                CustomContact_AgeRange = Context.TryParseString(AgeRange),
                CustomContact_JobDescription = Context.TryParseString(JobDescription),
                CustomContact_ExternalId = Context.TryParseString(ExternalId),
                CustomContact_VATNumber = Context.TryParseString(VATNumber),
                CustomContact_StatusId = Context.TryParseString(StatusId),
                CustomContact_LegalName = Context.TryParseString(LegalName),
                CustomContact_DateOfDeath = Context.TryParseDateOnly(DateOfDeath).OldIsNull(),
                Created_At = Context.TryParseDateTime(Created_At).OldIsNull(),
                Updated_At = Context.TryParseDateTime(Updated_At).OldIsNull()
            };
    }

    /// <summary>
    /// Returns the stream built by LegacyParser.ListAsync directly, without awaiting it here. The
    /// token defaults to none and is passed on unchanged.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Every selected name, after aliasing, must match a constant in Parser. ORDER BY FullName
        // makes the records arrive sorted by full name; SQL does not fix the order of rows that
        // share a full name.
        const string SqlQuery =
            """
            SELECT
                ID
                , BranchID
                , ReferenceCode
                , Title
                , FullName
                , FirstName
                , MiddleName
                , LastName
                , Address1
                , Address2
                , Address3
                , City
                , County
                , Postcode
                , DX
                , CountryCode
                , CorrespondenceAddress1
                , CorrespondenceAddress2
                , CorrespondenceAddress3
                , CorrespondenceAddress4
                , CorrespondenceAddress5
                , CorrespondencePostcode
                , CorrespondenceDX
                , PhoneDirectDial
                , PhoneDay
                , PhoneEvening
                , PhoneMobile
                , PhoneFax
                , Email
                , URL
                , Note
                , CustomContact_EnvelopeName AS EnvelopeName
                , CustomContact_ReferralSource AS ReferralSource
                , CustomContact_PrimaryPointOfContact_Name AS PrimaryPointOfContact_Name
                , CustomContact_LastContactDate AS LastContactDate
                , CustomContact_CustomReferenceCode AS CustomReferenceCode
                , CustomContact_Marriage_Status AS Marriage_Status
                , CustomContact_Gender AS Gender
                , CustomContact_Birth_Date AS Birth_Date
                , CustomContact_Initials AS Initials
                , CustomContact_DisabilityStatus AS DisabilityStatus
                , CustomContact_SurnameAtBirth AS SurnameAtBirth
                , CustomContact_RaceId AS RaceId
                , CustomContact_AgeRange AS AgeRange
                , CustomContact_JobDescription AS JobDescription
                , CustomContact_ExternalId AS ExternalId
                , CustomContact_VATNumber AS VATNumber
                , CustomContact_StatusId AS StatusId
                , CustomContact_LegalName AS LegalName
                , CustomContact_DateOfDeath AS DateOfDeath
                , Created_At
                , Updated_At
            FROM Custom.CustomContact
            ORDER BY
                FullName
            """;

        // Parser is passed as a method group, so LegacyParser supplies the per-row context and
        // gathers the parsed records into the returned stream.
        return
            LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                SqlQuery,
                Token);
    }
}
