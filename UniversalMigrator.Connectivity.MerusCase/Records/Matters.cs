/*
 * Record shapes for matters and what hangs off them: case files, stages, practice areas,
 * participating contacts, custom fields, activities, ledger entries, invoices, settlements,
 * incidents, accidents, damages and injuries. MatterItemJson joins a case file, an applicant
 * reference and any errors under its own id. The per-matter lists link back through Case_File_Id
 * or a matter id. Most dates and amounts stay strings; only the ledger amount and the currency
 * custom value are decimal.
 */
namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// One matter as the matter list gives it.
/// </summary>
public record MatterListJson : JsonRecord<long>;

/// <summary>
/// A matter's full record: its case file, its applicant, and the errors the service gave in place
/// of a case file it could not find.
/// </summary>
public record MatterItemJson : JsonRecord<long>
{
	public CaseFileJson? CaseFile { get; init; }
	public MatterItemJsonApplicant? Applicant { get; init; }
	public ImmutableArray<ErrorJson>? Errors { get; init; }
}

public record MatterItemJsonApplicant : JsonRecord
{
	/// <summary>
	/// A reference only, so the applicant's details come from reading that contact on its own.
	/// </summary>
	public ContactRefJson? Contact { get; init; }
}

public record ErrorJson : JsonRecord
{
	public string? ErrorType { get; init; }
	public string? ErrorMessage { get; init; }
}

public record CaseFileJson : JsonRecord<long>
{
	/// <summary>
	/// Nullable here, unlike the contact's Deleted, so an absent flag can be told from false.
	/// </summary>
	public bool? Deleted { get; init; }
	public string? File_Number { get; init; }
	public string? Case_File_Number { get; init; }
	public string? Name { get; init; }
	public string? Caption { get; init; }
	public string? Comments { get; init; }
	public string? Special_Handling_Comments { get; init; }
	/// <summary>
	/// Dates stay strings, so their format is whatever the service sends.
	/// </summary>
	public string? Date_Opened { get; init; }
	public string? Date_Closed { get; init; }
	public string? Created { get; init; }
	public string? Modified { get; init; }
	public long? Case_Status_Id { get; init; }
	public long? Case_Type_Id { get; init; }
	public string? Case_Jurisdiction { get; init; }
	public string? File_Location { get; init; }
	public string? Group_Uuid { get; init; }
	public long? Venue_Id { get; init; }
	public long? BillTo_Contact_Id { get; init; }
	public long? Invoice_Attn_Contact_Id { get; init; }
	/// <summary>
	/// Each staff slot holds one long id, or null when the slot is absent.
	/// </summary>
	public long? Attorney_4 { get; init; }
	public long? Attorney_Handling { get; init; }
	public long? Attorney_Responsible { get; init; }
	public long? Hearing_Rep { get; init; }
	public long? Paralegal_Handling { get; init; }
	public long? Secretary_Handling { get; init; }
	public long? Senior_Associate_Handling { get; init; }
	public long? Staff_4 { get; init; }
}

public record MatterStageListJson : JsonRecord<long>
{
	public string? Slug { get; init; }
	public string? Status { get; init; }
}

public record PracticeAreaListJson : JsonRecord<long>
{
	public string? Name { get; init; }
}

/// <summary>
/// A contact's part in a matter; <see cref="MatterId"/> is the matter the list was read under.
/// </summary>
public record MatterParticipatingContactListJson : JsonRecord<long>
{
	public long? MatterId { get; init; }
	public long? ContactId { get; init; }
	public long? MatterParticipatingContactRoleId { get; init; }
	public string? People_Type_Detail { get; init; }
	public string? Notes { get; init; }
	public string? Testimony { get; init; }
}

public record MatterCustomFieldDefinitionJson : JsonRecord<long>
{
	public string? Type_Name { get; init; }
	/// <summary>
	/// Nullable flags and order, so an absent value is null rather than false or 0.
	/// </summary>
	public bool? Is_Active { get; init; }
	public bool? Deleted { get; init; }
	public int? Display_Order { get; init; }
	public string? Merge_Code { get; init; }
	public string? Description { get; init; }
	public string? Internal_Identifier { get; init; }
	public string? Created { get; init; }
	public string? Modified { get; init; }
}

public record MatterCustomFieldValueJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
	/// <summary>
	/// Field_Id is a long, the id type of MatterCustomFieldDefinitionJson, and the record offers
	/// one Data_ property per kind of value.
	/// </summary>
	public long? Field_Id { get; init; }
	public bool? Data_Boolean { get; init; }
	/// <summary>
	/// A decimal keeps currency exact in base ten, where the double of Data_Double would hold 0.1
	/// only approximately.
	/// </summary>
	public decimal? Data_Currency { get; init; }
	/// <summary>
	/// The date-time value stays a string, unlike the typed currency and double columns.
	/// </summary>
	public string? Data_DateTime { get; init; }
	public double? Data_Double { get; init; }
	public string? Data_VarChar { get; init; }
	public string? Created { get; init; }
	public string? Modified { get; init; }
}

/// <summary>
/// One entry of a matter's activity list; <see cref="From_Matter_Id"/> is the matter the list was
/// read under.
/// </summary>
public record ActivityListJson : JsonRecord<long>
{
	public long? From_Matter_Id { get; init; }
	public long? Case_File_Id { get; init; }
	/// <summary>
	/// Type ids are strings, the id type of ActivityTypeListJson, so they compare directly with
	/// those ids.
	/// </summary>
	public ImmutableArray<string>? ActivityTypeIds { get; init; }
	public string? Message_Id { get; init; }
	public string? DocumentId { get; init; }
	public string? Filename { get; init; }
	public string? Description { get; init; }
	public DateTimeOffset? Created { get; init; }
	public long? UserId { get; init; }
	public long? Task_Id { get; init; }
}

/// <summary>
/// Keyed by string, as is InvoiceSyncJson; the other records here use long ids.
/// </summary>
public record ActivityTypeListJson : JsonRecord<string>
{
	public string? Name { get; init; }
}

/// <summary>
/// One entry of a matter's ledger.
/// </summary>
public record LedgerEntryListJson : JsonRecord<long>
{
	public string? Ledger_Type_Id { get; init; }
	public long? Case_File_Id { get; init; }
	public long? Invoice_Id { get; init; }
	public long? User_Id { get; init; }
	public DateTimeOffset? Date { get; init; }
	/// <summary>
	/// A non-nullable decimal, so an absent amount reads as 0 and cents stay exact.
	/// </summary>
	public decimal Amount { get; init; }
	public string? Description { get; init; }
	public string? Created_By { get; init; }
	public bool Is_Rejected { get; init; }
	/// <summary>
	/// Hours, rate, quantity and unit cost stay strings, so any total needs them parsed first:
	/// "1.5" hours at "200" gives 300 only after conversion.
	/// </summary>
	public string? Hours { get; init; }
	public string? Hourly_Rate { get; init; }
	public string? Item_Qty { get; init; }
	public string? Unit_Cost { get; init; }
}

/// <summary>
/// An invoice as the invoice sync gives it.
/// </summary>
public record InvoiceSyncJson : JsonRecord<string>
{
	public string? Tracker { get; init; }
	public string? BillTo_Ref_Number { get; init; }
	public string? Invoice_Due_Date { get; init; }
	public string? Invoice_Delivery_Date { get; init; }
	/// <summary>
	/// Amounts are strings here, unlike the ledger's decimal Amount.
	/// </summary>
	public string? Amount { get; init; }
	public string? Amount_Due { get; init; }
	public string? Created { get; init; }
	public long? Case_File_Id { get; init; }
	public long? BillTo_Contact_Id { get; init; }
	public long? Attn_Contact_Id { get; init; }
}

/// <summary>
/// Settlements, general incidents and vehicle accidents carry only their case file link beyond
/// JsonRecord&lt;long&gt;.
/// </summary>
public record SettlementListJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
}

public record GeneralIncidentListJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
}

public record VehicleAccidentListJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
}

public record DamageListJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
	/// <summary>
	/// All amounts and the date are strings, as received.
	/// </summary>
	public string? Amount { get; init; }
	public string? Adjustments { get; init; }
	public string? Amount_Demand { get; init; }
	public string? Amount_Lien { get; init; }
	public string? Amount_Paid { get; init; }
	public string? Date { get; init; }
	public string? Description { get; init; }
}

public record InjuryListJson : JsonRecord<long>
{
	public long? Case_File_Id { get; init; }
	public string? Carrier_Claim_Number { get; init; }
	public string? Date_Of_Injury { get; init; }
	public string? Eams_Case_Number { get; init; }
	public string? Q1_Injury_Description_Text { get; init; }
	/// <summary>
	/// Ten separate id properties rather than an array, so reading all the descriptions means
	/// naming each one.
	/// </summary>
	public long? Q1_Injury_Description_1_Id { get; init; }
	public long? Q1_Injury_Description_2_Id { get; init; }
	public long? Q1_Injury_Description_3_Id { get; init; }
	public long? Q1_Injury_Description_4_Id { get; init; }
	public long? Q1_Injury_Description_5_Id { get; init; }
	public long? Q1_Injury_Description_6_Id { get; init; }
	public long? Q1_Injury_Description_7_Id { get; init; }
	public long? Q1_Injury_Description_8_Id { get; init; }
	public long? Q1_Injury_Description_9_Id { get; init; }
	public long? Q1_Injury_Description_10_Id { get; init; }
	public string? Q1_Location { get; init; }
	public string? Q1_Occupation { get; init; }
	public string? Q2_Injury_Occurrence { get; init; }
}
