/*
 * Reads legacy contact rows from a database and turns each into an immutable Contact record.
 * ListAsync builds a WHERE clause that keeps only rows whose type column is 'E' or 'P'. It passes
 * that clause, the connection details and Parser to LegacyParser.ListAsync. Parser reads every
 * column through the DataReaderParserContext and passes ids through ZeroIsNull and dates through
 * OldIsNull. It combines feet and inches into one height. For employer-type contacts it moves
 * values out of several personal columns into the employer fields, so the same column can land in
 * different properties depending on the parsed type.
 */
using System.Collections.Immutable;
using System.Data; // DataReaderParserContext

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// A contact keyed by a long Id from LegacyRecord. Every property is required and init-only, so the
/// object initializer in Parser must set each one. A property added here without a matching
/// assignment there stops the build.
/// </summary>
record Contact : LegacyRecord<long>
{
    public required bool IsArchived { get; init; }
    /// <summary>
    /// Parsed first in Parser from the type column's string through ContactTypes.Parse. Its value
    /// decides whether the birth, passport and nationality columns feed personal or employer
    /// properties.
    /// </summary>
    public required ContactType Type { get; init; }
    /// <summary>
    /// Nullable because Parser pipes the parsed id through ZeroIsNull, which produces a long?
    /// instead of the raw long.
    /// </summary>
    public required long? EmployerContactId { get; init; }
    /// <summary>
    /// Unlike most other ids here, this one is stored straight from TryParseLong with no ZeroIsNull
    /// step, so it stays a non-nullable long.
    /// </summary>
    public required long ContactCategoryId { get; init; }
    public required long? LeadStage_Id { get; init; }
    public required string LeadStage_Notes { get; init; }
    /// <summary>
    /// Only this first name group carries a Full value. Groups 1 to 3 have first, middle and last
    /// only.
    /// </summary>
    public required string Name_0_First { get; init; }
    public required string Name_0_Last { get; init; }
    public required string Name_0_Middle { get; init; }
    /// <summary>
    /// Read from its own column, not built from the first, middle and last parts.
    /// </summary>
    public required string Name_0_Full { get; init; }
    public required string Name_1_First { get; init; }
    public required string Name_1_Last { get; init; }
    public required string Name_1_Middle { get; init; }
    public required string Name_2_First { get; init; }
    public required string Name_2_Last { get; init; }
    public required string Name_2_Middle { get; init; }
    public required string Name_3_First { get; init; }
    public required string Name_3_Last { get; init; }
    public required string Name_3_Middle { get; init; }
    public required string Title { get; init; }
    public required string Name_Maiden { get; init; }
    public required string Name_Other { get; init; }
    public required string Name_Nickname { get; init; }
    public required string Name_DBA { get; init; }
    public required string Name_Pronouns { get; init; }
    public required string Address_Mailing_InCareOf { get; init; }
    public required string Address_Mailing_Street { get; init; }
    public required string Address_Mailing_Apartment { get; init; }
    public required string Address_Mailing_City { get; init; }
    public required string Address_Mailing_Region { get; init; }
    public required string Address_Mailing_PostalCode { get; init; }
    public required string Address_Mailing_Country { get; init; }
    public required string Address_Residential_InCareOf { get; init; }
    public required string Address_Residential_Street { get; init; }
    public required string Address_Residential_Apartment { get; init; }
    public required string Address_Residential_City { get; init; }
    public required string Address_Residential_Region { get; init; }
    public required string Address_Residential_PostalCode { get; init; }
    public required string Address_Residential_Country { get; init; }
    public required string Address_Abroad_InCareOf { get; init; }
    public required string Address_Abroad_Street { get; init; }
    public required string Address_Abroad_Apartment { get; init; }
    public required string Address_Abroad_City { get; init; }
    public required string Address_Abroad_Region { get; init; }
    public required string Address_Abroad_PostalCode { get; init; }
    public required string Address_Abroad_Country { get; init; }
    public required string Address_Consulate_Name { get; init; }
    public required string Address_Consulate_Street { get; init; }
    public required string Address_Consulate_City { get; init; }
    public required string Address_Consulate_PostalCode { get; init; }
    public required string Address_Consulate_Country { get; init; }
    /// <summary>
    /// Holds the birth city column only for non-employers. For employers it is emptied and the raw
    /// column goes to Employer_Income_Gross instead.
    /// </summary>
    public required string Birth_City { get; init; }
    /// <summary>
    /// Filled from the Birth_State column, not a column named Region. For employers it is emptied,
    /// and that column's value is not kept in any other property.
    /// </summary>
    public required string Birth_Region { get; init; }
    /// <summary>
    /// For employers this is emptied and the raw birth country column becomes Employer_Income_Net.
    /// </summary>
    public required string Birth_Country { get; init; }
    /// <summary>
    /// Passed through OldIsNull after TryParseDateTime, so it is nullable even though the parsed
    /// value is a plain DateTime.
    /// </summary>
    public required DateTime? Birth_Date { get; init; }
    public required string Passport_Number { get; init; }
    /// <summary>
    /// For employers this is emptied and the raw column becomes Employer_TaxNumber.
    /// </summary>
    public required string Passport_Country { get; init; }
    /// <summary>
    /// Issued and expiry dates go through the same OldIsNull step as Birth_Date.
    /// </summary>
    public required DateTime? Passport_Issued_On { get; init; }
    public required DateTime? Passport_Expires_On { get; init; }
    /// <summary>
    /// Unlike the birth, passport-country and nationality fields, this is copied for every contact
    /// type, employers included.
    /// </summary>
    public required string Domicile_Country { get; init; }
    /// <summary>
    /// Built by ContactGenders.Parse from a numeric column, not from a string code.
    /// </summary>
    public required ContactGender Gender { get; init; }
    /// <summary>
    /// For employers this is emptied and the raw nationality column becomes
    /// Employer_Employees_Total.
    /// </summary>
    public required string Nationality { get; init; }
    public required string AlienRegistrationNumber { get; init; }
    public required string SocialSecurityNumber { get; init; }
    public required string Phone_Day { get; init; }
    public required string Phone_Night { get; init; }
    public required string Phone_Fax { get; init; }
    public required string Phone_Cell { get; init; }
    public required string Phone_Work { get; init; }
    public required string Email1 { get; init; }
    public required string Email2 { get; init; }
    public required string Website { get; init; }
    public required string Arrival_City { get; init; }
    public required string Arrival_Region { get; init; }
    public required DateTime? Arrival_Date { get; init; }
    public required string CustomText { get; init; }
    public required string CustomStringValue01 { get; init; }
    public required string CustomStringValue02 { get; init; }
    public required string CustomStringValue03 { get; init; }
    public required string CustomStringValue04 { get; init; }
    public required string CustomStringValue05 { get; init; }
    public required string CustomStringValue06 { get; init; }
    public required string CustomStringValue07 { get; init; }
    public required string CustomStringValue08 { get; init; }
    public required string CustomStringValue09 { get; init; }
    public required string CustomStringValue10 { get; init; }
    public required string CustomStringValue11 { get; init; }
    public required string CustomStringValue12 { get; init; }
    public required string CustomStringValue13 { get; init; }
    public required string CustomStringValue14 { get; init; }
    public required string CustomStringValue15 { get; init; }
    /// <summary>
    /// The five picklist values each go through ZeroIsNull, like the other optional ids.
    /// </summary>
    public required long? CustomPicklistValue1 { get; init; }
    public required long? CustomPicklistValue2 { get; init; }
    public required long? CustomPicklistValue3 { get; init; }
    public required long? CustomPicklistValue4 { get; init; }
    public required long? CustomPicklistValue5 { get; init; }
    public required long? MaritalStatusId { get; init; }
    public required long? EthnicityId { get; init; }
    public required bool Race_IsWhite { get; init; }
    public required bool Race_IsAsian { get; init; }
    public required bool Race_IsBlack { get; init; }
    public required bool Race_IsIndian { get; init; }
    public required bool Race_IsHawaiian { get; init; }
    /// <summary>
    /// Not a direct column copy: Parser computes feet * 12 + inches and then applies ZeroIsNull.
    /// For example, 5 feet and 10 inches gives 5 * 12 + 10 = 70. A row with 0 feet and 0 inches
    /// gives 0 before ZeroIsNull.
    /// </summary>
    public required long? Height_Inches { get; init; }
    /// <summary>
    /// Weight, eye color and hair color each go through ZeroIsNull on their parsed long.
    /// </summary>
    public required long? Weight_Pounds { get; init; }
    public required long? EyeColorId { get; init; }
    public required long? HairColorId { get; init; }
    public required string Student_Major { get; init; }
    public required string Student_Degree { get; init; }
    /// <summary>
    /// Parser never reads a column for this field or for Employer_Business_Type,
    /// Employer_Employees_USA or Employer_Naics_Number. These four stay string.Empty for every
    /// contact, employers included.
    /// </summary>
    public required string Employer_Code { get; init; }
    public required string Employer_TaxNumber { get; init; }
    public required string Employer_Business_Type { get; init; }
    public required string Employer_Naics_Number { get; init; }
    /// <summary>
    /// Set only for employers. It is parsed from the year-established column text. Every other
    /// contact gets null, even when that column holds a value.
    /// </summary>
    public required long? Employer_Year_Established { get; init; }
    /// <summary>
    /// Filled only for employers, from the nationality column.
    /// </summary>
    public required string Employer_Employees_Total { get; init; }
    public required string Employer_Employees_USA { get; init; }
    /// <summary>
    /// Gross and net income for employers come from the birth city and birth country columns.
    /// </summary>
    public required string Employer_Income_Gross { get; init; }
    public required string Employer_Income_Net { get; init; }
    /// <summary>
    /// Stored as parsed, with no OldIsNull step. Created_At and Updated_At therefore stay
    /// non-nullable.
    /// </summary>
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }
    /// <summary>
    /// Parser assigns null here for every row. No created-by column is read.
    /// </summary>
    public required long? Created_By { get; init; }
    /// <summary>
    /// Stored straight from TryParseLong without ZeroIsNull, so it stays a non-nullable long.
    /// </summary>
    public required long Updated_By { get; init; }

    /// <summary>
    /// Extends the base debugger display with the contact type plus the first, last and maiden
    /// names, which shows both employer and personal rows.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name_0_First, Name_0_Last, Name_Maiden);

    /// <summary>
    /// Builds one Contact from the current position of the data reader context. It reads the type
    /// and the columns that employers reuse into locals first. It then picks their destination and
    /// finally fills every required property in a single object initializer.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        // Must run before the remapping below, because the employer check compares against this
        // value.
        ContactType TypeParsed = ContactTypes.Parse(Context
            .TryParseString(Schema.Contacts.Type));
        // The shared columns are read once into the Column locals. Both the personal defaults and
        // the employer branch then draw on the same raw values without reading the context twice.
        string Birth_City_Column = Context
            .TryParseString(Schema.Contacts.Birth_City);
        // The birth state column ends up only in Birth_Region. The employer branch clears it
        // without moving it elsewhere.
        string Birth_State_Column = Context
            .TryParseString(Schema.Contacts.Birth_State);
        string Birth_Country_Column = Context
            .TryParseString(Schema.Contacts.Birth_Country);
        string Passport_Country_Column = Context
            .TryParseString(Schema.Contacts.Passport_Country);
        string Nationality_Column = Context
            .TryParseString(Schema.Contacts.Nationality);
        // Read as a string for every row, but used only inside the employer branch, where it is
        // converted to a number.
        string Year_Established_Column = Context
            .TryParseString(Schema.Contacts.Employer_Year_Established);
        // The personal targets start out holding their own raw column values. This is the result
        // for any non-employer type.
        string Birth_City = Birth_City_Column;
        string Birth_Region = Birth_State_Column;
        string Birth_Country = Birth_Country_Column;
        string Passport_Country = Passport_Country_Column;
        string Nationality = Nationality_Column;
        // The employer targets start empty or null. Only the employer branch overwrites some of
        // them, and the rest keep these defaults for every row.
        string Employer_Business_Type = string.Empty;
        string Employer_Code = string.Empty;
        string Employer_Employees_Total = string.Empty;
        string Employer_Employees_USA = string.Empty;
        string Employer_Income_Gross = string.Empty;
        string Employer_Income_Net = string.Empty;
        string Employer_Naics_Number = string.Empty;
        string Employer_TaxNumber = string.Empty;
        // Nullable with a null default, so non-employers carry no established year.
        long? Employer_Year_Established = null;
        //Employers keep their own data in the columns of individuals.
        if (TypeParsed == ContactType.Employer)
        {
            // The personal fields are cleared before the raw values are redirected. Without this,
            // an employer row would show the same text as both a personal and an employer value.
            Birth_City = string.Empty;
            Birth_Region = string.Empty;
            Birth_Country = string.Empty;
            Passport_Country = string.Empty;
            Nationality = string.Empty;
            // Because the Column locals still hold the originals, clearing Nationality above does
            // not affect this copy. An employer row with "250" in the nationality column ends with
            // Nationality "" and Employer_Employees_Total "250".
            Employer_Employees_Total = Nationality_Column;
            // Birth city becomes gross income and birth country becomes net income, both copied as
            // unparsed strings.
            Employer_Income_Gross = Birth_City_Column;
            Employer_Income_Net = Birth_Country_Column;
            // The passport country column carries the employer's tax number.
            Employer_TaxNumber = Passport_Country_Column;
            // The year text goes through Parse, AsLong and TryGetValue to give a long?. It is the
            // only redirected employer value that becomes a number rather than a string.
            Employer_Year_Established = Year_Established_Column
                .Parse()
                .AsLong()
                .TryGetValue();
        }
        // Every required property is assigned here, mostly straight from the context. The remapped
        // locals are used for the birth, passport-country, nationality and employer fields.
        return new Contact()
        {
            Id = Context.TryParseLong(Schema.Contacts.Id),
            Type = TypeParsed,
            IsArchived = Context.TryParseBool(Schema.Contacts.IsArchived),
            ContactCategoryId = Context.TryParseLong(Schema.Contacts.ContactCategoryId),
            Gender = ContactGenders.Parse(Context.TryParseLong(Schema.Contacts.Gender)),
            EmployerContactId = Context
                .TryParseLong(Schema.Contacts.EmployerContactId)
                .ZeroIsNull(),
            LeadStage_Id = Context
                .TryParseLong(Schema.Contacts.LeadStage_Id)
                .ZeroIsNull(),
            LeadStage_Notes = Context
                .TryParseString(Schema.Contacts.LeadStage_Notes),
            Name_Nickname = Context
                .TryParseString(Schema.Contacts.Name_Nickname),
            Name_DBA = Context
                .TryParseString(Schema.Contacts.Name_DBA),
            Name_Maiden = Context
                .TryParseString(Schema.Contacts.Name_Maiden),
            Name_Other = Context
                .TryParseString(Schema.Contacts.Name_Other),
            Name_0_First = Context
                .TryParseString(Schema.Contacts.Name_0_First),
            Name_0_Middle = Context
                .TryParseString(Schema.Contacts.Name_0_Middle),
            Name_0_Last = Context
                .TryParseString(Schema.Contacts.Name_0_Last),
            Name_0_Full = Context
                .TryParseString(Schema.Contacts.Name_0_Full),
            Name_1_First = Context
                .TryParseString(Schema.Contacts.Name_1_First),
            Name_1_Middle = Context
                .TryParseString(Schema.Contacts.Name_1_Middle),
            Name_1_Last = Context
                .TryParseString(Schema.Contacts.Name_1_Last),
            Name_2_First = Context
                .TryParseString(Schema.Contacts.Name_2_First),
            Name_2_Last = Context
                .TryParseString(Schema.Contacts.Name_2_Last),
            Name_2_Middle = Context
                .TryParseString(Schema.Contacts.Name_2_Middle),
            Name_3_First = Context
                .TryParseString(Schema.Contacts.Name_3_First),
            Name_3_Last = Context
                .TryParseString(Schema.Contacts.Name_3_Last),
            Name_3_Middle = Context
                .TryParseString(Schema.Contacts.Name_3_Middle),
            Name_Pronouns = Context
                .TryParseString(Schema.Contacts.Name_Pronouns),
            Title = Context
                .TryParseString(Schema.Contacts.Title),
            Address_Mailing_InCareOf = Context
                .TryParseString(Schema.Contacts.Address_Mailing_InCareOf),
            Address_Mailing_Street = Context
                .TryParseString(Schema.Contacts.Address_Mailing_Street),
            Address_Mailing_Apartment = Context
                .TryParseString(Schema.Contacts.Address_Mailing_Apartment),
            Address_Mailing_City = Context
                .TryParseString(Schema.Contacts.Address_Mailing_City),
            Address_Mailing_Region = Context
                .TryParseString(Schema.Contacts.Address_Mailing_Region),
            Address_Mailing_PostalCode = Context
                .TryParseString(Schema.Contacts.Address_Mailing_PostalCode),
            Address_Mailing_Country = Context
                .TryParseString(Schema.Contacts.Address_Mailing_Country),
            Address_Residential_InCareOf = Context
                .TryParseString(Schema.Contacts.Address_Residential_InCareOf),
            Address_Residential_Street = Context
                .TryParseString(Schema.Contacts.Address_Residential_Street),
            Address_Residential_Apartment = Context
                .TryParseString(Schema.Contacts.Address_Residential_Apartment),
            Address_Residential_City = Context
                .TryParseString(Schema.Contacts.Address_Residential_City),
            Address_Residential_Region = Context
                .TryParseString(Schema.Contacts.Address_Residential_Region),
            Address_Residential_PostalCode = Context
                .TryParseString(Schema.Contacts.Address_Residential_PostalCode),
            Address_Residential_Country = Context
                .TryParseString(Schema.Contacts.Address_Residential_Country),
            Address_Abroad_InCareOf = Context
                .TryParseString(Schema.Contacts.Address_Abroad_InCareOf),
            Address_Abroad_Street = Context
                .TryParseString(Schema.Contacts.Address_Abroad_Street),
            Address_Abroad_Apartment = Context
                .TryParseString(Schema.Contacts.Address_Abroad_Apartment),
            Address_Abroad_City = Context
                .TryParseString(Schema.Contacts.Address_Abroad_City),
            Address_Abroad_Region = Context
                .TryParseString(Schema.Contacts.Address_Abroad_Region),
            Address_Abroad_PostalCode = Context
                .TryParseString(Schema.Contacts.Address_Abroad_PostalCode),
            Address_Abroad_Country = Context
                .TryParseString(Schema.Contacts.Address_Abroad_Country),
            Address_Consulate_Name = Context
                .TryParseString(Schema.Contacts.Address_Consulate_Name),
            Address_Consulate_Street = Context
                .TryParseString(Schema.Contacts.Address_Consulate_Street),
            Address_Consulate_City = Context
                .TryParseString(Schema.Contacts.Address_Consulate_City),
            Address_Consulate_PostalCode = Context
                .TryParseString(Schema.Contacts.Address_Consulate_PostalCode),
            Address_Consulate_Country = Context
                .TryParseString(Schema.Contacts.Address_Consulate_Country),
            Birth_City = Birth_City,
            Birth_Region = Birth_Region,
            Birth_Country = Birth_Country,
            Birth_Date = Context
                .TryParseDateTime(Schema.Contacts.Birth_Date)
                .OldIsNull(),
            Passport_Number = Context
                .TryParseString(Schema.Contacts.Passport_Number),
            Passport_Country = Passport_Country,
            Passport_Issued_On = Context
                .TryParseDateTime(Schema.Contacts.Passport_Issued_On)
                .OldIsNull(),
            Passport_Expires_On = Context
                .TryParseDateTime(Schema.Contacts.Passport_Expires_On)
                .OldIsNull(),
            Domicile_Country = Context
                .TryParseString(Schema.Contacts.Domicile_Country),
            MaritalStatusId = Context
                .TryParseLong(Schema.Contacts.MaritalStatusId)
                .ZeroIsNull(),
            EthnicityId = Context
                .TryParseLong(Schema.Contacts.EthnicityId)
                .ZeroIsNull(),
            Race_IsWhite = Context
                .TryParseBool(Schema.Contacts.Race_IsWhite),
            Race_IsAsian = Context
                .TryParseBool(Schema.Contacts.Race_IsAsian),
            Race_IsBlack = Context
                .TryParseBool(Schema.Contacts.Race_IsBlack),
            Race_IsIndian = Context
                .TryParseBool(Schema.Contacts.Race_IsIndian),
            Race_IsHawaiian = Context
                .TryParseBool(Schema.Contacts.Race_IsHawaiian),
            Height_Inches = (Context.TryParseLong(Schema.Contacts.Height_Feet) * 12 + Context.TryParseLong(Schema.Contacts.Height_Inches))
                .ZeroIsNull(),
            Weight_Pounds = Context
                .TryParseLong(Schema.Contacts.Weight_Pounds)
                .ZeroIsNull(),
            EyeColorId = Context
                .TryParseLong(Schema.Contacts.EyeColorId)
                .ZeroIsNull(),
            HairColorId = Context
                .TryParseLong(Schema.Contacts.HairColorId)
                .ZeroIsNull(),
            Nationality = Nationality,
            AlienRegistrationNumber = Context
                .TryParseString(Schema.Contacts.AlienRegistrationNumber),
            SocialSecurityNumber = Context
                .TryParseString(Schema.Contacts.SocialSecurityNumber),
            Student_Major = Context
                .TryParseString(Schema.Contacts.Student_Major),
            Student_Degree = Context
                .TryParseString(Schema.Contacts.Student_Degree),
            Phone_Day = Context
                .TryParseString(Schema.Contacts.Phone_Day),
            Phone_Night = Context
                .TryParseString(Schema.Contacts.Phone_Night),
            Phone_Fax = Context
                .TryParseString(Schema.Contacts.Phone_Fax),
            Phone_Cell = Context
                .TryParseString(Schema.Contacts.Phone_Cell),
            Phone_Work = Context
                .TryParseString(Schema.Contacts.Phone_Work),
            Email1 = Context
                .TryParseString(Schema.Contacts.Email1),
            Email2 = Context
                .TryParseString(Schema.Contacts.Email2),
            Website = Context
                .TryParseString(Schema.Contacts.Website),
            Arrival_City = Context
                .TryParseString(Schema.Contacts.Arrival_City),
            Arrival_Region = Context
                .TryParseString(Schema.Contacts.Arrival_Region),
            Arrival_Date = Context
                .TryParseDateTime(Schema.Contacts.Arrival_Date)
                .OldIsNull(),
            CustomText = Context
                .TryParseString(Schema.Contacts.CustomText),
            CustomStringValue01 = Context
                .TryParseString(Schema.Contacts.CustomStringValue01),
            CustomStringValue02 = Context
                .TryParseString(Schema.Contacts.CustomStringValue02),
            CustomStringValue03 = Context
                .TryParseString(Schema.Contacts.CustomStringValue03),
            CustomStringValue04 = Context
                .TryParseString(Schema.Contacts.CustomStringValue04),
            CustomStringValue05 = Context
                .TryParseString(Schema.Contacts.CustomStringValue05),
            CustomStringValue06 = Context
                .TryParseString(Schema.Contacts.CustomStringValue06),
            CustomStringValue07 = Context
                .TryParseString(Schema.Contacts.CustomStringValue07),
            CustomStringValue08 = Context
                .TryParseString(Schema.Contacts.CustomStringValue08),
            CustomStringValue09 = Context
                .TryParseString(Schema.Contacts.CustomStringValue09),
            CustomStringValue10 = Context
                .TryParseString(Schema.Contacts.CustomStringValue10),
            CustomStringValue11 = Context
                .TryParseString(Schema.Contacts.CustomStringValue11),
            CustomStringValue12 = Context
                .TryParseString(Schema.Contacts.CustomStringValue12),
            CustomStringValue13 = Context
                .TryParseString(Schema.Contacts.CustomStringValue13),
            CustomStringValue14 = Context
                .TryParseString(Schema.Contacts.CustomStringValue14),
            CustomStringValue15 = Context
                .TryParseString(Schema.Contacts.CustomStringValue15),
            CustomPicklistValue1 = Context
                .TryParseLong(Schema.Contacts.CustomPicklistValue1)
                .ZeroIsNull(),
            CustomPicklistValue2 = Context
                .TryParseLong(Schema.Contacts.CustomPicklistValue2)
                .ZeroIsNull(),
            CustomPicklistValue3 = Context
                .TryParseLong(Schema.Contacts.CustomPicklistValue3)
                .ZeroIsNull(),
            CustomPicklistValue4 = Context
                .TryParseLong(Schema.Contacts.CustomPicklistValue4)
                .ZeroIsNull(),
            CustomPicklistValue5 = Context
                .TryParseLong(Schema.Contacts.CustomPicklistValue5)
                .ZeroIsNull(),
            Employer_Business_Type = Employer_Business_Type,
            Employer_Code = Employer_Code,
            Employer_Employees_Total = Employer_Employees_Total,
            Employer_Employees_USA = Employer_Employees_USA,
            Employer_Income_Gross = Employer_Income_Gross,
            Employer_Income_Net = Employer_Income_Net,
            Employer_Naics_Number = Employer_Naics_Number,
            Employer_TaxNumber = Employer_TaxNumber,
            Employer_Year_Established = Employer_Year_Established,
            Created_At = Context
                .TryParseDateTime(Schema.Contacts.Created_At),
            Updated_At = Context
                .TryParseDateTime(Schema.Contacts.Updated_At),
            Updated_By = Context
                .TryParseLong(Schema.Contacts.Updated_By),
            Created_By = null
        };
    }



    /// <summary>
    /// Streams Contact records from the legacy contacts table. The connection string and connection
    /// type choose the database. The token is passed through unchanged to LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Restricts the query to rows whose type column is 'E' or 'P'. Rows with any other code
        // never reach Parser. The column name comes from the schema constant, and the two codes
        // are written into the SQL text.
        string QueryFilter = $"WHERE {Schema.Contacts.Type} IN ('E','P')";
        // Hands the filter and Parser, as a method-group delegate, to LegacyParser, which returns
        // the sequence as it comes back.
        return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, QueryFilter, Token);
    }
}
