/*
 * Streams legacy clinic case rows out of a database as immutable ClientMatter records that hold
 * contact, address, matter, staff and custom-field data. ListAsync passes the connection string,
 * connection type, QUERY and the private Parser to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser reads each column by name from a DataReaderParserContext. It
 * turns list-like columns into immutable arrays and combines two location columns into one value.
 * The debugger display shows the contact's names and organization.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Legacy;

internal partial record ClientMatter : LegacyRecord<long>
{
    #region Properties

    /// <summary>
    /// Every property is required and init-only, so Parser's object initializer must set each one
    /// or the code won't compile; a new property therefore also needs a column read in Parser.
    /// </summary>
    public required string Contact_LastName { get; init; }

    public required string Contact_MiddleName { get; init; }

    public required string Contact_FirstName { get; init; }

    public required string Contact_Organization { get; init; }

    public required string Address_Street_1 { get; init; }

    public required string Address_Street_2 { get; init; }

    public required string Address_City { get; init; }

    public required string Address_Region { get; init; }

    public required string Address_PostalCode { get; init; }

    /// <summary>
    /// Each phone or email entry is kept as a string key/value pair, built by TryParsePhpAddress
    /// from a single column.
    /// </summary>
    public required ImmutableArray<KeyValuePair<string, string>> Address_PhoneNumbers { get; init; }

    public required ImmutableArray<KeyValuePair<string, string>> Address_EmailAddresses { get; init; }

    public required string Matter_ReferenceCode { get; init; }

    public required string Matter_CustomCode { get; init; }

    public required string Matter_CaseType_1 { get; init; }

    public required string Matter_CaseType_2 { get; init; }

    public required string Matter_Clinic_Type { get; init; }

    public required string Matter_CourtCaseNumber { get; init; }

    public required string Subject { get; init; }

    /// <summary>
    /// Parser builds this from two columns rather than reading it from one.
    /// </summary>
    public required string Matter_Location { get; init; }

    /// <summary>
    /// Parser reads this from Contact_BusinessLocationName, the same column that supplies the first
    /// part of Matter_Location.
    /// </summary>
    public required string CustomField_Court { get; init; }

    public required DateTime? Matter_Date_Opened { get; init; }

    public required DateTime? Matter_Date_Closed { get; init; }

    public required string Matter_CloseCode { get; init; }

    public required string MatterRelatedUser_OpenedBy_UserName { get; init; }

    public required string MatterRelatedUser_ClosedBy_UserName { get; init; }

    /// <summary>
    /// Parser reads this from the TentativelyAssignedProfessors column with TryParseCsv, so the
    /// property name and the column name differ.
    /// </summary>
    public required ImmutableArray<string> MatterRelatedUser_Professors { get; init; }

    public required ImmutableArray<string> MatterRelatedUser_ParticipatingUsers { get; init; }

    /// <summary>
    /// Parser fills this from the PHP_MatterParticipatingContact_AdverseParties column with
    /// TryParsePhpAverseParties.
    /// </summary>
    public required ImmutableArray<string> MatterParticipatingContact_AdverseParties { get; init; }

    public required string MatterNote_Note { get; init; }

    public required string MatterNote_CloseNote { get; init; }

    /// <summary>
    /// Apart from CustomField_Court, each CustomField_ property is read from a column with the
    /// MatterCustomField_ prefix, such as MatterCustomField_SocialSecurityNumber here.
    /// </summary>
    public required string CustomField_SocialSecurityNumber { get; init; }

    public required DateOnly? CustomField_DateOfBirth { get; init; }

    public required string CustomField_Gender { get; init; }

    public required string CustomField_Race { get; init; }

    /// <summary>
    /// Unlike the date fields, income is a plain long, so it has no null state.
    /// </summary>
    public required long CustomField_Income { get; init; }

    public required string CustomField_IncomePeriod { get; init; }

    public required string CustomField_MatterDisposition { get; init; }

    public required string CustomField_ClientRole { get; init; }

    public required string CustomField_Judge { get; init; }

    #endregion
    #region Methods

    /// <summary>
    /// Keeps whatever the base record adds, then adds the first and last name together as one data
    /// item and the organization as a second. The first name comes before the last, even though the
    /// properties declare the last name first.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([Contact_FirstName, Contact_LastName]).Data.Add(Contact_Organization);
    #endregion
    #region Static methods

    /// <summary>
    /// Maps the current row of the Context to one record. ListAsync passes it as the row mapper,
    /// and nothing else in the class calls it.
    /// </summary>
    private static ClientMatter Parser(DataReaderParserContext Context)
    {
        // These two columns are read before the initializer because Matter_Location needs them.
        // Only the values that aren't blank are passed to Frame.AggregateId; for example, with a
        // blank facility code only the business location name is passed.
        var Contact_BusinessLocationName = Context.TryParseString("Contact_BusinessLocationName");
        var Contact_FacilityCode = Context.TryParseString("Contact_FacilityCode");
        var Matter_Location = Frame.AggregateId(new string?[] { Contact_BusinessLocationName, Contact_FacilityCode }.WhereIsNotBlank());

        // Each value is read by column name. Both spellings of the opened and closed date columns
        // are passed to TryParseDateTime. The two dates and the date of birth go through OldIsNull
        // before they are stored in nullable properties. The participating users and adverse
        // parties come from columns with the PHP_ prefix.
        return new()
        {
            Id = Context.TryParseLong("Id"),
            Contact_FirstName = Context.TryParseString("Contact_FirstName"),
            Contact_MiddleName = Context.TryParseString("Contact_MiddleName"),
            Contact_LastName = Context.TryParseString("Contact_LastName"),
            Contact_Organization = Context.TryParseString("Contact_Organization"),
            Address_Street_1 = Context.TryParseString("Address_Street_1"),
            Address_Street_2 = Context.TryParseString("Address_Street_2"),
            Address_City = Context.TryParseString("Address_City"),
            Address_Region = Context.TryParseString("Address_Region"),
            Address_PostalCode = Context.TryParseString("Address_PostalCode"),
            Address_EmailAddresses = Context.TryParsePhpAddress("Address_EmailAddresses"),
            Address_PhoneNumbers = Context.TryParsePhpAddress("Address_PhoneNumbers"),
            Matter_ReferenceCode = Context.TryParseString("Matter_ReferenceCode"),
            Matter_CustomCode = Context.TryParseString("Matter_CustomCode"),
            Matter_CaseType_1 = Context.TryParseString("Matter_CaseType_1"),
            Matter_CaseType_2 = Context.TryParseString("Matter_CaseType_2"),
            Matter_Clinic_Type = Context.TryParseString("Matter_Clinic_Type"),
            Matter_CourtCaseNumber = Context.TryParseString("Matter_CourtCaseNumber"),
            Subject = Context.TryParseString("Subject"),
            Matter_Date_Opened = Context.TryParseDateTime("Matter_Date_Opened", "Matter_DateOpened").OldIsNull(),
            Matter_Date_Closed = Context.TryParseDateTime("Matter_Date_Closed", "Matter_DateClosed").OldIsNull(),
            Matter_CloseCode = Context.TryParseString("Matter_CloseCode"),
            Matter_Location = Matter_Location,
            MatterRelatedUser_OpenedBy_UserName = Context.TryParseString("MatterRelatedUser_OpenedBy_UserName"),
            MatterRelatedUser_ClosedBy_UserName = Context.TryParseString("MatterRelatedUser_ClosedBy_UserName"),
            MatterRelatedUser_Professors = Context.TryParseCsv("TentativelyAssignedProfessors"),
            MatterRelatedUser_ParticipatingUsers = Context.TryParsePhpParticipatingUsers("PHP_Matter_ParticipatingUsers"),
            MatterNote_Note = Context.TryParseString("MatterNote_Note"),
            MatterNote_CloseNote = Context.TryParseString("MatterNote_CloseNote"),
            CustomField_MatterDisposition = Context.TryParseString("MatterCustomField_MatterDisposition"),
            CustomField_ClientRole = Context.TryParseString("MatterCustomField_ClientRole"),
            CustomField_Judge = Context.TryParseString("MatterCustomField_Judge"),
            CustomField_Court = Context.TryParseString("Contact_BusinessLocationName"),
            CustomField_SocialSecurityNumber = Context.TryParseString("MatterCustomField_SocialSecurityNumber"),
            CustomField_DateOfBirth = Context.TryParseDateOnly("MatterCustomField_DateOfBirth").OldIsNull(),
            CustomField_Gender = Context.TryParseString("MatterCustomField_Gender"),
            CustomField_Race = Context.TryParseString("MatterCustomField_Race"),
            CustomField_Income = Context.TryParseLong("MatterCustomField_Income"),
            CustomField_IncomePeriod = Context.TryParseString("MatterCustomField_IncomePeriod"),
            MatterParticipatingContact_AdverseParties = Context.TryParsePhpAverseParties("PHP_MatterParticipatingContact_AdverseParties")
        };
    }

    /// <summary>
    /// Sends QUERY and Parser to LegacyParser with the given connection details. The token defaults
    /// to none, so a caller that leaves it out can't cancel the stream.
    /// </summary>
    public static IAsyncEnumerable<ClientMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
      => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token);

    #endregion
}
