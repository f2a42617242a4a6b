/*
 * Defines a shared base for the InsZoom extraction agents. It streams every legacy row of the
 * agent's data type from the legacy database, and gives derived agents the custom-field keys and
 * id builders they need to name target records. Each id builder joins a prefix from Strings with
 * one or more legacy keys through Frame.PrefixId or Frame.AggregateId. Two records that must point
 * at each other therefore only agree if both sides call the same builder with the same arguments
 * in the same order. The required init properties must be set in the object initializer before the
 * agent runs, since GetItemsAsync reads LegacyDb.
 */
namespace UniversalMigrator.Extract.InsZoom.Agents;

/// <summary>
/// Generic over the row type an agent reads (TData) and its options type, which must be a reference
/// type. NoAgentArgs fixes the base extractor's argument slot, so these agents take no extra
/// per-run arguments. Each concrete agent supplies the mapping; this class only supplies the item
/// source and naming helpers.
/// </summary>
internal abstract class Agent<TData, TOptions>
	: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	#region Custom Fields: User

	/// <summary>
	/// Static fields in a generic class exist once per closed type, so each Agent&lt;TData,
	/// TOptions&gt; pair copies these values from Strings when first used. Derived agents read the
	/// keys through these short names. Any key that must match between the agent that defines a
	/// field and the agent that writes its value has to come from the same Strings entry.
	/// </summary>
	protected static readonly string
		Custom_User_PracticeCourt = Strings.Custom_User_PracticeCourt,
		Custom_User_PracticeState = Strings.Custom_User_PracticeState,
		Custom_User_Signature = Strings.Custom_User_Signature,
		Custom_User_License_Number = Strings.Custom_User_License_Number;

	#endregion
	#region Custom Fields: Contact

	/// <summary>
	/// Contact-level custom-field keys, copied from Strings in the same way as the user keys above.
	/// The names are used exactly as Strings defines them, so a renamed entry there changes every
	/// agent that writes that field.
	/// </summary>
	protected static readonly string
		Custom_Contact_Agreed = Strings.Custom_Contact_Agreed,
		Custom_Contact_Alt_Citizenship = Strings.Custom_Contact_Alt_Citizenship,
		Custom_Contact_Alt_CountryOfBirth = Strings.Custom_Contact_Alt_CountryOfBirth,
		Custom_Contact_Alt_DateOfBirth = Strings.Custom_Contact_Alt_DateOfBirth,
		Custom_Contact_Consulted_Date = Strings.Custom_Contact_Consulted_Date,
		Custom_Contact_Criminal_Involvement = Strings.Custom_Contact_Criminal_Involvement,
		Custom_Contact_Elis_Acc_Number = Strings.Custom_Contact_Elis_Acc_Number,
		Custom_Contact_HasCriminalActivity = Strings.Custom_Contact_HasCriminalActivity,
		Custom_Contact_IsNativeLanguage = Strings.Custom_Contact_IsNativeLanguage,
		Custom_Contact_IsPrimaryApplicant = Strings.Custom_Contact_IsPrimaryApplicant,
		Custom_Contact_LastProcessedDate = Strings.Custom_Contact_LastProcessedDate,
		Custom_Contact_NationalId = Strings.Custom_Contact_NationalId,
		Custom_Contact_OtherName = Strings.Custom_Contact_OtherName,
		Custom_Contact_OtherMiddleName = Strings.Custom_Contact_OtherMiddleName,
		Custom_Contact_OtherLastName = Strings.Custom_Contact_OtherLastName,
		Custom_Contact_Other_Salutation = Strings.Custom_Contact_Other_Salutation,
		Custom_Contact_Previous_Legal_First_Name = Strings.Custom_Contact_Previous_Legal_First_Name,
		Custom_Contact_Previous_Legal_Last_Name = Strings.Custom_Contact_Previous_Legal_Last_Name,
		Custom_Contact_Previous_Legal_Middle_Name = Strings.Custom_Contact_Previous_Legal_Middle_Name,
		Custom_Contact_StayAtOtherAddress = Strings.Custom_Contact_StayAtOtherAddress,
		Custom_Contact_StayAtOtherAddress_InAustralia = Strings.Custom_Contact_StayAtOtherAddress_InAustralia,
		Custom_Contact_Student = Strings.Custom_Contact_Student,
		Custom_Contact_Student_Type = Strings.Custom_Contact_Student_Type,
		Custom_Contact_Tribe_Name = Strings.Custom_Contact_Tribe_Name,
		Custom_Contact_Wants_SSN_Assigned = Strings.Custom_Contact_Wants_SSN_Assigned;

	#endregion
	#region Custom Fields: Matter

	/// <summary>
	/// Matter-level custom-field keys. As with the other groups, the value comes only from Strings,
	/// and this class adds nothing to it.
	/// </summary>
	protected static readonly string
		Custom_Matter_PetitionType = Strings.Custom_Matter_PetitionType,
		Custom_Matter_Petition_Valid_Date_From = Strings.Custom_Matter_Petition_Valid_Date_From,
		Custom_Matter_Petition_Valid_Date_Till = Strings.Custom_Matter_Petition_Valid_Date_Till,
		Custom_Matter_Petition_ApprovalDate = Strings.Custom_Matter_Petition_ApprovalDate,
		Custom_Matter_Open_Class_Approval_Date = Strings.Custom_Matter_Open_Class_Approval_Date,
		Custom_Matter_Consular_Number = Strings.Custom_Matter_Consular_Number,
		Custom_Matter_Receipt_Notice_Date = Strings.Custom_Matter_Receipt_Notice_Date,
		Custom_Matter_Company_SponsorId = Strings.Custom_Matter_Company_SponsorId,
		Custom_Matter_Receipt_Status = Strings.Custom_Matter_Receipt_Status,
		Custom_Matter_Petition_Form_Exp_Date = Strings.Custom_Matter_Petition_Form_Exp_Date,
		Custom_Matter_Form_Exp_Date = Strings.Custom_Matter_Form_Exp_Date,
		Custom_Matter_Primary_Date = Strings.Custom_Matter_Primary_Date,
		Custom_Matter_Approval_Date = Strings.Custom_Matter_Approval_Date,
		Custom_Matter_Filing_Ins_Date = Strings.Custom_Matter_Filing_Ins_Date,
		Custom_Matter_Denied_Date = Strings.Custom_Matter_Denied_Date,
		Custom_Matter_Withdrawn_Date = Strings.Custom_Matter_Withdrawn_Date,
		Custom_Matter_Lca_Assign_Date = Strings.Custom_Matter_Lca_Assign_Date,
		Custom_Matter_Lca_Effective_Till = Strings.Custom_Matter_Lca_Effective_Till,
		Custom_Matter_Person_SponsorId = Strings.Custom_Matter_Person_SponsorId,
		Custom_Matter_Receipt_Aoorival_Received_Date = Strings.Custom_Matter_Receipt_Aoorival_Received_Date,
		Custom_Matter_Denial_Date = Strings.Custom_Matter_Denial_Date,
		Custom_Matter_Consular_Interview_Date = Strings.Custom_Matter_Consular_Interview_Date;

	#endregion
	#region Custom Fields: Contact (V2)

	/// <summary>
	/// A second, larger set of contact custom-field keys. Several fields come as a full value plus
	/// separate _Day, _Month and _Year keys. A derived agent can write a date both whole and split,
	/// and each part needs its own key here.
	/// </summary>
	protected static readonly string
		Custom_Contact_Is_I94_Ds = Strings.Custom_Contact_Is_I94_Ds,
		Custom_Contact_Is_Gc_Approved = Strings.Custom_Contact_Is_Gc_Approved,
		Custom_Contact_Is_Ini_L_H_Alert = Strings.Custom_Contact_Is_Ini_L_H_Alert,
		Custom_Contact_Is_Clan_Tribe_Name = Strings.Custom_Contact_Is_Clan_Tribe_Name,
		Custom_Contact_Is_Firm_Issue_Date = Strings.Custom_Contact_Is_Firm_Issue_Date,
		Custom_Contact_Is_Application_File = Strings.Custom_Contact_Is_Application_File,
		Custom_Contact_Is_Any_Other_Nationality = Strings.Custom_Contact_Is_Any_Other_Nationality,
		Custom_Contact_Is_I94_Chng_Status_Alert = Strings.Custom_Contact_Is_I94_Chng_Status_Alert,
		Custom_Contact_Is_Arrival_Departure_Record = Strings.Custom_Contact_Is_Arrival_Departure_Record,
		Custom_Contact_Is_Passport_Expiration_Alert = Strings.Custom_Contact_Is_Passport_Expiration_Alert,
		Custom_Contact_Parole_Valid_From_Date = Strings.Custom_Contact_Parole_Valid_From_Date,
		Custom_Contact_Parole_Valid_To_Date = Strings.Custom_Contact_Parole_Valid_To_Date,
		Custom_Contact_Alien_Number = Strings.Custom_Contact_Alien_Number,
		Custom_Contact_Apd_Imonthig_Stat = Strings.Custom_Contact_Apd_Imonthig_Stat,
		Custom_Contact_Apd_Rcpt_Number = Strings.Custom_Contact_Apd_Rcpt_Number,
		Custom_Contact_Arrival_Date = Strings.Custom_Contact_Arrival_Date,
		Custom_Contact_Arrival_Date_Day = Strings.Custom_Contact_Arrival_Date_Day,
		Custom_Contact_Arrival_Date_Month = Strings.Custom_Contact_Arrival_Date_Month,
		Custom_Contact_Arrival_Date_Year = Strings.Custom_Contact_Arrival_Date_Year,
		Custom_Contact_Co_Applicant_Travel = Strings.Custom_Contact_Co_Applicant_Travel,
		Custom_Contact_Couns_City_Name = Strings.Custom_Contact_Couns_City_Name,
		Custom_Contact_Couns_Stat_Country_Name = Strings.Custom_Contact_Couns_Stat_Country_Name,
		Custom_Contact_Ead_Id = Strings.Custom_Contact_Ead_Id,
		Custom_Contact_Ead_Valid_From_Date = Strings.Custom_Contact_Ead_Valid_From_Date,
		Custom_Contact_Ead_Valid_To_Date = Strings.Custom_Contact_Ead_Valid_To_Date,
		Custom_Contact_Experience = Strings.Custom_Contact_Experience,
		Custom_Contact_Fbi_Cleared_Date = Strings.Custom_Contact_Fbi_Cleared_Date,
		Custom_Contact_Affidavit_Sign_Date = Strings.Custom_Contact_Affidavit_Sign_Date,
		Custom_Contact_Apd_Valid_Expiration_Alert = Strings.Custom_Contact_Apd_Valid_Expiration_Alert,
		Custom_Contact_Arc_No = Strings.Custom_Contact_Arc_No,
		Custom_Contact_Arrival_Passport_Number = Strings.Custom_Contact_Arrival_Passport_Number,
		Custom_Contact_Arrive_Carrier = Strings.Custom_Contact_Arrive_Carrier,
		Custom_Contact_Arrive_Method = Strings.Custom_Contact_Arrive_Method,
		Custom_Contact_Auth_Stay_Exp_Date = Strings.Custom_Contact_Auth_Stay_Exp_Date,
		Custom_Contact_Biomtric_Scan_Date = Strings.Custom_Contact_Biomtric_Scan_Date,
		Custom_Contact_Birth_Cer_No = Strings.Custom_Contact_Birth_Cer_No,
		Custom_Contact_Country_Issue = Strings.Custom_Contact_Country_Issue,
		Custom_Contact_Country_Of_Nationality = Strings.Custom_Contact_Country_Of_Nationality,
		Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title = Strings.Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title,
		Custom_Contact_Currnt_Job_Supvised_Empls_Titles = Strings.Custom_Contact_Currnt_Job_Supvised_Empls_Titles,
		Custom_Contact_Date_Of_Hiring_From = Strings.Custom_Contact_Date_Of_Hiring_From,
		Custom_Contact_Date_Of_Hiring_From_Day = Strings.Custom_Contact_Date_Of_Hiring_From_Day,
		Custom_Contact_Date_Of_Hiring_From_Month = Strings.Custom_Contact_Date_Of_Hiring_From_Month,
		Custom_Contact_Date_Of_Hiring_From_Year = Strings.Custom_Contact_Date_Of_Hiring_From_Year,
		Custom_Contact_Date_Of_Hiring_To = Strings.Custom_Contact_Date_Of_Hiring_To,
		Custom_Contact_Date_Of_Hiring_To_Day = Strings.Custom_Contact_Date_Of_Hiring_To_Day,
		Custom_Contact_Date_Of_Hiring_To_Month = Strings.Custom_Contact_Date_Of_Hiring_To_Month,
		Custom_Contact_Date_Of_Hiring_To_Year = Strings.Custom_Contact_Date_Of_Hiring_To_Year,
		Custom_Contact_Denied_Visa_Type = Strings.Custom_Contact_Denied_Visa_Type,
		Custom_Contact_Departure_Carrier = Strings.Custom_Contact_Departure_Carrier,
		Custom_Contact_Dept_Prc_Number = Strings.Custom_Contact_Dept_Prc_Number,
		Custom_Contact_Dateofbirth_Day = Strings.Custom_Contact_Dateofbirth_Day,
		Custom_Contact_Dateofbirth_Month = Strings.Custom_Contact_Dateofbirth_Month,
		Custom_Contact_Dateofbirth_Year = Strings.Custom_Contact_Dateofbirth_Year,
		Custom_Contact_Ead_Imonthig_Stat = Strings.Custom_Contact_Ead_Imonthig_Stat,
		Custom_Contact_Ead_Number = Strings.Custom_Contact_Ead_Number,
		Custom_Contact_Ead_Valid_Expiration_Alert = Strings.Custom_Contact_Ead_Valid_Expiration_Alert,
		Custom_Contact_Ever_Lost_Passport = Strings.Custom_Contact_Ever_Lost_Passport,
		Custom_Contact_Fileument = Strings.Custom_Contact_Fileument,
		Custom_Contact_Filing_Location = Strings.Custom_Contact_Filing_Location,
		Custom_Contact_Fingerprint_Date = Strings.Custom_Contact_Fingerprint_Date,
		Custom_Contact_Firm_Issue_Date = Strings.Custom_Contact_Firm_Issue_Date,
		Custom_Contact_First_H1B_Date = Strings.Custom_Contact_First_H1B_Date,
		Custom_Contact_First_H1B_Date_Expiry = Strings.Custom_Contact_First_H1B_Date_Expiry,
		Custom_Contact_Fngr_Prnt_Id_Num = Strings.Custom_Contact_Fngr_Prnt_Id_Num,
		Custom_Contact_Former_Nationality_Country = Strings.Custom_Contact_Former_Nationality_Country,
		Custom_Contact_Gc_Imonthig_Stat = Strings.Custom_Contact_Gc_Imonthig_Stat,
		Custom_Contact_Gc_Valid_Expiration_Alert = Strings.Custom_Contact_Gc_Valid_Expiration_Alert,
		Custom_Contact_Gc_Valid_From_Date = Strings.Custom_Contact_Gc_Valid_From_Date,
		Custom_Contact_Gc_Valid_To_Date = Strings.Custom_Contact_Gc_Valid_To_Date,
		Custom_Contact_Has_Valid_Passport = Strings.Custom_Contact_Has_Valid_Passport,
		Custom_Contact_Hired_Date = Strings.Custom_Contact_Hired_Date,
		Custom_Contact_Hired_Date_Day = Strings.Custom_Contact_Hired_Date_Day,
		Custom_Contact_Hired_Date_Month = Strings.Custom_Contact_Hired_Date_Month,
		Custom_Contact_Hired_Date_Year = Strings.Custom_Contact_Hired_Date_Year,
		Custom_Contact_Hourly_Wage = Strings.Custom_Contact_Hourly_Wage,
		Custom_Contact_I20_Updated_By = Strings.Custom_Contact_I20_Updated_By,
		Custom_Contact_I20_Updated_Ts = Strings.Custom_Contact_I20_Updated_Ts,
		Custom_Contact_I20_Valid_From_Date = Strings.Custom_Contact_I20_Valid_From_Date,
		Custom_Contact_I20_Valid_To_Date = Strings.Custom_Contact_I20_Valid_To_Date,
		Custom_Contact_I212_App_Filling_Status = Strings.Custom_Contact_I212_App_Filling_Status,
		Custom_Contact_I212_Form_Submission = Strings.Custom_Contact_I212_Form_Submission,
		Custom_Contact_I797_Appr_Rcpt_Date = Strings.Custom_Contact_I797_Appr_Rcpt_Date,
		Custom_Contact_I797_Appr_Rcpt_Number = Strings.Custom_Contact_I797_Appr_Rcpt_Number,
		Custom_Contact_I797_Approved_Date = Strings.Custom_Contact_I797_Approved_Date,
		Custom_Contact_I797_Cmonthnts = Strings.Custom_Contact_I797_Cmonthnts,
		Custom_Contact_I797_Rcvd_At_Govt_Date = Strings.Custom_Contact_I797_Rcvd_At_Govt_Date,
		Custom_Contact_I797_Sent_To_Govt_Date = Strings.Custom_Contact_I797_Sent_To_Govt_Date,
		Custom_Contact_I797_Status = Strings.Custom_Contact_I797_Status,
		Custom_Contact_I797_Valid_Expiration_Alert = Strings.Custom_Contact_I797_Valid_Expiration_Alert,
		Custom_Contact_I797_Valid_From_Date = Strings.Custom_Contact_I797_Valid_From_Date,
		Custom_Contact_I797_Valid_Till_Date = Strings.Custom_Contact_I797_Valid_Till_Date,
		Custom_Contact_I821_App_Filling_Status = Strings.Custom_Contact_I821_App_Filling_Status,
		Custom_Contact_I94_Arrival_Place = Strings.Custom_Contact_I94_Arrival_Place,
		Custom_Contact_I94_Departure_Place = Strings.Custom_Contact_I94_Departure_Place,
		Custom_Contact_I94_Fname = Strings.Custom_Contact_I94_Fname,
		Custom_Contact_I94_Info_Comonthents = Strings.Custom_Contact_I94_Info_Comonthents,
		Custom_Contact_I94_Lname = Strings.Custom_Contact_I94_Lname,
		Custom_Contact_I94_Mname = Strings.Custom_Contact_I94_Mname,
		Custom_Contact_I94_State_Arrival = Strings.Custom_Contact_I94_State_Arrival,
		Custom_Contact_I94_Valid_Expiration_Alert = Strings.Custom_Contact_I94_Valid_Expiration_Alert,
		Custom_Contact_I94_Visa_Number = Strings.Custom_Contact_I94_Visa_Number,
		Custom_Contact_Ident_Marks = Strings.Custom_Contact_Ident_Marks,
		Custom_Contact_Ini_L_H_Cmonthnts = Strings.Custom_Contact_Ini_L_H_Cmonthnts,
		Custom_Contact_Ini_L_H_Status_Visa_Type = Strings.Custom_Contact_Ini_L_H_Status_Visa_Type,
		Custom_Contact_Ins_File_Comonthents = Strings.Custom_Contact_Ins_File_Comonthents,
		Custom_Contact_Lca_Date_Of_Hiring_From = Strings.Custom_Contact_Lca_Date_Of_Hiring_From,
		Custom_Contact_Lca_Date_Of_Hiring_From_Day = Strings.Custom_Contact_Lca_Date_Of_Hiring_From_Day,
		Custom_Contact_Lca_Date_Of_Hiring_From_Month = Strings.Custom_Contact_Lca_Date_Of_Hiring_From_Month,
		Custom_Contact_Lca_Date_Of_Hiring_From_Year = Strings.Custom_Contact_Lca_Date_Of_Hiring_From_Year,
		Custom_Contact_Lca_Date_Of_Hiring_To = Strings.Custom_Contact_Lca_Date_Of_Hiring_To,
		Custom_Contact_Lca_Date_Of_Hiring_To_Day = Strings.Custom_Contact_Lca_Date_Of_Hiring_To_Day,
		Custom_Contact_Lca_Date_Of_Hiring_To_Month = Strings.Custom_Contact_Lca_Date_Of_Hiring_To_Month,
		Custom_Contact_Lca_Date_Of_Hiring_To_Year = Strings.Custom_Contact_Lca_Date_Of_Hiring_To_Year,
		Custom_Contact_Most_Frequently_Used_Lang = Strings.Custom_Contact_Most_Frequently_Used_Lang,
		Custom_Contact_Native_Lang_Name = Strings.Custom_Contact_Native_Lang_Name,
		Custom_Contact_Name_On_I94_Rec = Strings.Custom_Contact_Name_On_I94_Rec,
		Custom_Contact_Nvc_Num = Strings.Custom_Contact_Nvc_Num,
		Custom_Contact_Other_Vaid_Type = Strings.Custom_Contact_Other_Vaid_Type,
		Custom_Contact_Passport_Fname = Strings.Custom_Contact_Passport_Fname,
		Custom_Contact_Passport_Lname = Strings.Custom_Contact_Passport_Lname,
		Custom_Contact_Passport_Miname = Strings.Custom_Contact_Passport_Miname,
		Custom_Contact_Language_Preferred = Strings.Custom_Contact_Language_Preferred,
		Custom_Contact_Passpt_Issuing_Country = Strings.Custom_Contact_Passpt_Issuing_Country,
		Custom_Contact_Provide_Receipt = Strings.Custom_Contact_Provide_Receipt,
		Custom_Contact_Psp_Info_Comonthents = Strings.Custom_Contact_Psp_Info_Comonthents,
		Custom_Contact_Re_Entry_Exp_Date = Strings.Custom_Contact_Re_Entry_Exp_Date,
		Custom_Contact_Resi_Since_Date = Strings.Custom_Contact_Resi_Since_Date,
		Custom_Contact_Specify_Other_Number = Strings.Custom_Contact_Specify_Other_Number,
		Custom_Contact_State_Of_Birth = Strings.Custom_Contact_State_Of_Birth,
		Custom_Contact_Terminated_Date = Strings.Custom_Contact_Terminated_Date,
		Custom_Contact_Terminated_Date_Day = Strings.Custom_Contact_Terminated_Date_Day,
		Custom_Contact_Terminated_Date_Month = Strings.Custom_Contact_Terminated_Date_Month,
		Custom_Contact_Terminated_Date_Year = Strings.Custom_Contact_Terminated_Date_Year,
		Custom_Contact_Timezone = Strings.Custom_Contact_Timezone,
		Custom_Contact_Track_Tax = Strings.Custom_Contact_Track_Tax,
		Custom_Contact_Type_Visa = Strings.Custom_Contact_Type_Visa,
		Custom_Contact_Uscis_Rpt_No_I212 = Strings.Custom_Contact_Uscis_Rpt_No_I212,
		Custom_Contact_Uscis_Rpt_No_I821 = Strings.Custom_Contact_Uscis_Rpt_No_I821,
		Custom_Contact_Visa_Fname = Strings.Custom_Contact_Visa_Fname,
		Custom_Contact_Visa_Info_Comonthents = Strings.Custom_Contact_Visa_Info_Comonthents,
		Custom_Contact_Visa_Lbl_No = Strings.Custom_Contact_Visa_Lbl_No,
		Custom_Contact_Visa_Lname = Strings.Custom_Contact_Visa_Lname,
		Custom_Contact_Visa_Miname = Strings.Custom_Contact_Visa_Miname,
		Custom_Contact_Visa_Reject_Ind = Strings.Custom_Contact_Visa_Reject_Ind,
		Custom_Contact_Visa_Reject_Reason = Strings.Custom_Contact_Visa_Reject_Reason,
		Custom_Contact_Visa_Request_Check = Strings.Custom_Contact_Visa_Request_Check,
		Custom_Contact_Visa_Stamped = Strings.Custom_Contact_Visa_Stamped,
		Custom_Contact_Visa_Valid_Expiration_Alert = Strings.Custom_Contact_Visa_Valid_Expiration_Alert,
		Custom_Contact_Weekly_Wage = Strings.Custom_Contact_Weekly_Wage,
		Custom_Contact_Fnle_Control = Strings.Custom_Contact_Fnle_Control,
		Custom_Contact_Fnle_Languages = Strings.Custom_Contact_Fnle_Languages,
		Custom_Contact_Fnle_Place_Of_Issue = Strings.Custom_Contact_Fnle_Place_Of_Issue,
		Custom_Contact_Fnle_Visa = Strings.Custom_Contact_Fnle_Visa,
		Custom_Contact_Fnle_Visa_Expirationy_Date = Strings.Custom_Contact_Fnle_Visa_Expirationy_Date,
		Custom_Contact_Fnle_Visa_Issue_Date = Strings.Custom_Contact_Fnle_Visa_Issue_Date,
		Custom_Contact_Fnle_Visa_Type = Strings.Custom_Contact_Fnle_Visa_Type,
		Custom_Contact_I_94_Number = Strings.Custom_Contact_I_94_Number,
		Custom_Contact_I94_Admitted = Strings.Custom_Contact_I94_Admitted,
		Custom_Contact_I94_Inspected = Strings.Custom_Contact_I94_Inspected,
		Custom_Contact_I94_Renewal_Date = Strings.Custom_Contact_I94_Renewal_Date,
		Custom_Contact_I94_Renewal_Day = Strings.Custom_Contact_I94_Renewal_Day,
		Custom_Contact_I94_Renewal_Month = Strings.Custom_Contact_I94_Renewal_Month,
		Custom_Contact_I94_Renewal_Year = Strings.Custom_Contact_I94_Renewal_Year,
		Custom_Contact_I94_Valid_From_Day = Strings.Custom_Contact_I94_Valid_From_Day,
		Custom_Contact_I94_Valid_From_Date = Strings.Custom_Contact_I94_Valid_From_Date,
		Custom_Contact_I94_Valid_From_Month = Strings.Custom_Contact_I94_Valid_From_Month,
		Custom_Contact_I94_Valid_From_Year = Strings.Custom_Contact_I94_Valid_From_Year,
		Custom_Contact_Id_Claim_Extended = Strings.Custom_Contact_Id_Claim_Extended,
		Custom_Contact_Imonthg_Type = Strings.Custom_Contact_Imonthg_Type,
		Custom_Contact_Imonthig_Stat = Strings.Custom_Contact_Imonthig_Stat,
		Custom_Contact_Imonthig_Stat_Expir = Strings.Custom_Contact_Imonthig_Stat_Expir,
		Custom_Contact_Imonthig_Stat_Expir_Day = Strings.Custom_Contact_Imonthig_Stat_Expir_Day,
		Custom_Contact_Imonthig_Stat_Expir_Month = Strings.Custom_Contact_Imonthig_Stat_Expir_Month,
		Custom_Contact_Imonthig_Stat_Expir_Year = Strings.Custom_Contact_Imonthig_Stat_Expir_Year,
		Custom_Contact_Imonthig_Stat_Others = Strings.Custom_Contact_Imonthig_Stat_Others,
		Custom_Contact_Number_Of_Dependnt = Strings.Custom_Contact_Number_Of_Dependnt,
		Custom_Contact_Passpt_Issu_Place = Strings.Custom_Contact_Passpt_Issu_Place,
		Custom_Contact_Passpt_Issue_Country = Strings.Custom_Contact_Passpt_Issue_Country,
		Custom_Contact_Passpt_Issue_State = Strings.Custom_Contact_Passpt_Issue_State,
		Custom_Contact_Petition_Expiration = Strings.Custom_Contact_Petition_Expiration,
		Custom_Contact_Prev_H1B_Recpt_Number = Strings.Custom_Contact_Prev_H1B_Recpt_Number,
		Custom_Contact_Prev_H1B_Stamp = Strings.Custom_Contact_Prev_H1B_Stamp,
		Custom_Contact_Qualification = Strings.Custom_Contact_Qualification,
		Custom_Contact_Visa_Key = Strings.Custom_Contact_Visa_Key;

	#endregion
	#region Troupes

	/// <summary>
	/// Shared names for related-contact kinds and for a document category. They are kept next to
	/// the custom-field keys so agents that create and agents that reference these entries use one
	/// value.
	/// </summary>
	protected static readonly string
		Matter_Related_Contact_CoApplicant = Strings.Matter_Related_Contact_CoApplicant,
		Matter_Related_Contact_Company = Strings.Matter_Related_Contact_Company,
		Document_Category_Images = Strings.Document_Category_Images;

	#endregion

	/// <summary>
	/// Marked required with an init accessor, so an object initializer must set it when the agent
	/// is created, and it cannot change afterwards. The protected getter keeps it readable only by
	/// derived agents.
	/// </summary>
	public required Engine.Target_TimeZone_Resolved TargetTimeZone         { protected get; init; }
	/// <summary>
	/// Source of every item this agent yields. It must be set before GetItemsAsync runs, because
	/// that method calls ListAsync on it directly.
	/// </summary>
	public required LegacyDatabase                 LegacyDb                { protected get; init; }

	/// <summary>
	/// Supplies the base extractor with its input. It returns ListAsync's async sequence for TData
	/// and passes the cancellation token through, so cancelling the run also stops the legacy
	/// query.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
		LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// Builds a suffix from a two-part legacy key by joining Primary then Secondary through
	/// AggregateId. Swapping the two parts gives a different suffix, so callers must keep the tuple
	/// order the key was built with.
	/// </summary>
	protected static string GetIdSuffix((string Primary, string Secondary) Id) =>
		Frame.AggregateId(Id.Primary, Id.Secondary);

	/// <summary>
	/// The agents build user ids as AgentExtensions does, so a user and every reference to it agree.
	/// </summary>
	protected static string GetUserId(string? Id) =>
		AgentExtensions.GetUserId(Id);

	/// <summary>
	/// Puts the user-category prefix before the legacy id. Any agent that references a user
	/// category must build the id here so it matches the one the category agent produced.
	/// </summary>
	protected static string GetUserCategoryId(string Id) =>
		Frame.PrefixId(Strings.UserCategory_Prefix, Id);

	/// <summary>
	/// Unlike the prefix-based helpers, this joins the parent type and the id with AggregateId. The
	/// same field id under a different parent type therefore yields a distinct definition id, and
	/// any reference to a definition must pass the same ParentType string.
	/// </summary>
	protected static string GetCustomFieldDefinitionId(string ParentType, string Id) =>
		Frame.AggregateId(ParentType, Id);

	/// <summary>
	/// Contact ids are the contact prefix plus the legacy id. Every contact reference in the other
	/// helpers, such as the related-applicant or related-contact builders, receives a raw legacy id
	/// and does not run it through this method.
	/// </summary>
	protected static string GetContactId(string Id) =>
		Frame.PrefixId(Strings.Contact_Prefix, Id);

	protected static string GetMatterId(string Id) =>
		Frame.PrefixId(Strings.Matter_Prefix, Id);

	protected static string GetIntakeId(string Id) =>
		Frame.PrefixId(Strings.Intake_Prefix, Id);

	/// <summary>
	/// A null status is replaced with Strings.NotSpecified_Key before prefixing. Every contact with
	/// no status then maps to one shared not-specified entry, and the agent that creates statuses
	/// must also emit that entry for those references to resolve.
	/// </summary>
	protected static string GetMaritalStatusId(string? Id) =>
		Frame.PrefixId(Strings.MaritalStatus_Prefix, Id ?? Strings.NotSpecified_Key);

	/// <summary>
	/// Takes a nullable numeric key rather than a string, so the PrefixId overload used here is the
	/// one that accepts long?. Unlike GetMaritalStatusId, null is passed straight through without
	/// substitution.
	/// </summary>
	protected static string GetContactCategoryId(long? Id) =>
		Frame.PrefixId(Strings.ContactCategory_Prefix, Id);

	/// <summary>
	/// Uses ContactOffice_Prefix alone. GetOfficeId below builds a different prefix from this one
	/// plus MatterLocation_Prefix, so the two never yield the same id for one legacy key.
	/// </summary>
	protected static string GetContactOfficeId(string? Id) =>
		Frame.PrefixId(Strings.ContactOffice_Prefix, Id);

	/// <summary>
	/// The nullable id is passed to PrefixId unchanged, with no default substituted here.
	/// </summary>
	protected static string GetStudentTypePresetId(string? Id) =>
		Frame.PrefixId(Strings.StudentTypePreset_Prefix, Id);

	/// <summary>
	/// The nullable id is passed to PrefixId unchanged, with no default substituted here.
	/// </summary>
	protected static string GetContactReferralSourcePresetId(string? Id) =>
		Frame.PrefixId(Strings.ContactReferralSourcePreset_Prefix, Id);

	protected static string GetFirmSetupId(string Id) =>
		Frame.PrefixId(Strings.FirmSetup_Prefix, Id);

	protected static string GetStaticContactCategoryId(string Id) =>
		Frame.PrefixId(Strings.StaticContactCategory_Prefix, Id);

	/// <summary>
	/// Returns one fixed id, the static-contact-category prefix applied to Strings.Intake_Identity,
	/// through the same builder as every other static category. It takes no input, so every call
	/// gives the same value.
	/// </summary>
	protected static string GetStaticContactCategoryIntakeId() =>
		GetStaticContactCategoryId(Strings.Intake_Identity);

	protected static string GetCompanyId(string Id) =>
		Frame.PrefixId(Strings.Company_Prefix, Id);

	protected static string GetCommunicationId(string Id) =>
		Frame.PrefixId(Strings.Communication_Prefix, Id);

	protected static string GetDocumentCategoryId(string Id) =>
		Frame.PrefixId(Strings.DocumentCategory_Prefix, Id);

	protected static string GetDocumentId(string Id) =>
		Frame.PrefixId(Strings.Document_Prefix, Id);

	protected static string GetPetitionTypePresetId(string? Id) =>
		Frame.PrefixId(Strings.PetitionTypePreset_Prefix, Id);

	/// <summary>
	/// The prefix here is itself an aggregate of the contact-office and matter-location prefixes,
	/// with the legacy id added after it. Changing either prefix in Strings changes every office id
	/// built here, as well as every contact-office id built by GetContactOfficeId.
	/// </summary>
	protected static string GetOfficeId(string Id) =>
		Frame.PrefixId(Frame.AggregateId(Strings.ContactOffice_Prefix, Strings.MatterLocation_Prefix), Id);

	protected static string GetMatterStageId(string Id) =>
		Frame.PrefixId(Strings.MatterStage_Prefix, Id);

	/// <summary>
	/// Like GetContactCategoryId, takes a nullable numeric key and relies on the long? PrefixId
	/// overload.
	/// </summary>
	protected static string GetReceiptStatusPresetId(long? Id) =>
		Frame.PrefixId(Strings.ReceiptStatusPreset_Prefix, Id);

	protected static string GetContactCustomValueId(string Id) =>
		Frame.PrefixId(Strings.ContactCustomValue_Prefix, Id);

	protected static string GetContactRelatedSponsorId(string Id) =>
		Frame.PrefixId(Strings.ContactRelatedSponsor_Prefix, Id);

	protected static string GetNoteItemId(string Id) =>
		Frame.PrefixId(Strings.NoteItem_Prefix, Id);

	protected static string GetCommunicationAccountingId(string Id) =>
		Frame.PrefixId(Strings.CommunicationAccounting_Prefix, Id);

	/// <summary>
	/// Uses AggregateId with the prefix, contact id and user id as separate parts. The parts are
	/// not nested prefixes, so this format differs from the related-contact and related-household
	/// builders further down.
	/// </summary>
	protected static string GetContactRelatedUserId(string ContactId, string UserId) =>
		Frame.AggregateId(Strings.ContactRelatedUser_Prefix, ContactId, UserId);

	/// <summary>
	/// Unpacks the tuple and forwards it, so callers holding (ContactId, UserId) pairs get exactly
	/// the same id as the two-argument form.
	/// </summary>
	protected static string GetContactRelatedUserId((string ContactId, string UserId) Id) =>
		GetContactRelatedUserId(Id.ContactId, Id.UserId);

	/// <summary>
	/// Parent first, child second. Reversing them names a different link, so both ends of a
	/// parent/child relation must call this with the same orientation.
	/// </summary>
	protected static string GetContactRelatedApplicantId(string ParentId, string ChildId) =>
		Frame.AggregateId(Strings.ContactRelatedApplicant_Prefix, ParentId, ChildId);

	protected static string GetContactRelatedApplicantId((string ParentId, string ChildId) Id) =>
		GetContactRelatedApplicantId(Id.ParentId, Id.ChildId);

	protected static string GetContactPreferredLanguagePresetId(string? Id) =>
		Frame.PrefixId(Strings.ContactPreferredLanguagePreset_Prefix, Id);

	protected static string GetContactPreferredLanguageId(string Id) =>
		Frame.PrefixId(Strings.ContactPreferredLanguage_Prefix, Id);

	/// <summary>
	/// Forwards the (ContactId, MatterId) tuple to the two-argument overload, which keeps tuple
	/// keys and explicit arguments consistent.
	/// </summary>
	protected static string GetMatterRelatedApplicantId((string ContactId, string MatterId) Id)
	{
		var (x, y) = Id;

		return GetMatterRelatedApplicantId(x, y);
	}

	/// <summary>
	/// Builds the id in two steps instead of with one AggregateId call. The contact and matter ids
	/// are prefixed together first, and then the applicant prefix is put before the result. It
	/// reuses ContactRelatedApplicant_Prefix, so a change to that prefix in Strings also changes
	/// every contact-related applicant id.
	/// </summary>
	protected static string GetMatterRelatedApplicantId(string ContactId, string MatterId)
	{
		// Contact id acts as the prefix and matter id as the value, so argument order decides the
		// id. The pair (c1, m1) gives the inner part PrefixId(c1, m1), which differs from
		// PrefixId(m1, c1).
		var related     = Frame.PrefixId(ContactId, MatterId);
		// The relation-type prefix is applied last, to the combined pair, so it ends up outermost
		// in the final id.
		var @object     = Frame.PrefixId(Strings.ContactRelatedApplicant_Prefix, related);

		return @object;
	}

	/// <summary>
	/// Forwards the (TaskId, UserId) tuple to the two-argument form so both entry points agree.
	/// </summary>
	protected static string GetTaskEntryId((string TaskId, string UserId) Id)
	{
		var (x, y) = Id;

		return GetTaskEntryId(x, y);
	}

	/// <summary>
	/// Nests the ids the same way as the matter-applicant builder: task and user are prefixed
	/// together, and then the task-entry prefix wraps them. A task assigned to several users gets
	/// one id per user.
	/// </summary>
	protected static string GetTaskEntryId(string TaskId, string UserId)
	{
		// TaskId is the inner prefix here. Swapping it with UserId would give ids that no longer
		// match those built elsewhere for the same entry.
		var related = Frame.PrefixId(TaskId, UserId);
		var @object = Frame.PrefixId(Strings.TaskEntry_Prefix, related);

		return @object;
	}

	/// <summary>
	/// Document images get their own prefix, separate from GetDocumentId, so an image and its
	/// document never share an id even when the legacy key is the same.
	/// </summary>
	protected static string GetDocumentImageId(string Id) =>
		Frame.PrefixId(Strings.DocumentImage_Prefix, Id);

	/// <summary>
	/// Tuple form of the related-contact builder. It forwards the parts in order so both overloads
	/// yield the same id.
	/// </summary>
	protected static string GetContactRelatedContactId((string ParentId, string ChildId) Id)
	{
		var (x, y) = Id;
		return GetContactRelatedContactId(x, y);
	}

	/// <summary>
	/// Parent and child are nested with PrefixId, and then the related-contact prefix wraps them. A
	/// link from A to B and a link from B to A are two distinct ids.
	/// </summary>
	protected static string GetContactRelatedContactId(string ParentId, string ChildId)
	{
		// ParentId is the inner prefix, which fixes the direction of the relation encoded in the
		// id.
		var related = Frame.PrefixId(ParentId, ChildId);
		var @object = Frame.PrefixId(Strings.ContactRelatedContact_Prefix, related);

		return @object;
	}

	/// <summary>
	/// Tuple form of the household builder. It forwards its parts unchanged.
	/// </summary>
	protected static string GetContactRelatedHouseholdId((string ParentId, string ChildId) Id)
	{
		var (x, y) = Id;
		return GetContactRelatedHouseholdId(x, y);
	}

	/// <summary>
	/// Same nesting as the related-contact builder, but with the household prefix. The same
	/// parent/child pair can carry both a contact link and a household link without the two ids
	/// clashing.
	/// </summary>
	protected static string GetContactRelatedHouseholdId(string ParentId, string ChildId)
	{
		// Parent before child, so the id records which contact heads the household relation.
		var related = Frame.PrefixId(ParentId, ChildId);
		var @object = Frame.PrefixId(Strings.ContactRelatedHousehold_Prefix, related);

		return @object;
	}

	/// <summary>
	/// Forwards the four-part tuple in field order: step, matter, display order, then sub-order.
	/// </summary>
	protected static string GetMatterTaskEntryId((string StepId, string MatterId, long? DisplayOrder, long? SubDisplayOrder) Id)
	{
		// Deconstruction follows tuple position, not name, so these parts must stay in the order
		// the overload below expects.
		var (x, y, z, w) = Id;
		return GetMatterTaskEntryId(x, y, z, w);
	}

	/// <summary>
	/// Joins the prefix, step id, matter id and both ordering numbers as separate AggregateId
	/// parts. The numbers are turned into text by interpolation, and a null long? becomes an empty
	/// string. Step S, matter M, order 3 and sub-order null therefore give the parts "S", "M", "3"
	/// and "". Two entries that differ only in sub-order, such as null versus 0, get different ids
	/// because "" and "0" differ.
	/// </summary>
	protected static string GetMatterTaskEntryId(string StepId, string MatterId, long? DisplayOrder, long? SubDisplayOrder) =>
		Frame.AggregateId(Strings.MatterTaskEntry_Prefix, StepId, MatterId
			, $"{DisplayOrder}", $"{SubDisplayOrder}"
			);

	/// <summary>
	/// Forwards the (MatterId, UserId) tuple to the two-argument overload.
	/// </summary>
	protected static string GetMatterRelatedManagerId((string MatterId, string UserId) Id)
	{
		var (x, y) = Id;

		return GetMatterRelatedManagerId(x, y);
	}

	/// <summary>
	/// Uses AggregateId with prefix, matter and user as separate parts, the same flat style as the
	/// contact-related-user builder. It does not use nested prefixes.
	/// </summary>
	protected static string GetMatterRelatedManagerId(string MatterId, string UserId) =>
		Frame.AggregateId(Strings.MatterRelatedManager_Prefix, MatterId, UserId);

	/// <summary>
	/// Matter communications have their own prefix, distinct from GetCommunicationId. The same
	/// legacy communication key can therefore name one record under each kind without the ids
	/// colliding.
	/// </summary>
	protected static string GetMatterCommunicationId(string Id) =>
		Frame.PrefixId(Strings.MatterCommunication_Prefix, Id);

	/// <summary>
	/// Forwards the (MatterId, CompanyId) tuple to the two-argument overload.
	/// </summary>
	protected static string GetMatterRelatedCompanyId((string MatterId, string CompanyId) Id)
	{
		var (x, y) = Id;
		return GetMatterRelatedCompanyId(x, y);
	}

	/// <summary>
	/// Nested style like the related-applicant builder, with matter first and company second. The
	/// related-company prefix is applied last to the combined pair.
	/// </summary>
	protected static string GetMatterRelatedCompanyId(string MatterId, string CompanyId)
	{
		// MatterId is the inner prefix. Calling this with the arguments reversed gives a different
		// id that no other builder produces for the same link.
		var related = Frame.PrefixId(MatterId, CompanyId);
		var @object = Frame.PrefixId(Strings.MatterRelatedCompany_Prefix, related);

		return @object;
	}
}
