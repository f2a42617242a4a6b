/*
 * Immutable data shape that System.Text.Json fills from a JSON case record. The case_id and
 * matter_uuid keys land in the Id and Uuid members defined by the UuidBase<long> base. The
 * remaining properties bind by name under whatever serializer options are in use. Nearly every
 * field is nullable, so a key that is missing or null leaves its property null rather than failing
 * the read. Lookups, addresses, user and matter references and party lists bind to their own JSON
 * record types, while notes, events, tasks and documents stay untyped.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record MatterJson : UuidBase<long>
{
    /// <summary>
    /// Renames the base Id for binding, so the JSON key case_id, not "Id", supplies the numeric
    /// identifier the base record works with.
    /// </summary>
    [JsonPropertyName("case_id")]
    public override long Id { get; init; }

    /// <summary>
    /// Overridden only to carry the matter_uuid JSON name. Reads and writes pass straight through
    /// to base.Uuid, so the base record's storage stays the single place the value lives.
    /// </summary>
    [JsonPropertyName("matter_uuid")]
    public override string Uuid
    {
        get => base.Uuid;
        init => base.Uuid = value;
    }

    /// <summary>
    /// A nullable ImmutableArray is null when the key was absent or null, which is distinct from an
    /// empty array. Readers must check HasValue before using .Value, and the same holds for every
    /// array property below.
    /// </summary>
    public ImmutableArray<LookupValueJson>? Additional_Assistance { get; init; }
    public ImmutableArray<AdversePartyJson>? Adverse_Parties { get; init; }
    public ImmutableArray<NonAdversePartyJson>? Non_Adverse_Parties { get; init; }
    public ImmutableArray<AssignmentJson>? Assignments { get; init; }
    public ImmutableArray<MatterReferenceJson>? Associated_Cases { get; init; }
    public string? Birth_City { get; init; }
    public LookupValueJson? Birth_Country { get; init; }
    public string? Birth_State { get; init; }
    public string? Case_Number { get; init; }
    public string? Case_Email_Address { get; init; }
    public string? Case_Profile_Url { get; init; }
    public LookupValueJson? Case_Disposition { get; init; }
    public ImmutableArray<LookupValueJson>? Case_Restrictions { get; init; }
    public LookupValueJson? Case_Status { get; init; }
    public LookupValueJson? Case_Type { get; init; }
    public string? Cause_Number { get; init; }
    public LookupValueJson? Citizenship { get; init; }
    public LookupValueJson? Citizenship_Country { get; init; }
    public AddressJson? Client_Address_Home { get; init; }
    public AddressJson? Client_Address_Mailing { get; init; }
    public string? Client_Email_Address { get; init; }
    public string? Client_Full_Name { get; init; }
    public LookupValueJson? Client_Gender { get; init; }
    public long? Client_Id { get; init; }
    public LookupValueJson? Close_Reason { get; init; }
    public LookupValueJson? Country_Of_Origin { get; init; }
    public LookupValueJson? Country_Of_Dispute { get; init; }
    public LookupValueJson? Country_Of_Residence { get; init; }
    public LookupValueJson? Current_Living_Situation { get; init; }
    public DateOnly? Date_Closed { get; init; }
    /// <summary>
    /// DateOnly fields hold calendar dates only, with no time of day or offset.
    /// </summary>
    public DateOnly? Date_Opened { get; init; }
    public DateOnly? Date_Rejected { get; init; }
    public DateOnly? Date_Of_Birth { get; init; }
    public DateOnly? Date_Of_Appointment_Retention { get; init; }
    public bool? Disabled { get; init; }
    public LookupValueJson? Dob_Status { get; init; }
    public string? Drivers_License { get; init; }
    public LookupValueJson? Employment_Status { get; init; }
    public LookupValueJson? Ethnicity { get; init; }
    public string? External_Id { get; init; }
    public string? Eye_Color { get; init; }
    /// <summary>
    /// Each phone has a number, a free-text note and a nullable safe flag. The Fax, Home, Mobile,
    /// Other and Work groups all follow this same three-field pattern.
    /// </summary>
    public string? Fax_Phone { get; init; }
    public string? Fax_Phone_Note { get; init; }
    public bool? Fax_Phone_Safe { get; init; }
    public string? First { get; init; }
    public string? Hair_Color { get; init; }
    public string? Height { get; init; }
    public LookupValueJson? Highest_Education { get; init; }
    public string? Home_Phone { get; init; }
    public string? Home_Phone_Note { get; init; }
    public bool? Home_Phone_Safe { get; init; }
    public LookupValueJson? How_Referred { get; init; }
    public LookupValueJson? Hud_Ami_Category { get; init; }
    public LookupValueJson? Hud_Entity_Poverty_Band { get; init; }
    public LookupValueJson? Hud_Statewide_Poverty_Band { get; init; }
    public LookupValueJson? Immigration_Status { get; init; }
    public LookupValueJson? Income_ChangeType { get; init; }
    public DateOnly? Intake_Date { get; init; }
    public LookupValueJson? Intake_Program { get; init; }
    public LookupValueJson? Intake_Type { get; init; }
    public UserReferenceJson? Intake_User { get; init; }
    public LookupValueJson? Language { get; init; }
    public string? Last { get; init; }
    public MatterReferenceJson? Lead_Case { get; init; }
    public LookupValueJson? Legal_Problem_Category { get; init; }
    public LookupValueJson? Legal_Problem_Code { get; init; }
    public LookupValueJson? Level_Of_Expertise { get; init; }
    public LookupValueJson? Marital_Status { get; init; }
    public string? Middle { get; init; }
    public LookupValueJson? Military_Service { get; init; }
    public string? Mobile_Phone { get; init; }
    public string? Mobile_Phone_Note { get; init; }
    public bool? Mobile_Phone_Safe { get; init; }
    public string? Other_Phone { get; init; }
    public string? Other_Phone_Note { get; init; }
    public bool? Other_Phone_Safe { get; init; }
    public LookupValueJson? Preferred_Phone_Number { get; init; }
    public LookupValueJson? Preferred_Spoken_Language { get; init; }
    public LookupValueJson? Preferred_Written_Language { get; init; }
    public LookupValueJson? Prefix { get; init; }
    public DateOnly? Prescreen_Date { get; init; }
    public LookupValueJson? Prescreen_Program { get; init; }
    public LookupValueJson? Prescreen_Screening_Status { get; init; }
    public UserReferenceJson? Prescreen_User { get; init; }
    public ImmutableArray<LookupValueJson>? Priorities { get; init; }
    public ImmutableArray<LookupValueJson>? Pro_Bono_Appropriate_Volunteer { get; init; }
    public LookupValueJson? Pro_Bono_Engagement_Type { get; init; }
    public LookupValueJson? Pro_Bono_Opportunity_Status { get; init; }
    public ImmutableArray<LookupValueJson>? Pro_Bono_Skills_Developed { get; init; }
    public LookupValueJson? Pro_Bono_Time_Commitment { get; init; }
    public LookupValueJson? Race { get; init; }
    public ImmutableArray<CompanyReferenceJson>? Referring_Organizations { get; init; }
    /// <summary>
    /// Unlike the other flags this bool is not nullable, so a missing key deserializes to false and
    /// cannot be told apart from an explicit false.
    /// </summary>
    public bool Rejected { get; init; }
    /// <summary>
    /// A free-text Rejected_Reason and a lookup Rejection_Reason are both kept, and neither is
    /// derived from the other here.
    /// </summary>
    public string? Rejected_Reason { get; init; }
    public LookupValueJson? Rejection_Reason { get; init; }
    public LookupValueJson? School_Status { get; init; }
    public string? Ssn { get; init; }
    public string? Suffix { get; init; }
    public DateOnly? Trial_Date { get; init; }
    public bool? Veteran { get; init; }
    public bool? Victim_Of_Domestic_Violence { get; init; }
    public string? Visa_Number { get; init; }
    public string? Weight { get; init; }
    public string? Work_Phone { get; init; }
    public string? Work_Phone_Note { get; init; }
    public bool? Work_Phone_Safe { get; init; }

    /// <summary>
    /// Contacts are typed, but the four collections after it hold object. System.Text.Json fills
    /// these with JsonElement values, so consumers must inspect the raw JSON themselves.
    /// </summary>
    public ImmutableArray<MatterParticipatingContactJson>? Contacts { get; init; }
    public ImmutableArray<object>? Notes { get; init; }
    public ImmutableArray<object>? Events { get; init; }
    public ImmutableArray<object>? Tasks { get; init; }
    public ImmutableArray<object>? Documents { get; init; }

    #region ToString

    /// <summary>
    /// Adds nothing of its own: the debugger display comes entirely from the base record, so none
    /// of the matter fields declared above appear in it.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #endregion
}
