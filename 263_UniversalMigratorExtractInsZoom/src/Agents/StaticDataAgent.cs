/*
 * Produces a fixed, hard-coded set of packets that do not depend on any input rows: custom field
 * definitions for contacts, users and matters, then one contact category, then document
 * categories. GetItemsAsync walks a table of (parent table, field name, kind) tuples. It keeps a
 * tuple when at least one of the three custom-field include settings accepts that tuple's parent
 * table, and turns each kept tuple into a CustomFieldDefinitionPacket through a Frame. The contact
 * category and the document categories follow, and each is gated by its own flag. ConvertItemAsync
 * hands each item on unchanged, so the agent adds no transformation of its own. The include
 * settings are required init-only properties, so all five must be supplied when the agent is
 * constructed, before any enumeration.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.InsZoom.Agents;

/// <summary>
/// Items are typed as object because GetItemsAsync sends the Create results of three differently
/// typed Frame instances through one sequence: custom field definitions, contact categories and
/// document categories. Only a common type such as object can carry all of them. The agent keeps no
/// state besides the five include properties and caches nothing between runs. Enumerating it again
/// rebuilds the tuple table and asks every include and flag again, so a change in their answers
/// shows up on the next enumeration.
/// </summary>
class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// The property is required, has a protected getter and is init-only. It must be set in the
	/// object initializer that creates the agent, it cannot be changed afterwards, and only this
	/// class and its subclasses can read it. In GetItemsAsync it is the first of three OR-ed parent
	/// checks. It is asked about every parent table, not only contacts. If its Includes_Parent
	/// accepts MatterPacket or UserPacket, it admits those definitions too.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// This setting follows the same construction rules as the contact include. In the filter it is
	/// consulted only when the contact include has returned false for the same parent, because the
	/// || operator short-circuits. When the contact include already accepts a table, this
	/// property's answer for that table never affects the output.
	/// </summary>
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	/// <summary>
	/// This is the last of the three OR-ed checks. Its Includes_Parent is called only when both the
	/// contact and the matter include have rejected the parent. Like the others, it can admit
	/// definitions of any parent table, not only UserPacket.
	/// </summary>
	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// This setting gates the single Intake contact category. It is passed to FlagOptions.IsEnabled
	/// with false as the second argument, and the packet is emitted only when that call returns
	/// true. The check does not depend on any of the custom-field includes, so the category can be
	/// emitted even when no field definition is.
	/// </summary>
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	/// <summary>
	/// This setting gates the document-category loop through FlagOptions.IsEnabled, in the same way
	/// as the contact category flag. The two category flags are checked separately, so either, both
	/// or neither category block can appear, regardless of the field definitions.
	/// </summary>
	public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

	/// <summary>
	/// The method yields the input once, as the same reference, so one input gives exactly one
	/// output. It never drops, splits or replaces an item. It is declared async but contains no
	/// await, so its whole body runs at once on the first MoveNextAsync.
	/// </summary>
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		// No copy or wrapper is made. Whatever object GetItemsAsync yielded, such as the result of
		// a Frame's Create call, reaches the next stage in the state Create left it in.
		yield return Input;
	}

	/// <summary>
	/// This is an async iterator, so none of the body runs until the first MoveNextAsync. The tuple
	/// array is then rebuilt on every enumeration. Output order is fixed: field definitions in
	/// array order (the Contact, User and Matter regions), then the contact category, then the
	/// document categories. Kind is a string that holds either a CustomFieldDefinitionPacketKind
	/// value or a MigrationDbContextTables table name, such as CustomFieldPresetPacket or
	/// ContactPacket. It is copied into the packet's Kind as-is, and no branch here tells the two
	/// apart. CustomFieldDefinitionPacketNames.File_Number appears in both the Contact and the
	/// Matter regions, paired with a different Parent each time.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(
			string Parent,
			string Name,
			string Kind
		)[] FieldDefinitions =
		[
			#region Contact
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_HasCriminalActivity, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_IsNativeLanguage, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_IsPrimaryApplicant, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_StayAtOtherAddress, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_StayAtOtherAddress_InAustralia, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Wants_SSN_Assigned, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Alt_DateOfBirth, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Consulted_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_LastProcessedDate, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Student_Type, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Alt_Citizenship, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Alt_CountryOfBirth, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Criminal_Involvement, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Elis_Acc_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_NationalId, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_OtherName, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_OtherMiddleName, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_OtherLastName, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Other_Salutation, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Previous_Legal_First_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Previous_Legal_Last_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Previous_Legal_Middle_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Student, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Tribe_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Any_Other_Nationality, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Application_File, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Arrival_Departure_Record, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Clan_Tribe_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Firm_Issue_Date, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Gc_Approved, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_I94_Chng_Status_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_I94_Ds, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Ini_L_H_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Is_Passport_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Apd_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Gc_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Valid_Expiration_Alert, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Has_Valid_Passport, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Admitted, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Inspected, CustomFieldDefinitionPacketKind.CheckBox),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Parole_Valid_From_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Parole_Valid_To_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrival_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Valid_From_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Valid_To_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Biomtric_Scan_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fingerprint_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Gc_Valid_From_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Gc_Valid_To_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Expire_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Issue_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Visa_Expirationy_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Visa_Issue_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Renewal_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Valid_From_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat_Expir, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrival_Date_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrival_Date_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrival_Date_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Dateofbirth_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Dateofbirth_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Dateofbirth_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Hired_Date_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Hired_Date_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Hired_Date_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Control, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Renewal_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Renewal_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Renewal_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Valid_From_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Valid_From_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Valid_From_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Id_Claim_Extended, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat_Expir_Day, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat_Expir_Month, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat_Expir_Year, CustomFieldDefinitionPacketKind.Number),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Alien_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Apd_Imonthig_Stat, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Apd_Rcpt_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Co_Applicant_Travel, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Couns_City_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Couns_Stat_Country_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Id, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Experience, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fbi_Cleared_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Affidavit_Sign_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arc_No, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrival_Passport_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrive_Carrier, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Arrive_Method, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Auth_Stay_Exp_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Birth_Cer_No, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Country_Issue, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Country_Of_Nationality, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Currnt_Job_Supvised_Empls_Titles, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_From, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_From_Day, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_From_Month, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_From_Year, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_To, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_To_Day, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_To_Month, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Date_Of_Hiring_To_Year, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Denied_Visa_Type, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Departure_Carrier, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Dept_Prc_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Imonthig_Stat, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ead_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ever_Lost_Passport, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fileument, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Filing_Location, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Firm_Issue_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_First_H1B_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_First_H1B_Date_Expiry, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fngr_Prnt_Id_Num, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Former_Nationality_Country, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Gc_Imonthig_Stat, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Hired_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Hourly_Wage, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I20_Updated_By, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I20_Updated_Ts, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I20_Valid_From_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I20_Valid_To_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I212_App_Filling_Status, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I212_Form_Submission, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Appr_Rcpt_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Appr_Rcpt_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Approved_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Cmonthnts, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Rcvd_At_Govt_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Sent_To_Govt_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Status, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Valid_From_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I797_Valid_Till_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I821_App_Filling_Status, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Arrival_Place, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Departure_Place, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Fname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Info_Comonthents, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Lname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Mname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_State_Arrival, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I94_Visa_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ident_Marks, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ini_L_H_Cmonthnts, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ini_L_H_Status_Visa_Type, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Ins_File_Comonthents, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_From, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_From_Day, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_From_Month, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_From_Year, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_To, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_To_Day, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_To_Month, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Lca_Date_Of_Hiring_To_Year, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Most_Frequently_Used_Lang, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Nationality, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Native_Lang_Name, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Name_On_I94_Rec, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Nvc_Num, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Other_Vaid_Type, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passport_Fname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passport_Lname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passport_Miname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Language_Preferred, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passpt_Issuing_Country, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Provide_Receipt, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Psp_Info_Comonthents, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Re_Entry_Exp_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Resi_Since_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Specify_Other_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_State_Of_Birth, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Terminated_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Terminated_Date_Day, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Terminated_Date_Month, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Terminated_Date_Year, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Timezone, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Track_Tax, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Type_Visa, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Uscis_Rpt_No_I212, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Uscis_Rpt_No_I821, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Fname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Info_Comonthents, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Lbl_No, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Lname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Miname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Visa_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Reject_Ind, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Reject_Reason, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Request_Check, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Stamped, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Weekly_Wage, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Languages, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Place_Of_Issue, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Visa, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Fnle_Visa_Type, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_I_94_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthg_Type, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Imonthig_Stat_Others, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Number_Of_Dependnt, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passpt_Issu_Place, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passpt_Issue_Country, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Passpt_Issue_State, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Petition_Expiration, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Place, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Prev_H1B_Recpt_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Prev_H1B_Stamp, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Qualification, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, Custom_Contact_Visa_Key, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Filed_Date, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Maiden, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.File_Number, CustomFieldDefinitionPacketKind.TextLine),
			#endregion
			#region User
			new(MigrationDbContextTables.UserPacket, Custom_User_License_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.UserPacket, Custom_User_PracticeCourt, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.UserPacket, Custom_User_PracticeState, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.UserPacket, Custom_User_Signature, CustomFieldDefinitionPacketKind.TextLine),
			#endregion
			#region Matter
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_PetitionType, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Petition_Valid_Date_From, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Petition_Valid_Date_Till, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Petition_ApprovalDate, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Open_Class_Approval_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Consular_Number, CustomFieldDefinitionPacketKind.TextLine),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Receipt_Notice_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Company_SponsorId, MigrationDbContextTables.ContactPacket),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Receipt_Status, MigrationDbContextTables.CustomFieldPresetPacket),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Petition_Form_Exp_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Form_Exp_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Primary_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Approval_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Filing_Ins_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Denied_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Withdrawn_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Lca_Assign_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Lca_Effective_Till, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Person_SponsorId, MigrationDbContextTables.ContactPacket),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Receipt_Aoorival_Received_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Denial_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, Custom_Matter_Consular_Interview_Date, CustomFieldDefinitionPacketKind.Date),
			new(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.File_Number, CustomFieldDefinitionPacketKind.TextLine),
			#endregion
		];

		// Each tuple is deconstructed into three locals. Parent is used three ways: for the
		// include test, as the first argument to GetCustomFieldDefinitionId, and as Parent.Type.
		// Name is both the second id argument and the Subject. Adding a field only needs a new
		// tuple in the right region. Its position in the array sets its position in the output,
		// and the same Parent constant then drives both filtering and the id.
		foreach (var (Parent, Name, Kind) in FieldDefinitions)
		{
			// The filter works per parent table, not per field. For a given table, all three
			// includes give the same answers for every tuple, so a table's tuples are either all
			// emitted or all skipped. For example, suppose only the matter include accepts
			// MatterPacket and every other call returns false. The Contact and User regions are
			// then skipped entirely, and only the Matter tuples are yielded, including the matter
			// File_Number entry. Includes_Parent is called again for every tuple, with the same
			// parent string many times in a row.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) || Include_MatterCustomFieldDefinition.Includes_Parent(Parent) || Include_UserCustomFieldDefinition.Includes_Parent(Parent))
			{
				// Original = { ... } is a nested object initializer. It sets properties on the
				// object that Original already references rather than assigning a new one, and
				// Parent = { Type = Parent } works the same way. Both objects must therefore
				// already exist once the Frame is constructed, or the assignment throws a
				// NullReferenceException. For the tuple (ContactPacket,
				// Custom_Contact_HasCriminalActivity, CheckBox), the packet gets Id =
				// GetCustomFieldDefinitionId(ContactPacket, Custom_Contact_HasCriminalActivity),
				// Kind = CheckBox, Subject = that name and Parent.Type = ContactPacket. The Create
				// result is yielded, not the Frame.
				yield return new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = GetCustomFieldDefinitionId(Parent, Name),
						Kind = Kind,
						Subject = Name,
						Parent = { Type = Parent },
					}
				}.Create();
			}
		}

		// This check runs only after every field-definition tuple has been handled. Consumers
		// therefore always see the contact category after all field definitions, whatever the
		// include answers were. At most one contact category is yielded per enumeration.
		if (FlagOptions.IsEnabled(Include_ContactCategory, false))
		{
			// The Id comes from GetStaticContactCategoryIntakeId, which is called with no
			// arguments, and the Subject is the literal "Intake". The Id is not computed from the
			// Subject text, so editing the literal leaves the Id as it was. Nothing here depends
			// on input data, so repeated enumerations yield the same Id and Subject.
			yield return new Frame<ContactCategoryPacket>()
			{
				Original =
				{
					Id = GetStaticContactCategoryIntakeId(),
					Subject = "Intake",
				},
			}.Create();
		}

		// The document-category flag is evaluated only after the contact category block has
		// finished. When both flags are on, the Intake contact category is always yielded before
		// any document category.
		if (FlagOptions.IsEnabled(Include_DocumentCategory, false))
		{
			// The loop runs over a one-element array, so one packet is yielded per element, in
			// array order. Adding more constants to the array is how more fixed document
			// categories would be emitted. Nothing removes repeats, so a constant listed twice
			// would produce two packets with the same Id.
			foreach (string Id in new[] { Document_Category_Images })
			{
				// Id and ReferenceCode are both set to the same string. For
				// Document_Category_Images, both properties receive that constant's value. As with
				// the field definitions, the nested Original initializer only sets properties on
				// an existing object, so the Frame must already hold a non-null Original.
				yield return new Frame<DocumentCategoryPacket>()
				{
					Original =
					{
						Id = Id,
						ReferenceCode = Id,
					},
				}.Create();
			}
		}
	}
}
