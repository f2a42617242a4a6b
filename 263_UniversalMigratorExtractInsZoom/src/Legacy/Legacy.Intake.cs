/*
 * Builds Intake contact records from rows of a legacy database query. ListAsync passes a SQL text
 * and Parser to LegacyParser.ListAsync, which returns the results as an async stream; Parser turns
 * the current row of the context into one record. Each column goes through one of the context's
 * typed parse helpers, and every date column is also passed through OldIsNull. Contact fields that
 * have no intake column are set explicitly to empty strings, false or default.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.InsZoom.Legacy;


/// <summary>
/// Contact record filled from the intake table; it adds no members of its own beyond the overrides
/// below.
/// </summary>
internal record Intake : ContactBase
{
    /// <summary>
    /// Record equality compares EqualityContract, so an Intake never equals an instance of another
    /// ContactBase-derived type, even if every shared value matches.
    /// </summary>
    protected override Type EqualityContract => typeof(Intake);

    /// <summary>
    /// Adds nothing to the base display, so the debugger shows only what ContactBase supplies.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Reads the context's current row. Id and Firm_Id go through dedicated context helpers rather
    /// than plain parsing, and active/agreed-style flags use the Y/N boolean parser. Category
    /// becomes a long, while marital_status_id stays the raw string. The four audit fields use the
    /// context's Created_/Updated_ helpers. The block of empty strings, false and default values
    /// fills members that this table has no column for; removing one of these assignments would
    /// change what those members hold for intake records.
    /// </summary>
    private static Intake Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.ContactId(intake.id),
        IsActive = Context.TryParseBoolYN(intake.active),
        Date_Deleted = Context.TryParseDateOnly(intake.date_deleted).OldIsNull(),


        Firm_Id = Context.Firm_Id(intake.firm_id),
        Salutation = Context.TryParseString(intake.salutation),
        FirstName = Context.TryParseString(intake.first_name),
        MiddleName = Context.TryParseString(intake.middle_name),
        LastName = Context.TryParseString(intake.last_name),
        FullName = Context.TryParseString(intake.name),
        Email = Context.TryParseString(intake.email),
        Email_Alt = Context.TryParseString(intake.email2),
        Email_Other = Context.TryParseString(intake.email3),
        Phone = Context.TryParseString(intake.phone),
        Mobile = Context.TryParseString(intake.mobile),
        Postal_AttentionTo = Context.TryParseString(intake.attention_to),
        Postal_Address = Context.TryParseString(intake.full_address),
        Postal_Street_no = Context.TryParseString(intake.street_no),
        Postal_Suit_Apt_Num = Context.TryParseString(intake.suit_apt_num),
        Postal_State = Context.TryParseString(intake.state),
        Postal_City = Context.TryParseString(intake.city),
        Postal_Zip = Context.TryParseString(intake.zipcode),
        Postal_Country = Context.TryParseString(intake.country),
        Category = Context.TryParseLong(intake.category_id),
        Notes = Context.TryParseString(intake.additional_info),

        Custom_Contact_Alt_DateOfBirth = Context.TryParseDateOnly(intake.alt_date_of_birth).OldIsNull(),
        Custom_Contact_Birth_Date = Context.TryParseDateOnly(intake.birth_date).OldIsNull(),
        Custom_Contact_Consulted_Date = Context.TryParseDateOnly(intake.consulted_date).OldIsNull(),
        Custom_Contact_Agreed = Context.TryParseBoolYN(intake.agreed),

        Custom_Contact_IsNativeLanguage = Context.TryParseBoolYN(intake.is_native_language),
        Custom_Contact_IsPrimaryApplicant = Context.TryParseBoolYN(intake.is_primary_applicant),
        Custom_Contact_StayAtOtherAddress = Context.TryParseBoolYN(intake.stay_at_other_address),
        Custom_Contact_StayAtOtherAddress_InAustralia = Context.TryParseBoolYN(intake.stay_at_other_address_in_australia),
        Custom_Contact_Wants_SSN_Assigned = Context.TryParseBoolYN(intake.wants_ssn_assigned),

        Custom_Contact_Alt_Citizenship = Context.TryParseString(intake.alt_citizenship),
        Custom_Contact_Alt_CountryOfBirth = Context.TryParseString(intake.alt_country_birth),
        Custom_Contact_DriversLicense_Number = Context.TryParseString(intake.japan_drivers_license_number),
        Custom_Contact_Elis_Acc_Number = Context.TryParseString(intake.elis_acc_number),
        Custom_Contact_File_Number = Context.TryParseString(intake.file_number),
        Custom_Contact_Gender = Context.TryParseString(intake.gender),
        Custom_Contact_Language_Native = Context.TryParseString(intake.native_language),
        Custom_Contact_MaidenName = Context.TryParseString(intake.maiden_name),
        Custom_Contact_MaritalStatus_Id = Context.TryParseString(intake.marital_status_id),
        Custom_Contact_NationalId = Context.TryParseString(intake.national_id),
        Custom_Contact_Nationality = Context.TryParseString(intake.nationality),
        Custom_Contact_NickName = Context.TryParseString(intake.nick_name),
        Custom_Contact_Occupation = Context.TryParseString(intake.occupation),
        Custom_Contact_OtherName = Context.TryParseString(intake.other_name),
        Custom_Contact_OtherMiddleName = Context.TryParseString(intake.other_middle_name),
        Custom_Contact_OtherLastName = Context.TryParseString(intake.other_last_name),
        Custom_Contact_Other_Salutation = Context.TryParseString(intake.other_salutation),
        Custom_Contact_Passport_Number = Context.TryParseString(intake.passport_number),
        Custom_Contact_ReferralSource = Context.TryParseString(intake.referral_source),
        Custom_Contact_SocialSecurityNumber = Context.TryParseString(intake.social_security_number),
        Custom_Contact_Tribe_Name = Context.TryParseString(intake.tribe_name),

        Created_At = Context.Created_At(intake.created_at),
        Created_By = Context.Created_By(intake.created_by),
        Updated_At = Context.Updated_At(intake.updated_at),
        Updated_By = Context.Updated_By(intake.updated_by),

        Custom_Contact_ClaimNumber = string.Empty,
        Custom_Contact_Criminal_Involvement = string.Empty,
        Custom_Contact_Previous_Legal_First_Name = string.Empty,
        Custom_Contact_Previous_Legal_Last_Name = string.Empty,
        Custom_Contact_Previous_Legal_Middle_Name = string.Empty,
        Custom_Contact_Student = string.Empty,
        Custom_Contact_Student_Type = string.Empty,
        Office = string.Empty,
        

        Custom_Contact_HasCriminalActivity = false,
        Custom_Contact_LastProcessedDate = default,
        Date_Inactive = default,
        Date_Opened = default
    };

    /// <summary>
    /// Each row comes from the selectDistinctIntake query with ORDER BY on the id column appended,
    /// so records arrive sorted by contact id. The interpolated raw string inserts the column names
    /// into the SQL. Token is handed to LegacyParser to cancel the read.
    /// </summary>
    public static IAsyncEnumerable<Intake> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
            {selectDistinctIntake}
            ORDER BY {intake.id} 
            """, Token);
}
