/*
 * Reads rows of the legacy prs_Person table into init-only Client records for extraction.
 * ListAsync holds a fixed SELECT statement and passes it to LegacyParser.ListAsync, together with
 * the connection details and the private Parser method, and returns the resulting async sequence
 * of Client values. Parser builds one record from a DataReaderParserContext by reading each column
 * by name and running some values through helpers such as ZeroIsNull, OldIsNull, TryParseEmail or
 * an enum Parse method. The column names in the query and in Parser must stay in step, and because
 * every property is required, each one must be assigned in Parser.
 */
namespace UniversalMigrator.Extract.LawLogix.Legacy;

using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Represents the <c>Person</c> table in the legacy Law Logix system.
/// </summary>
record Client : LegacyRecord<long>
{
    /// <summary>
    /// Builds on the LegacyRecord debugger display by adding FullName as a postfix, so a Client
    /// shows its name next to whatever the base already renders.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(FullName);
    }

    /// <summary>
    /// Every property is required and init-only, so an object initializer that leaves any of them
    /// out does not compile. Parser assigns all of them. A new property therefore needs a matching
    /// assignment there and, if it comes from a new column, the same column name added to the query
    /// in ListAsync.
    /// </summary>
    public required string? ReferenceCode { get; init; }
    public required DateOnly? FirstCaseInitDate { get; init; }
    /// <summary>
    /// Read from the Parent_ID column and passed through ZeroIsNull in Parser. CreatedBy is handled
    /// the same way, while the record's own Id is read without that helper.
    /// </summary>
    public required long? Parent_Id { get; init; }
    public required string? Salutation { get; init; }
    public required string? FullName { get; init; }
    public required string? FirstNamme { get; init; }
    public required string? MiddleName { get; init; }
    public required string? MiddleInitial { get; init; }
    public required string? LastNamme { get; init; }
    public required string? Aliases { get; init; }
    public required string? BirthFirstName { get; init; }
    public required string? BirthMiddleName { get; init; }
    public required string? BirthSurname { get; init; }
    public required string? BirthName { get; init; }
    /// <summary>
    /// Filled from the column spelled MaiidenName, and that spelling is used both in Parser and in
    /// the query.
    /// </summary>
    public required string? MaidenName { get; init; }
    public required string? AuditHistory { get; init; }
    public required DateOnly? StartDate { get; init; }
    /// <summary>
    /// The creation and update moments are each split into a date part and a time part, read from
    /// separate columns. Unlike most dates in this record, these four values are non-nullable.
    /// </summary>
    public required DateOnly DateCreated { get; init; }
    public required TimeOnly TimeCreated { get; init; }
    public required long? CreatedBy { get; init; }
    public required DateOnly DateUpdated { get; init; }
    public required TimeOnly TimeUpdated { get; init; }
    public required string? Email { get; init; }
    public required string? EmailWork { get; init; }
    public required string? AdditionalEmails { get; init; }
    public required string? Danger { get; init; }
    public required string? DangerExplanation { get; init; }
    public required string? DangerHr { get; init; }
    public required string? DangerHrExplanation { get; init; }
    /// <summary>
    /// Gender, Language and Marital_Status are non-nullable values built from a numeric column.
    /// Parser reads each column with TryParseLong and converts it with Genders.Parse,
    /// Languages.Parse or MaritalStatuses.Parse.
    /// </summary>
    public required Gender Gender { get; init; }
    public required string? Height { get; init; }
    public required string? Weight { get; init; }
    public required string? Race { get; init; }
    public required string? NativeLanguage { get; init; }
    public required string? Religion { get; init; }
    public required Language Language { get; init; }
    public required string? Occupation { get; init; }
    /// <summary>
    /// DateOfBirth and DateOfDeath are the only dates that Parser passes through OldIsNull.
    /// DateOfDeath is read from the column spelled DateofDeath.
    /// </summary>
    public required DateOnly? DateOfBirth { get; init; }
    public required string? BirthCity { get; init; }
    public required string? BirthState { get; init; }
    /// <summary>
    /// Filled from the BirthProvince column, not from a column named after this property.
    /// </summary>
    public required string? BirthStateProvince { get; init; }
    public required string? BirthCountry { get; init; }
    public required DateOnly? DateOfDeath { get; init; }
    public required string? A_Number { get; init; }
    public required string? SSN { get; init; }
    public required string? DriversLicense { get; init; }
    public required DateOnly? DriversLicenseExpDate { get; init; }
    public required DateOnly? ClosestExpirationDate { get; init; }
    public required string? ClosestExpirationType { get; init; }
    public required MaritalStatus Marital_Status { get; init; }
    public required string? CityMarried { get; init; }
    public required string? PlaceMarried { get; init; }
    /// <summary>
    /// Parser reads this property from the same column name as CityMarried, and the query lists
    /// CityMarried twice. Both properties are therefore filled from that one name.
    /// </summary>
    public required string? CityMiarried { get; init; }
    public required string? StateMarried { get; init; }
    public required string? ProvinceMarried { get; init; }
    public required string? CountryMarried { get; init; }
    public required DateOnly? DateMarried { get; init; }
    public required string? Divorce_Place { get; init; }
    public required string? Divorce_State { get; init; }
    public required string? Divorce_Country { get; init; }
    public required string? Divorce_Reason { get; init; }
    public required DateOnly? DateDivorced { get; init; }
    public required string? Nationality { get; init; }
    public required string? NationalityAdditional { get; init; }
    public required string? Citizenship { get; init; }
    public required string? VisaCountry { get; init; }
    public required DateOnly? VisaP2Date { get; init; }
    public required string? CountryLegalResident { get; init; }
    public required DateOnly? ResidencyDate { get; init; }
    public required string? ResidencyPlace { get; init; }
    public required string? ResidencyClass { get; init; }
    public required DateOnly? NaturalizationDate { get; init; }
    public required string? NaturalizationCity { get; init; }
    public required string? NaturalizationState { get; init; }
    public required string? NaturalizationPlace { get; init; }
    public required string? NaturalizationCertNumber { get; init; }
    public required string? ImmigrationStatusOther { get; init; }
    public required string? ImmigrationStatus { get; init; }
    public required string? ImmigrationStatusCode { get; init; }
    public required string? LeadSource { get; init; }

    /// <summary>
    /// Maps the current row of the context to a Client, with each property taking the column named
    /// in its call. Strings are read with TryParseString and a second argument of true, and the
    /// three email columns use TryParseEmail instead. Id, Parent_Id and CreatedBy are read as
    /// longs. The method is private and static, so in this type it is reached only through the
    /// method group that ListAsync passes on.
    /// </summary>
    static Client Parser(System.Data.DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("Id"),
            ReferenceCode = Context.TryParseString("ReferenceCode", true),
            FirstCaseInitDate = Context.TryParseDateOnly("FirstCaseInitDate"),
            Parent_Id = Context.TryParseLong("Parent_Id").ZeroIsNull(),
            Salutation = Context.TryParseString("Salutation", true),
            FullName = Context.TryParseString("FullName", true),
            FirstNamme = Context.TryParseString("FirstNamme", true),
            LastNamme = Context.TryParseString("LastNamme", true),
            MiddleName = Context.TryParseString("MiddleName", true),
            MiddleInitial = Context.TryParseString("MiddleInitial", true),
            AuditHistory = Context.TryParseString("AuditHistory", true),
            StartDate = Context.TryParseDateOnly("StartDate"),
            DateCreated = Context.TryParseDateOnly("DateCreated"),
            TimeCreated = Context.TryParseTimeOnly("TimeCreated"),
            CreatedBy = Context.TryParseLong("CreatedBy").ZeroIsNull(),
            DateUpdated = Context.TryParseDateOnly("DateUpdated"),
            TimeUpdated = Context.TryParseTimeOnly("TimeUpdated"),
            Email = Context.TryParseEmail("Email"),
            EmailWork = Context.TryParseEmail("EmailWork"),
            AdditionalEmails = Context.TryParseEmail("AdditionalEmails"),
            Danger = Context.TryParseString("Danger", true),
            DangerExplanation = Context.TryParseString("DangerExplanation", true),
            DangerHr = Context.TryParseString("DangerHr", true),
            DangerHrExplanation = Context.TryParseString("DangerHrExplanation", true),
            Aliases = Context.TryParseString("Aliases", true),
            BirthFirstName = Context.TryParseString("BirthFirstName", true),
            BirthMiddleName = Context.TryParseString("BirthMiddleName", true),
            BirthSurname = Context.TryParseString("BirthSurname", true),
            BirthName = Context.TryParseString("BirthName", true),
            MaidenName = Context.TryParseString("MaiidenName", true),
            Gender = Genders.Parse(Context.TryParseLong("Gender")),
            Height = Context.TryParseString("Height", true),
            Weight = Context.TryParseString("Weight", true),
            Race = Context.TryParseString("Race", true),
            NativeLanguage = Context.TryParseString("NativeLanguage", true),
            Religion = Context.TryParseString("Religion", true),
            Language = Languages.Parse(Context.TryParseLong("Language")),
            Occupation = Context.TryParseString("Occupation", true),
            DateOfDeath = Context.TryParseDateOnly("DateofDeath").OldIsNull(),
            DateOfBirth = Context.TryParseDateOnly("DateOfBirth").OldIsNull(),
            BirthCity = Context.TryParseString("BirthCity", true),
            BirthState = Context.TryParseString("BirthState", true),
            BirthStateProvince = Context.TryParseString("BirthProvince", true),
            BirthCountry = Context.TryParseString("BirthCountry", true),
            A_Number = Context.TryParseString("A_Number", true),
            SSN = Context.TryParseString("SSN", true),
            DriversLicense = Context.TryParseString("DriversLicense", true),
            DriversLicenseExpDate = Context.TryParseDateOnly("DriversLicenseExpDate"),
            ClosestExpirationDate = Context.TryParseDateOnly("ClosestExpirationDate"),
            ClosestExpirationType = Context.TryParseString("ClosestExpirationType", true),
            Marital_Status = MaritalStatuses.Parse(Context.TryParseLong("Marital_Status")),
            CityMarried = Context.TryParseString("CityMarried", true),
            ProvinceMarried = Context.TryParseString("ProvinceMarried", true),
            StateMarried = Context.TryParseString("StateMarried", true),
            CountryMarried = Context.TryParseString("CountryMarried", true),
            DateMarried = Context.TryParseDateOnly("DateMarried"),
            PlaceMarried = Context.TryParseString("PlaceMarried", true),
            CityMiarried = Context.TryParseString("CityMarried", true),
            Divorce_Place = Context.TryParseString("Divorce_Place", true),
            Divorce_State = Context.TryParseString("Divorce_State", true),
            Divorce_Country = Context.TryParseString("Divorce_Country", true),
            Divorce_Reason = Context.TryParseString("Divorce_Reason", true),
            DateDivorced = Context.TryParseDateOnly("DateDivorced"),
            Nationality = Context.TryParseString("Nationality", true),
            NationalityAdditional = Context.TryParseString("NationalityAdditional", true),
            Citizenship = Context.TryParseString("Citizenship", true),
            CountryLegalResident = Context.TryParseString("CountryLegalResident", true),
            VisaCountry = Context.TryParseString("VisaCountry", true),
            VisaP2Date = Context.TryParseDateOnly("VisaP2Date"),
            ResidencyDate = Context.TryParseDateOnly("ResidencyDate"),
            ResidencyPlace = Context.TryParseString("ResidencyPlace", true),
            ResidencyClass = Context.TryParseString("ResidencyClass", true),
            NaturalizationDate = Context.TryParseDateOnly("NaturalizationDate"),
            NaturalizationCity = Context.TryParseString("NaturalizationCity", true),
            NaturalizationState = Context.TryParseString("NaturalizationState", true),
            NaturalizationPlace = Context.TryParseString("NaturalizationPlace", true),
            NaturalizationCertNumber = Context.TryParseString("NaturalizationCertNumber", true),
            ImmigrationStatusOther = Context.TryParseString("ImmigrationStatusOther", true),
            ImmigrationStatus = Context.TryParseString("ImmigrationStatus", true),
            ImmigrationStatusCode = Context.TryParseString("ImmigrationStatusCode", true),
            LeadSource = Context.TryParseString("LeadSource", true),
        };
    }

    /// <summary>
    /// Enumerate and parse the legacy <c>Person</c> table.
    /// </summary>
    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column list follows the order of assignments in Parser, and every name that Parser
        // asks the context for must appear here. For example, renaming MaiidenName in the query
        // without changing Parser would leave MaidenName looking up a column that the query no
        // longer returns.
        const string sql = "SELECT ID,ReferenceCode,FirstCaseInitDate,Parent_ID,Salutation,FullName,FirstNamme,LastNamme,MiddleName,MiddleInitial,AuditHistory,StartDate,DateCreated,TimeCreated,CreatedBy,DateUpdated,TimeUpdated,Email,EmailWork,AdditionalEmails,Danger,DangerExplanation,DangerHr,DangerHrExplanation,Aliases,BirthFirstName,BirthMiddleName,BirthSurname,BirthName,MaiidenName,Gender,Height,Weight,Race,NativeLanguage,Religion,Language,Occupation,DateofDeath,DateOfBirth,BirthCity,BirthState,BirthProvince,BirthCountry,A_Number,SSN,DriversLicense,DriversLicenseExpDate,ClosestExpirationDate,ClosestExpirationType,Marital_Status,CityMarried,ProvinceMarried,StateMarried,CountryMarried,DateMarried,PlaceMarried,CityMarried,Divorce_Place,Divorce_State,Divorce_Country,Divorce_Reason,DateDivorced,Nationality,NationalityAdditional,Citizenship,CountryLegalResident,VisaCountry,VisaP2Date,ResidencyDate,ResidencyPlace,ResidencyClass,NaturalizationDate,NaturalizationCity,NaturalizationState,NaturalizationPlace,NaturalizationCertNumber,ImmigrationStatusOther,ImmigrationStatus,ImmigrationStatusCode,LeadSource FROM prs_Person";

        // Passes the connection string, the connection type, Parser as the row mapper, the query
        // and the cancellation token to LegacyParser.ListAsync, and returns its sequence
        // unchanged.
        return LegacyParser.ListAsync<Client>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
