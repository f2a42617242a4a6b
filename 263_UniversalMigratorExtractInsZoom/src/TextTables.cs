// The text of these tables is not in this repository: the queries, table and column names of the
// InsZoom reader, and the id prefixes, custom field names and other texts of its agents. Each
// constant or accessor gives its own name.
namespace UniversalMigrator.Extract.InsZoom
{
	/// <summary>The queries of the document, firm and user rows, and their column names.</summary>
	internal static class Queries
	{
		/// <summary>
		/// Sits directly in Queries rather than in a nested class, so callers reach it as
		/// Queries.ListByContact_Category; its value, "ListByContact_Category", is a different
		/// string from Names.Contact_Category, although the two names share an ending.
		/// </summary>
		public const string ListByContact_Category = nameof(ListByContact_Category);

		/// <summary>
		/// Each nested class groups the names for one record type, which lets the same member name,
		/// such as GetAll, appear once per class: Queries.Document.GetAll and
		/// Queries.FirmSetup.GetAll are separate constants.
		/// </summary>
		internal static class ContactRelatedUser
		{
			/// <summary>
			/// Like every GetAll below, its value is just "GetAll", so the string alone doesn't
			/// tell the classes apart; only the qualified member name does.
			/// </summary>
			public const string GetAll = nameof(GetAll);
			/// <summary>
			/// nameof yields the simple name, so this is "User_Id", with no ContactRelatedUser part
			/// in front.
			/// </summary>
			public const string User_Id = nameof(User_Id);
		}

		/// <summary>
		/// Within Queries, this nested name hides any outer type called Document, so code written
		/// inside Queries that needs such a type has to qualify it; code outside reaches this class
		/// only as Queries.Document.
		/// </summary>
		internal static class Document
		{
			/// <summary>
			/// Description, FileName, FilePath and FileSize name columns of the document rows;
			/// FileName and FilePath appear again under DocumentImage with exactly the same values.
			/// </summary>
			public const string Description = nameof(Description);
			public const string FileName = nameof(FileName);
			public const string FilePath = nameof(FilePath);
			public const string FileSize = nameof(FileSize);
			/// <summary>
			/// Folder_Id is declared here and again under DocumentCategory. Both constants hold
			/// "Folder_Id", yet they stay separate members, so either can be changed without the
			/// other.
			/// </summary>
			public const string Folder_Id = nameof(Folder_Id);
			public const string GetAll = nameof(GetAll);
			/// <summary>
			/// Id is the plain string "Id". It differs from Columns.IdColumn, whose value is
			/// "IdColumn", and from intake.id, whose value is the lower-case "id".
			/// </summary>
			public const string Id = nameof(Id);
		}

		/// <summary>
		/// The category rows keep three names: their query, Folder_Id (equal in value to the one in
		/// Queries.Document) and Subject.
		/// </summary>
		internal static class DocumentCategory
		{
			public const string Folder_Id = nameof(Folder_Id);
			public const string GetAll = nameof(GetAll);
			public const string Subject = nameof(Subject);
		}

		/// <summary>
		/// The image rows have FolderPath besides FileName and FilePath, and ImageTag, which
		/// neither Document nor DocumentCategory has.
		/// </summary>
		internal static class DocumentImage
		{
			public const string FileName = nameof(FileName);
			public const string FilePath = nameof(FilePath);
			public const string FolderPath = nameof(FolderPath);
			public const string GetAll = nameof(GetAll);
			/// <summary>
			/// Members are in ordinal order, which puts GetAll before ImageTag; order within these
			/// classes has no effect on any value.
			/// </summary>
			public const string ImageTag = nameof(ImageTag);
		}

		/// <summary>
		/// Firm_Id is "Firm_Id" while intake.firm_id is "firm_id"; string equality in C# is
		/// case-sensitive by default, so the two don't compare equal.
		/// </summary>
		internal static class FirmSetup
		{
			public const string Contact_Category_Rowid = nameof(Contact_Category_Rowid);
			public const string Firm_Id = nameof(Firm_Id);
			public const string GetAll = nameof(GetAll);
			/// <summary>
			/// RootFilePath, FilePath (under Document and DocumentImage) and FolderPath (under
			/// DocumentImage) are the path names of Queries. Each holds its identifier, so FilePath
			/// in both classes is the same "FilePath".
			/// </summary>
			public const string RootFilePath = nameof(RootFilePath);
		}
	}
}

namespace UniversalMigrator.Extract.InsZoom
{
	/// <summary>The id prefixes, custom field names and fixed names of the agents.</summary>
	internal static class Strings
	{
		/// <summary>
		/// Every value in Strings is its own identifier, produced by nameof, so
		/// CommunicationAccounting_Prefix holds "CommunicationAccounting_Prefix". Members are in
		/// ordinal order, where an upper-case letter sorts before an underscore, so
		/// CommunicationAccounting_Prefix comes ahead of Communication_Prefix.
		/// </summary>
		public const string CommunicationAccounting_Prefix = nameof(CommunicationAccounting_Prefix);
		public const string Communication_Prefix = nameof(Communication_Prefix);
		public const string Company_Prefix = nameof(Company_Prefix);
		/// <summary>
		/// ContactCategory_Prefix and StaticContactCategory_Prefix, further down, are separate
		/// constants with different strings; the shared part of their names doesn't make one derive
		/// from the other.
		/// </summary>
		public const string ContactCategory_Prefix = nameof(ContactCategory_Prefix);
		public const string ContactCustomValue_Prefix = nameof(ContactCustomValue_Prefix);
		public const string ContactOffice_Prefix = nameof(ContactOffice_Prefix);
		public const string ContactPreferredLanguagePreset_Prefix = nameof(ContactPreferredLanguagePreset_Prefix);
		public const string ContactPreferredLanguage_Prefix = nameof(ContactPreferredLanguage_Prefix);
		public const string ContactReferralSourcePreset_Prefix = nameof(ContactReferralSourcePreset_Prefix);
		public const string ContactRelatedApplicant_Prefix = nameof(ContactRelatedApplicant_Prefix);
		public const string ContactRelatedContact_Prefix = nameof(ContactRelatedContact_Prefix);
		public const string ContactRelatedHousehold_Prefix = nameof(ContactRelatedHousehold_Prefix);
		public const string ContactRelatedSponsor_Prefix = nameof(ContactRelatedSponsor_Prefix);
		public const string ContactRelatedUser_Prefix = nameof(ContactRelatedUser_Prefix);
		/// <summary>
		/// Contact_Prefix holds "Contact_Prefix", which is not the string that Ids.ContactPrefix()
		/// returns, "ContactPrefix", so neither can stand in for the other.
		/// </summary>
		public const string Contact_Prefix = nameof(Contact_Prefix);
		/// <summary>
		/// The Custom_Contact_ names start here and run to Custom_Contact_Weekly_Wage; each is one
		/// constant whose value is its full identifier, Custom_Contact_ part included.
		/// </summary>
		public const string Custom_Contact_Affidavit_Sign_Date = nameof(Custom_Contact_Affidavit_Sign_Date);
		public const string Custom_Contact_Agreed = nameof(Custom_Contact_Agreed);
		public const string Custom_Contact_Alien_Number = nameof(Custom_Contact_Alien_Number);
		public const string Custom_Contact_Alt_Citizenship = nameof(Custom_Contact_Alt_Citizenship);
		public const string Custom_Contact_Alt_CountryOfBirth = nameof(Custom_Contact_Alt_CountryOfBirth);
		public const string Custom_Contact_Alt_DateOfBirth = nameof(Custom_Contact_Alt_DateOfBirth);
		/// <summary>
		/// The spelling of each identifier is the string itself, so changing a letter in a name
		/// such as Custom_Contact_Apd_Imonthig_Stat changes the value that every caller gets.
		/// </summary>
		public const string Custom_Contact_Apd_Imonthig_Stat = nameof(Custom_Contact_Apd_Imonthig_Stat);
		public const string Custom_Contact_Apd_Rcpt_Number = nameof(Custom_Contact_Apd_Rcpt_Number);
		public const string Custom_Contact_Apd_Valid_Expiration_Alert = nameof(Custom_Contact_Apd_Valid_Expiration_Alert);
		public const string Custom_Contact_Arc_No = nameof(Custom_Contact_Arc_No);
		/// <summary>
		/// Custom_Contact_Arrival_Date and the _Day, _Month and _Year names after it are four
		/// separate constants. The last three only append a suffix, so
		/// Custom_Contact_Arrival_Date_Day holds "Custom_Contact_Arrival_Date_Day", and nothing in
		/// this class ties the four together.
		/// </summary>
		public const string Custom_Contact_Arrival_Date = nameof(Custom_Contact_Arrival_Date);
		public const string Custom_Contact_Arrival_Date_Day = nameof(Custom_Contact_Arrival_Date_Day);
		public const string Custom_Contact_Arrival_Date_Month = nameof(Custom_Contact_Arrival_Date_Month);
		public const string Custom_Contact_Arrival_Date_Year = nameof(Custom_Contact_Arrival_Date_Year);
		public const string Custom_Contact_Arrival_Passport_Number = nameof(Custom_Contact_Arrival_Passport_Number);
		public const string Custom_Contact_Arrive_Carrier = nameof(Custom_Contact_Arrive_Carrier);
		public const string Custom_Contact_Arrive_Method = nameof(Custom_Contact_Arrive_Method);
		public const string Custom_Contact_Auth_Stay_Exp_Date = nameof(Custom_Contact_Auth_Stay_Exp_Date);
		public const string Custom_Contact_Biomtric_Scan_Date = nameof(Custom_Contact_Biomtric_Scan_Date);
		public const string Custom_Contact_Birth_Cer_No = nameof(Custom_Contact_Birth_Cer_No);
		public const string Custom_Contact_Co_Applicant_Travel = nameof(Custom_Contact_Co_Applicant_Travel);
		public const string Custom_Contact_Consulted_Date = nameof(Custom_Contact_Consulted_Date);
		public const string Custom_Contact_Couns_City_Name = nameof(Custom_Contact_Couns_City_Name);
		public const string Custom_Contact_Couns_Stat_Country_Name = nameof(Custom_Contact_Couns_Stat_Country_Name);
		public const string Custom_Contact_Country_Issue = nameof(Custom_Contact_Country_Issue);
		public const string Custom_Contact_Country_Of_Nationality = nameof(Custom_Contact_Country_Of_Nationality);
		public const string Custom_Contact_Criminal_Involvement = nameof(Custom_Contact_Criminal_Involvement);
		public const string Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title = nameof(Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title);
		public const string Custom_Contact_Currnt_Job_Supvised_Empls_Titles = nameof(Custom_Contact_Currnt_Job_Supvised_Empls_Titles);
		/// <summary>
		/// The Date_Of_Hiring names come in two sets of four, _From and _To, each a date name plus
		/// its _Day, _Month and _Year forms; the same layout recurs later with the Lca_ names.
		/// </summary>
		public const string Custom_Contact_Date_Of_Hiring_From = nameof(Custom_Contact_Date_Of_Hiring_From);
		public const string Custom_Contact_Date_Of_Hiring_From_Day = nameof(Custom_Contact_Date_Of_Hiring_From_Day);
		public const string Custom_Contact_Date_Of_Hiring_From_Month = nameof(Custom_Contact_Date_Of_Hiring_From_Month);
		public const string Custom_Contact_Date_Of_Hiring_From_Year = nameof(Custom_Contact_Date_Of_Hiring_From_Year);
		public const string Custom_Contact_Date_Of_Hiring_To = nameof(Custom_Contact_Date_Of_Hiring_To);
		public const string Custom_Contact_Date_Of_Hiring_To_Day = nameof(Custom_Contact_Date_Of_Hiring_To_Day);
		public const string Custom_Contact_Date_Of_Hiring_To_Month = nameof(Custom_Contact_Date_Of_Hiring_To_Month);
		public const string Custom_Contact_Date_Of_Hiring_To_Year = nameof(Custom_Contact_Date_Of_Hiring_To_Year);
		/// <summary>
		/// Unlike the other date groups, the Dateofbirth names have only _Day, _Month and _Year
		/// forms, with no constant for the whole date; Custom_Contact_Alt_DateOfBirth is a
		/// different stem.
		/// </summary>
		public const string Custom_Contact_Dateofbirth_Day = nameof(Custom_Contact_Dateofbirth_Day);
		public const string Custom_Contact_Dateofbirth_Month = nameof(Custom_Contact_Dateofbirth_Month);
		public const string Custom_Contact_Dateofbirth_Year = nameof(Custom_Contact_Dateofbirth_Year);
		public const string Custom_Contact_Denied_Visa_Type = nameof(Custom_Contact_Denied_Visa_Type);
		public const string Custom_Contact_Departure_Carrier = nameof(Custom_Contact_Departure_Carrier);
		public const string Custom_Contact_Dept_Prc_Number = nameof(Custom_Contact_Dept_Prc_Number);
		public const string Custom_Contact_Ead_Id = nameof(Custom_Contact_Ead_Id);
		public const string Custom_Contact_Ead_Imonthig_Stat = nameof(Custom_Contact_Ead_Imonthig_Stat);
		public const string Custom_Contact_Ead_Number = nameof(Custom_Contact_Ead_Number);
		public const string Custom_Contact_Ead_Valid_Expiration_Alert = nameof(Custom_Contact_Ead_Valid_Expiration_Alert);
		public const string Custom_Contact_Ead_Valid_From_Date = nameof(Custom_Contact_Ead_Valid_From_Date);
		public const string Custom_Contact_Ead_Valid_To_Date = nameof(Custom_Contact_Ead_Valid_To_Date);
		public const string Custom_Contact_Elis_Acc_Number = nameof(Custom_Contact_Elis_Acc_Number);
		public const string Custom_Contact_Ever_Lost_Passport = nameof(Custom_Contact_Ever_Lost_Passport);
		public const string Custom_Contact_Experience = nameof(Custom_Contact_Experience);
		public const string Custom_Contact_Fbi_Cleared_Date = nameof(Custom_Contact_Fbi_Cleared_Date);
		public const string Custom_Contact_Fileument = nameof(Custom_Contact_Fileument);
		public const string Custom_Contact_Filing_Location = nameof(Custom_Contact_Filing_Location);
		public const string Custom_Contact_Fingerprint_Date = nameof(Custom_Contact_Fingerprint_Date);
		public const string Custom_Contact_Firm_Issue_Date = nameof(Custom_Contact_Firm_Issue_Date);
		public const string Custom_Contact_First_H1B_Date = nameof(Custom_Contact_First_H1B_Date);
		public const string Custom_Contact_First_H1B_Date_Expiry = nameof(Custom_Contact_First_H1B_Date_Expiry);
		public const string Custom_Contact_Fngr_Prnt_Id_Num = nameof(Custom_Contact_Fngr_Prnt_Id_Num);
		/// <summary>
		/// The Custom_Contact_Fnle_ names form a group of seven. As elsewhere, each value is the
		/// full identifier, and the shared stem links them only by name.
		/// </summary>
		public const string Custom_Contact_Fnle_Control = nameof(Custom_Contact_Fnle_Control);
		public const string Custom_Contact_Fnle_Languages = nameof(Custom_Contact_Fnle_Languages);
		public const string Custom_Contact_Fnle_Place_Of_Issue = nameof(Custom_Contact_Fnle_Place_Of_Issue);
		public const string Custom_Contact_Fnle_Visa = nameof(Custom_Contact_Fnle_Visa);
		public const string Custom_Contact_Fnle_Visa_Expirationy_Date = nameof(Custom_Contact_Fnle_Visa_Expirationy_Date);
		public const string Custom_Contact_Fnle_Visa_Issue_Date = nameof(Custom_Contact_Fnle_Visa_Issue_Date);
		public const string Custom_Contact_Fnle_Visa_Type = nameof(Custom_Contact_Fnle_Visa_Type);
		public const string Custom_Contact_Former_Nationality_Country = nameof(Custom_Contact_Former_Nationality_Country);
		public const string Custom_Contact_Gc_Imonthig_Stat = nameof(Custom_Contact_Gc_Imonthig_Stat);
		public const string Custom_Contact_Gc_Valid_Expiration_Alert = nameof(Custom_Contact_Gc_Valid_Expiration_Alert);
		public const string Custom_Contact_Gc_Valid_From_Date = nameof(Custom_Contact_Gc_Valid_From_Date);
		public const string Custom_Contact_Gc_Valid_To_Date = nameof(Custom_Contact_Gc_Valid_To_Date);
		/// <summary>
		/// Custom_Contact_HasCriminalActivity sorts ahead of Custom_Contact_Has_Valid_Passport
		/// because ordinal order puts C before the underscore; the same rule places the
		/// Custom_Contact_I94_ names ahead of Custom_Contact_I_94_Number.
		/// </summary>
		public const string Custom_Contact_HasCriminalActivity = nameof(Custom_Contact_HasCriminalActivity);
		public const string Custom_Contact_Has_Valid_Passport = nameof(Custom_Contact_Has_Valid_Passport);
		public const string Custom_Contact_Hired_Date = nameof(Custom_Contact_Hired_Date);
		public const string Custom_Contact_Hired_Date_Day = nameof(Custom_Contact_Hired_Date_Day);
		public const string Custom_Contact_Hired_Date_Month = nameof(Custom_Contact_Hired_Date_Month);
		public const string Custom_Contact_Hired_Date_Year = nameof(Custom_Contact_Hired_Date_Year);
		public const string Custom_Contact_Hourly_Wage = nameof(Custom_Contact_Hourly_Wage);
		public const string Custom_Contact_I20_Updated_By = nameof(Custom_Contact_I20_Updated_By);
		public const string Custom_Contact_I20_Updated_Ts = nameof(Custom_Contact_I20_Updated_Ts);
		/// <summary>
		/// The I20 names come before the I212 names because, comparing character by character, 0
		/// sorts before 1.
		/// </summary>
		public const string Custom_Contact_I20_Valid_From_Date = nameof(Custom_Contact_I20_Valid_From_Date);
		public const string Custom_Contact_I20_Valid_To_Date = nameof(Custom_Contact_I20_Valid_To_Date);
		public const string Custom_Contact_I212_App_Filling_Status = nameof(Custom_Contact_I212_App_Filling_Status);
		public const string Custom_Contact_I212_Form_Submission = nameof(Custom_Contact_I212_Form_Submission);
		/// <summary>
		/// The ten I797_ names are ordered by the same rule: I797_Appr_Rcpt_Date comes before
		/// I797_Approved_Date because the underscore after Appr has a lower code than the o of
		/// Approved.
		/// </summary>
		public const string Custom_Contact_I797_Appr_Rcpt_Date = nameof(Custom_Contact_I797_Appr_Rcpt_Date);
		public const string Custom_Contact_I797_Appr_Rcpt_Number = nameof(Custom_Contact_I797_Appr_Rcpt_Number);
		public const string Custom_Contact_I797_Approved_Date = nameof(Custom_Contact_I797_Approved_Date);
		public const string Custom_Contact_I797_Cmonthnts = nameof(Custom_Contact_I797_Cmonthnts);
		public const string Custom_Contact_I797_Rcvd_At_Govt_Date = nameof(Custom_Contact_I797_Rcvd_At_Govt_Date);
		public const string Custom_Contact_I797_Sent_To_Govt_Date = nameof(Custom_Contact_I797_Sent_To_Govt_Date);
		public const string Custom_Contact_I797_Status = nameof(Custom_Contact_I797_Status);
		public const string Custom_Contact_I797_Valid_Expiration_Alert = nameof(Custom_Contact_I797_Valid_Expiration_Alert);
		public const string Custom_Contact_I797_Valid_From_Date = nameof(Custom_Contact_I797_Valid_From_Date);
		public const string Custom_Contact_I797_Valid_Till_Date = nameof(Custom_Contact_I797_Valid_Till_Date);
		public const string Custom_Contact_I821_App_Filling_Status = nameof(Custom_Contact_I821_App_Filling_Status);
		/// <summary>
		/// The I94_ names run from Custom_Contact_I94_Admitted to Custom_Contact_I94_Visa_Number.
		/// I94_Renewal and I94_Valid_From each add _Day, _Month and _Year forms, and the Renewal
		/// set uses _Day rather than _Date_Day.
		/// </summary>
		public const string Custom_Contact_I94_Admitted = nameof(Custom_Contact_I94_Admitted);
		public const string Custom_Contact_I94_Arrival_Place = nameof(Custom_Contact_I94_Arrival_Place);
		public const string Custom_Contact_I94_Departure_Place = nameof(Custom_Contact_I94_Departure_Place);
		public const string Custom_Contact_I94_Fname = nameof(Custom_Contact_I94_Fname);
		public const string Custom_Contact_I94_Info_Comonthents = nameof(Custom_Contact_I94_Info_Comonthents);
		public const string Custom_Contact_I94_Inspected = nameof(Custom_Contact_I94_Inspected);
		public const string Custom_Contact_I94_Lname = nameof(Custom_Contact_I94_Lname);
		public const string Custom_Contact_I94_Mname = nameof(Custom_Contact_I94_Mname);
		public const string Custom_Contact_I94_Renewal_Date = nameof(Custom_Contact_I94_Renewal_Date);
		public const string Custom_Contact_I94_Renewal_Day = nameof(Custom_Contact_I94_Renewal_Day);
		public const string Custom_Contact_I94_Renewal_Month = nameof(Custom_Contact_I94_Renewal_Month);
		public const string Custom_Contact_I94_Renewal_Year = nameof(Custom_Contact_I94_Renewal_Year);
		public const string Custom_Contact_I94_State_Arrival = nameof(Custom_Contact_I94_State_Arrival);
		public const string Custom_Contact_I94_Valid_Expiration_Alert = nameof(Custom_Contact_I94_Valid_Expiration_Alert);
		public const string Custom_Contact_I94_Valid_From_Date = nameof(Custom_Contact_I94_Valid_From_Date);
		public const string Custom_Contact_I94_Valid_From_Day = nameof(Custom_Contact_I94_Valid_From_Day);
		public const string Custom_Contact_I94_Valid_From_Month = nameof(Custom_Contact_I94_Valid_From_Month);
		public const string Custom_Contact_I94_Valid_From_Year = nameof(Custom_Contact_I94_Valid_From_Year);
		public const string Custom_Contact_I94_Visa_Number = nameof(Custom_Contact_I94_Visa_Number);
		public const string Custom_Contact_I_94_Number = nameof(Custom_Contact_I_94_Number);
		/// <summary>
		/// Custom_Contact_Id_Claim_Extended comes after Custom_Contact_I_94_Number because a
		/// lower-case d has a higher code than the underscore.
		/// </summary>
		public const string Custom_Contact_Id_Claim_Extended = nameof(Custom_Contact_Id_Claim_Extended);
		public const string Custom_Contact_Ident_Marks = nameof(Custom_Contact_Ident_Marks);
		public const string Custom_Contact_Imonthg_Type = nameof(Custom_Contact_Imonthg_Type);
		public const string Custom_Contact_Imonthig_Stat = nameof(Custom_Contact_Imonthig_Stat);
		public const string Custom_Contact_Imonthig_Stat_Expir = nameof(Custom_Contact_Imonthig_Stat_Expir);
		public const string Custom_Contact_Imonthig_Stat_Expir_Day = nameof(Custom_Contact_Imonthig_Stat_Expir_Day);
		public const string Custom_Contact_Imonthig_Stat_Expir_Month = nameof(Custom_Contact_Imonthig_Stat_Expir_Month);
		public const string Custom_Contact_Imonthig_Stat_Expir_Year = nameof(Custom_Contact_Imonthig_Stat_Expir_Year);
		public const string Custom_Contact_Imonthig_Stat_Others = nameof(Custom_Contact_Imonthig_Stat_Others);
		public const string Custom_Contact_Ini_L_H_Cmonthnts = nameof(Custom_Contact_Ini_L_H_Cmonthnts);
		public const string Custom_Contact_Ini_L_H_Status_Visa_Type = nameof(Custom_Contact_Ini_L_H_Status_Visa_Type);
		public const string Custom_Contact_Ins_File_Comonthents = nameof(Custom_Contact_Ins_File_Comonthents);
		/// <summary>
		/// Custom_Contact_IsNativeLanguage and Custom_Contact_IsPrimaryApplicant have Columns
		/// counterparts with an extra Contact_ prefix, for example
		/// Columns.Contact_Custom_Contact_IsNativeLanguage, so their values never equal the ones
		/// here.
		/// </summary>
		public const string Custom_Contact_IsNativeLanguage = nameof(Custom_Contact_IsNativeLanguage);
		public const string Custom_Contact_IsPrimaryApplicant = nameof(Custom_Contact_IsPrimaryApplicant);
		public const string Custom_Contact_Is_Any_Other_Nationality = nameof(Custom_Contact_Is_Any_Other_Nationality);
		public const string Custom_Contact_Is_Application_File = nameof(Custom_Contact_Is_Application_File);
		public const string Custom_Contact_Is_Arrival_Departure_Record = nameof(Custom_Contact_Is_Arrival_Departure_Record);
		public const string Custom_Contact_Is_Clan_Tribe_Name = nameof(Custom_Contact_Is_Clan_Tribe_Name);
		public const string Custom_Contact_Is_Firm_Issue_Date = nameof(Custom_Contact_Is_Firm_Issue_Date);
		public const string Custom_Contact_Is_Gc_Approved = nameof(Custom_Contact_Is_Gc_Approved);
		public const string Custom_Contact_Is_I94_Chng_Status_Alert = nameof(Custom_Contact_Is_I94_Chng_Status_Alert);
		public const string Custom_Contact_Is_I94_Ds = nameof(Custom_Contact_Is_I94_Ds);
		public const string Custom_Contact_Is_Ini_L_H_Alert = nameof(Custom_Contact_Is_Ini_L_H_Alert);
		public const string Custom_Contact_Is_Passport_Expiration_Alert = nameof(Custom_Contact_Is_Passport_Expiration_Alert);
		/// <summary>
		/// Custom_Contact_Language_Preferred has no Columns name with the same stem; Columns has
		/// Contact_Custom_Contact_Language_Native instead, so the two tables don't pair one to one.
		/// </summary>
		public const string Custom_Contact_Language_Preferred = nameof(Custom_Contact_Language_Preferred);
		public const string Custom_Contact_LastProcessedDate = nameof(Custom_Contact_LastProcessedDate);
		/// <summary>
		/// The Lca_ dates repeat the Date_Of_Hiring layout, _From and _To each with _Day, _Month
		/// and _Year forms, as eight more separate constants.
		/// </summary>
		public const string Custom_Contact_Lca_Date_Of_Hiring_From = nameof(Custom_Contact_Lca_Date_Of_Hiring_From);
		public const string Custom_Contact_Lca_Date_Of_Hiring_From_Day = nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Day);
		public const string Custom_Contact_Lca_Date_Of_Hiring_From_Month = nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Month);
		public const string Custom_Contact_Lca_Date_Of_Hiring_From_Year = nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Year);
		public const string Custom_Contact_Lca_Date_Of_Hiring_To = nameof(Custom_Contact_Lca_Date_Of_Hiring_To);
		public const string Custom_Contact_Lca_Date_Of_Hiring_To_Day = nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Day);
		public const string Custom_Contact_Lca_Date_Of_Hiring_To_Month = nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Month);
		public const string Custom_Contact_Lca_Date_Of_Hiring_To_Year = nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Year);
		public const string Custom_Contact_Most_Frequently_Used_Lang = nameof(Custom_Contact_Most_Frequently_Used_Lang);
		public const string Custom_Contact_Name_On_I94_Rec = nameof(Custom_Contact_Name_On_I94_Rec);
		public const string Custom_Contact_NationalId = nameof(Custom_Contact_NationalId);
		public const string Custom_Contact_Native_Lang_Name = nameof(Custom_Contact_Native_Lang_Name);
		public const string Custom_Contact_Number_Of_Dependnt = nameof(Custom_Contact_Number_Of_Dependnt);
		public const string Custom_Contact_Nvc_Num = nameof(Custom_Contact_Nvc_Num);
		public const string Custom_Contact_OtherLastName = nameof(Custom_Contact_OtherLastName);
		public const string Custom_Contact_OtherMiddleName = nameof(Custom_Contact_OtherMiddleName);
		public const string Custom_Contact_OtherName = nameof(Custom_Contact_OtherName);
		public const string Custom_Contact_Other_Salutation = nameof(Custom_Contact_Other_Salutation);
		public const string Custom_Contact_Other_Vaid_Type = nameof(Custom_Contact_Other_Vaid_Type);
		public const string Custom_Contact_Parole_Valid_From_Date = nameof(Custom_Contact_Parole_Valid_From_Date);
		public const string Custom_Contact_Parole_Valid_To_Date = nameof(Custom_Contact_Parole_Valid_To_Date);
		public const string Custom_Contact_Passport_Fname = nameof(Custom_Contact_Passport_Fname);
		public const string Custom_Contact_Passport_Lname = nameof(Custom_Contact_Passport_Lname);
		public const string Custom_Contact_Passport_Miname = nameof(Custom_Contact_Passport_Miname);
		public const string Custom_Contact_Passpt_Issu_Place = nameof(Custom_Contact_Passpt_Issu_Place);
		public const string Custom_Contact_Passpt_Issue_Country = nameof(Custom_Contact_Passpt_Issue_Country);
		public const string Custom_Contact_Passpt_Issue_State = nameof(Custom_Contact_Passpt_Issue_State);
		public const string Custom_Contact_Passpt_Issuing_Country = nameof(Custom_Contact_Passpt_Issuing_Country);
		public const string Custom_Contact_Petition_Expiration = nameof(Custom_Contact_Petition_Expiration);
		public const string Custom_Contact_Prev_H1B_Recpt_Number = nameof(Custom_Contact_Prev_H1B_Recpt_Number);
		public const string Custom_Contact_Prev_H1B_Stamp = nameof(Custom_Contact_Prev_H1B_Stamp);
		public const string Custom_Contact_Previous_Legal_First_Name = nameof(Custom_Contact_Previous_Legal_First_Name);
		public const string Custom_Contact_Previous_Legal_Last_Name = nameof(Custom_Contact_Previous_Legal_Last_Name);
		public const string Custom_Contact_Previous_Legal_Middle_Name = nameof(Custom_Contact_Previous_Legal_Middle_Name);
		public const string Custom_Contact_Provide_Receipt = nameof(Custom_Contact_Provide_Receipt);
		public const string Custom_Contact_Psp_Info_Comonthents = nameof(Custom_Contact_Psp_Info_Comonthents);
		public const string Custom_Contact_Qualification = nameof(Custom_Contact_Qualification);
		public const string Custom_Contact_Re_Entry_Exp_Date = nameof(Custom_Contact_Re_Entry_Exp_Date);
		public const string Custom_Contact_Resi_Since_Date = nameof(Custom_Contact_Resi_Since_Date);
		public const string Custom_Contact_Specify_Other_Number = nameof(Custom_Contact_Specify_Other_Number);
		public const string Custom_Contact_State_Of_Birth = nameof(Custom_Contact_State_Of_Birth);
		/// <summary>
		/// Custom_Contact_StayAtOtherAddress_InAustralia extends the name just before it, so it
		/// sorts straight after it; both have Contact_-prefixed counterparts in Columns.
		/// </summary>
		public const string Custom_Contact_StayAtOtherAddress = nameof(Custom_Contact_StayAtOtherAddress);
		public const string Custom_Contact_StayAtOtherAddress_InAustralia = nameof(Custom_Contact_StayAtOtherAddress_InAustralia);
		public const string Custom_Contact_Student = nameof(Custom_Contact_Student);
		public const string Custom_Contact_Student_Type = nameof(Custom_Contact_Student_Type);
		/// <summary>
		/// Custom_Contact_Terminated_Date follows the same four-constant date layout as
		/// Arrival_Date and Hired_Date.
		/// </summary>
		public const string Custom_Contact_Terminated_Date = nameof(Custom_Contact_Terminated_Date);
		public const string Custom_Contact_Terminated_Date_Day = nameof(Custom_Contact_Terminated_Date_Day);
		public const string Custom_Contact_Terminated_Date_Month = nameof(Custom_Contact_Terminated_Date_Month);
		public const string Custom_Contact_Terminated_Date_Year = nameof(Custom_Contact_Terminated_Date_Year);
		public const string Custom_Contact_Timezone = nameof(Custom_Contact_Timezone);
		public const string Custom_Contact_Track_Tax = nameof(Custom_Contact_Track_Tax);
		public const string Custom_Contact_Tribe_Name = nameof(Custom_Contact_Tribe_Name);
		public const string Custom_Contact_Type_Visa = nameof(Custom_Contact_Type_Visa);
		public const string Custom_Contact_Uscis_Rpt_No_I212 = nameof(Custom_Contact_Uscis_Rpt_No_I212);
		public const string Custom_Contact_Uscis_Rpt_No_I821 = nameof(Custom_Contact_Uscis_Rpt_No_I821);
		public const string Custom_Contact_Visa_Fname = nameof(Custom_Contact_Visa_Fname);
		public const string Custom_Contact_Visa_Info_Comonthents = nameof(Custom_Contact_Visa_Info_Comonthents);
		public const string Custom_Contact_Visa_Key = nameof(Custom_Contact_Visa_Key);
		public const string Custom_Contact_Visa_Lbl_No = nameof(Custom_Contact_Visa_Lbl_No);
		public const string Custom_Contact_Visa_Lname = nameof(Custom_Contact_Visa_Lname);
		public const string Custom_Contact_Visa_Miname = nameof(Custom_Contact_Visa_Miname);
		public const string Custom_Contact_Visa_Reject_Ind = nameof(Custom_Contact_Visa_Reject_Ind);
		public const string Custom_Contact_Visa_Reject_Reason = nameof(Custom_Contact_Visa_Reject_Reason);
		public const string Custom_Contact_Visa_Request_Check = nameof(Custom_Contact_Visa_Request_Check);
		public const string Custom_Contact_Visa_Stamped = nameof(Custom_Contact_Visa_Stamped);
		public const string Custom_Contact_Visa_Valid_Expiration_Alert = nameof(Custom_Contact_Visa_Valid_Expiration_Alert);
		/// <summary>
		/// Past its Contact_ prefix, Custom_Contact_Wants_SSN_Assigned matches
		/// Columns.Contact_Custom_Contact_Wants_SSN_Assigned and intake.wants_ssn_assigned; the
		/// three values differ in prefix and in case.
		/// </summary>
		public const string Custom_Contact_Wants_SSN_Assigned = nameof(Custom_Contact_Wants_SSN_Assigned);
		public const string Custom_Contact_Weekly_Wage = nameof(Custom_Contact_Weekly_Wage);
		/// <summary>
		/// The Custom_Matter_ names start here. Like the contact names, each value is the full
		/// identifier, so Custom_Matter_Approval_Date is "Custom_Matter_Approval_Date".
		/// </summary>
		public const string Custom_Matter_Approval_Date = nameof(Custom_Matter_Approval_Date);
		public const string Custom_Matter_Company_SponsorId = nameof(Custom_Matter_Company_SponsorId);
		public const string Custom_Matter_Consular_Interview_Date = nameof(Custom_Matter_Consular_Interview_Date);
		public const string Custom_Matter_Consular_Number = nameof(Custom_Matter_Consular_Number);
		/// <summary>
		/// Custom_Matter_Denial_Date and Custom_Matter_Denied_Date are two constants with different
		/// strings; nothing here makes one an alias of the other.
		/// </summary>
		public const string Custom_Matter_Denial_Date = nameof(Custom_Matter_Denial_Date);
		public const string Custom_Matter_Denied_Date = nameof(Custom_Matter_Denied_Date);
		public const string Custom_Matter_Filing_Ins_Date = nameof(Custom_Matter_Filing_Ins_Date);
		public const string Custom_Matter_Form_Exp_Date = nameof(Custom_Matter_Form_Exp_Date);
		public const string Custom_Matter_Lca_Assign_Date = nameof(Custom_Matter_Lca_Assign_Date);
		public const string Custom_Matter_Lca_Effective_Till = nameof(Custom_Matter_Lca_Effective_Till);
		public const string Custom_Matter_Open_Class_Approval_Date = nameof(Custom_Matter_Open_Class_Approval_Date);
		public const string Custom_Matter_Person_SponsorId = nameof(Custom_Matter_Person_SponsorId);
		public const string Custom_Matter_PetitionType = nameof(Custom_Matter_PetitionType);
		public const string Custom_Matter_Petition_ApprovalDate = nameof(Custom_Matter_Petition_ApprovalDate);
		public const string Custom_Matter_Petition_Form_Exp_Date = nameof(Custom_Matter_Petition_Form_Exp_Date);
		public const string Custom_Matter_Petition_Valid_Date_From = nameof(Custom_Matter_Petition_Valid_Date_From);
		public const string Custom_Matter_Petition_Valid_Date_Till = nameof(Custom_Matter_Petition_Valid_Date_Till);
		public const string Custom_Matter_Primary_Date = nameof(Custom_Matter_Primary_Date);
		public const string Custom_Matter_Receipt_Aoorival_Received_Date = nameof(Custom_Matter_Receipt_Aoorival_Received_Date);
		public const string Custom_Matter_Receipt_Notice_Date = nameof(Custom_Matter_Receipt_Notice_Date);
		public const string Custom_Matter_Receipt_Status = nameof(Custom_Matter_Receipt_Status);
		public const string Custom_Matter_Withdrawn_Date = nameof(Custom_Matter_Withdrawn_Date);
		/// <summary>
		/// Four Custom_User_ names follow; they are the only user-level custom names in Strings.
		/// </summary>
		public const string Custom_User_License_Number = nameof(Custom_User_License_Number);
		public const string Custom_User_PracticeCourt = nameof(Custom_User_PracticeCourt);
		public const string Custom_User_PracticeState = nameof(Custom_User_PracticeState);
		public const string Custom_User_Signature = nameof(Custom_User_Signature);
		/// <summary>
		/// After the custom names, the list returns to _Prefix constants and a few fixed names. In
		/// ordinal order, DocumentCategory_Prefix lands ahead of Document_Category_Images, which is
		/// not a prefix name.
		/// </summary>
		public const string DocumentCategory_Prefix = nameof(DocumentCategory_Prefix);
		public const string DocumentImage_Prefix = nameof(DocumentImage_Prefix);
		public const string Document_Category_Images = nameof(Document_Category_Images);
		public const string Document_Prefix = nameof(Document_Prefix);
		public const string FirmSetup_Prefix = nameof(FirmSetup_Prefix);
		public const string Intake_Identity = nameof(Intake_Identity);
		public const string Intake_Prefix = nameof(Intake_Prefix);
		public const string MaritalStatus_Prefix = nameof(MaritalStatus_Prefix);
		public const string MatterCommunication_Prefix = nameof(MatterCommunication_Prefix);
		public const string MatterLocation_Prefix = nameof(MatterLocation_Prefix);
		public const string MatterRelatedCompany_Prefix = nameof(MatterRelatedCompany_Prefix);
		public const string MatterRelatedManager_Prefix = nameof(MatterRelatedManager_Prefix);
		public const string MatterStage_Prefix = nameof(MatterStage_Prefix);
		public const string MatterTaskEntry_Prefix = nameof(MatterTaskEntry_Prefix);
		public const string Matter_Prefix = nameof(Matter_Prefix);
		/// <summary>
		/// Matter_Related_Contact_CoApplicant and Matter_Related_Contact_Company are fixed names,
		/// not prefixes; their values are the identifiers with the underscores as written.
		/// </summary>
		public const string Matter_Related_Contact_CoApplicant = nameof(Matter_Related_Contact_CoApplicant);
		public const string Matter_Related_Contact_Company = nameof(Matter_Related_Contact_Company);
		/// <summary>
		/// NotSpecified_Key is a fixed name, not a prefix; like every value here, it is its
		/// identifier, "NotSpecified_Key".
		/// </summary>
		public const string NotSpecified_Key = nameof(NotSpecified_Key);
		public const string NoteItem_Prefix = nameof(NoteItem_Prefix);
		public const string PetitionTypePreset_Prefix = nameof(PetitionTypePreset_Prefix);
		public const string ReceiptStatusPreset_Prefix = nameof(ReceiptStatusPreset_Prefix);
		public const string StaticContactCategory_Prefix = nameof(StaticContactCategory_Prefix);
		public const string StudentTypePreset_Prefix = nameof(StudentTypePreset_Prefix);
		public const string TaskEntry_Prefix = nameof(TaskEntry_Prefix);
		public const string UserCategory_Prefix = nameof(UserCategory_Prefix);
	}
}

namespace UniversalMigrator.Extract.InsZoom.Agents
{
	/// <summary>The id prefixes that the agents take from the ids of other parts.</summary>
	internal static class Ids
	{
		/// <summary>
		/// Unlike the constants elsewhere, ContactPrefix is a method, so it runs at each call and
		/// can't be used where C# needs a constant, such as a case label or an attribute argument;
		/// it returns "ContactPrefix".
		/// </summary>
		public static string ContactPrefix() => nameof(ContactPrefix);
	}
}

namespace UniversalMigrator.Extract.InsZoom.Legacy
{
	/// <summary>
	/// The columns of the company and contact rows and the query of the intake rows; the records
	/// read them by their bare names (the project imports this class with a static using).
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Columns opens with the Common_ names, whose stems carry no table part. As elsewhere,
		/// each value is the identifier, so Common_Created_At holds "Common_Created_At" while
		/// intake.created_at holds "created_at".
		/// </summary>
		public const string Common_Created_At = nameof(Common_Created_At);
		public const string Common_Created_By = nameof(Common_Created_By);
		public const string Common_Date_Deleted = nameof(Common_Date_Deleted);
		public const string Common_Email = nameof(Common_Email);
		public const string Common_Id = nameof(Common_Id);
		public const string Common_Updated_At = nameof(Common_Updated_At);
		public const string Common_Updated_By = nameof(Common_Updated_By);
		/// <summary>
		/// The Company_ names run from Company_Admin_Email to Company_Title; only
		/// Company_ForeignKey and Company_PrimaryKey have no Resources constant of the same name.
		/// </summary>
		public const string Company_Admin_Email = nameof(Company_Admin_Email);
		public const string Company_Admin_FirstName = nameof(Company_Admin_FirstName);
		public const string Company_Admin_LastName = nameof(Company_Admin_LastName);
		public const string Company_Admin_MiddleName = nameof(Company_Admin_MiddleName);
		public const string Company_Admin_Nickname = nameof(Company_Admin_Nickname);
		public const string Company_Admin_Salutation = nameof(Company_Admin_Salutation);
		public const string Company_Admin_Title = nameof(Company_Admin_Title);
		public const string Company_Custom_Contact_Agreed = nameof(Company_Custom_Contact_Agreed);
		public const string Company_Custom_Contact_NickName = nameof(Company_Custom_Contact_NickName);
		public const string Company_Email = nameof(Company_Email);
		public const string Company_Email_Billing = nameof(Company_Email_Billing);
		public const string Company_FirstName = nameof(Company_FirstName);
		/// <summary>
		/// Company_ForeignKey and Company_PrimaryKey are distinct strings; the contact pair is kept
		/// as Contact_ForeignKey and Contact_PrimaryKey.
		/// </summary>
		public const string Company_ForeignKey = nameof(Company_ForeignKey);
		public const string Company_FullName = nameof(Company_FullName);
		public const string Company_IsActive = nameof(Company_IsActive);
		public const string Company_LastName = nameof(Company_LastName);
		public const string Company_MiddleName = nameof(Company_MiddleName);
		public const string Company_Note_Billing = nameof(Company_Note_Billing);
		public const string Company_PrimaryKey = nameof(Company_PrimaryKey);
		public const string Company_Title = nameof(Company_Title);
		public const string Contact_ContactCategory_ForeignKey = nameof(Contact_ContactCategory_ForeignKey);
		/// <summary>
		/// The Contact_Custom_Contact_ names carry a Contact_ prefix that the matching Strings
		/// names lack. This one is "Contact_Custom_Contact_Agreed", whereas
		/// Strings.Custom_Contact_Agreed is "Custom_Contact_Agreed" and
		/// Resources.Company_Custom_Contact_Agreed is a third string.
		/// </summary>
		public const string Contact_Custom_Contact_Agreed = nameof(Contact_Custom_Contact_Agreed);
		public const string Contact_Custom_Contact_Alt_Citizenship = nameof(Contact_Custom_Contact_Alt_Citizenship);
		public const string Contact_Custom_Contact_Alt_CountryOfBirth = nameof(Contact_Custom_Contact_Alt_CountryOfBirth);
		public const string Contact_Custom_Contact_Alt_DateOfBirth = nameof(Contact_Custom_Contact_Alt_DateOfBirth);
		public const string Contact_Custom_Contact_Birth_Date = nameof(Contact_Custom_Contact_Birth_Date);
		public const string Contact_Custom_Contact_ClaimNumber = nameof(Contact_Custom_Contact_ClaimNumber);
		public const string Contact_Custom_Contact_Consulted_Date = nameof(Contact_Custom_Contact_Consulted_Date);
		public const string Contact_Custom_Contact_Criminal_Involvement = nameof(Contact_Custom_Contact_Criminal_Involvement);
		public const string Contact_Custom_Contact_DriversLicense_Number = nameof(Contact_Custom_Contact_DriversLicense_Number);
		public const string Contact_Custom_Contact_Elis_Acc_Number = nameof(Contact_Custom_Contact_Elis_Acc_Number);
		public const string Contact_Custom_Contact_File_Number = nameof(Contact_Custom_Contact_File_Number);
		public const string Contact_Custom_Contact_Gender = nameof(Contact_Custom_Contact_Gender);
		public const string Contact_Custom_Contact_HasCriminalActivity = nameof(Contact_Custom_Contact_HasCriminalActivity);
		public const string Contact_Custom_Contact_IsNativeLanguage = nameof(Contact_Custom_Contact_IsNativeLanguage);
		public const string Contact_Custom_Contact_IsPrimaryApplicant = nameof(Contact_Custom_Contact_IsPrimaryApplicant);
		public const string Contact_Custom_Contact_Language_Native = nameof(Contact_Custom_Contact_Language_Native);
		public const string Contact_Custom_Contact_LastProcessedDate = nameof(Contact_Custom_Contact_LastProcessedDate);
		public const string Contact_Custom_Contact_MaidenName = nameof(Contact_Custom_Contact_MaidenName);
		public const string Contact_Custom_Contact_MaritalStatus_Id = nameof(Contact_Custom_Contact_MaritalStatus_Id);
		public const string Contact_Custom_Contact_NationalId = nameof(Contact_Custom_Contact_NationalId);
		public const string Contact_Custom_Contact_Nationality = nameof(Contact_Custom_Contact_Nationality);
		public const string Contact_Custom_Contact_NickName = nameof(Contact_Custom_Contact_NickName);
		public const string Contact_Custom_Contact_Occupation = nameof(Contact_Custom_Contact_Occupation);
		public const string Contact_Custom_Contact_OtherLastName = nameof(Contact_Custom_Contact_OtherLastName);
		public const string Contact_Custom_Contact_OtherMiddleName = nameof(Contact_Custom_Contact_OtherMiddleName);
		public const string Contact_Custom_Contact_OtherName = nameof(Contact_Custom_Contact_OtherName);
		public const string Contact_Custom_Contact_Other_Salutation = nameof(Contact_Custom_Contact_Other_Salutation);
		public const string Contact_Custom_Contact_Passport_Number = nameof(Contact_Custom_Contact_Passport_Number);
		public const string Contact_Custom_Contact_Previous_Legal_First_Name = nameof(Contact_Custom_Contact_Previous_Legal_First_Name);
		public const string Contact_Custom_Contact_Previous_Legal_Last_Name = nameof(Contact_Custom_Contact_Previous_Legal_Last_Name);
		public const string Contact_Custom_Contact_Previous_Legal_Middle_Name = nameof(Contact_Custom_Contact_Previous_Legal_Middle_Name);
		public const string Contact_Custom_Contact_ReferralSource = nameof(Contact_Custom_Contact_ReferralSource);
		public const string Contact_Custom_Contact_SocialSecurityNumber = nameof(Contact_Custom_Contact_SocialSecurityNumber);
		public const string Contact_Custom_Contact_StayAtOtherAddress = nameof(Contact_Custom_Contact_StayAtOtherAddress);
		public const string Contact_Custom_Contact_StayAtOtherAddress_InAustralia = nameof(Contact_Custom_Contact_StayAtOtherAddress_InAustralia);
		public const string Contact_Custom_Contact_Student = nameof(Contact_Custom_Contact_Student);
		public const string Contact_Custom_Contact_Student_Type = nameof(Contact_Custom_Contact_Student_Type);
		public const string Contact_Custom_Contact_Tribe_Name = nameof(Contact_Custom_Contact_Tribe_Name);
		public const string Contact_Custom_Contact_Wants_SSN_Assigned = nameof(Contact_Custom_Contact_Wants_SSN_Assigned);
		/// <summary>
		/// Contact_Date_Inactive and Contact_Date_Opened sort after all the Contact_Custom_ names
		/// because D follows C in ordinal order.
		/// </summary>
		public const string Contact_Date_Inactive = nameof(Contact_Date_Inactive);
		public const string Contact_Date_Opened = nameof(Contact_Date_Opened);
		public const string Contact_Email_Alt = nameof(Contact_Email_Alt);
		public const string Contact_Email_Other = nameof(Contact_Email_Other);
		/// <summary>
		/// Contact_Firm_Replacement_ForeignKey brings the foreign-key names to four:
		/// Company_ForeignKey, Contact_ContactCategory_ForeignKey, this one and Contact_ForeignKey.
		/// </summary>
		public const string Contact_Firm_Replacement_ForeignKey = nameof(Contact_Firm_Replacement_ForeignKey);
		public const string Contact_FirstName = nameof(Contact_FirstName);
		public const string Contact_ForeignKey = nameof(Contact_ForeignKey);
		public const string Contact_FullName = nameof(Contact_FullName);
		public const string Contact_IsActive = nameof(Contact_IsActive);
		public const string Contact_LastName = nameof(Contact_LastName);
		public const string Contact_MiddleName = nameof(Contact_MiddleName);
		public const string Contact_Mobile = nameof(Contact_Mobile);
		public const string Contact_Notes = nameof(Contact_Notes);
		public const string Contact_Office = nameof(Contact_Office);
		public const string Contact_Phone = nameof(Contact_Phone);
		/// <summary>
		/// The Contact_Postal_ names split an address into eight names, from Contact_Postal_Address
		/// to Contact_Postal_Zip; intake keeps a similar lower-case set that uses full_address and
		/// zipcode.
		/// </summary>
		public const string Contact_Postal_Address = nameof(Contact_Postal_Address);
		public const string Contact_Postal_AttentionTo = nameof(Contact_Postal_AttentionTo);
		public const string Contact_Postal_City = nameof(Contact_Postal_City);
		public const string Contact_Postal_Country = nameof(Contact_Postal_Country);
		public const string Contact_Postal_State = nameof(Contact_Postal_State);
		public const string Contact_Postal_Street_no = nameof(Contact_Postal_Street_no);
		public const string Contact_Postal_Suit_Apt_Num = nameof(Contact_Postal_Suit_Apt_Num);
		public const string Contact_Postal_Zip = nameof(Contact_Postal_Zip);
		public const string Contact_PrimaryKey = nameof(Contact_PrimaryKey);
		public const string Contact_Salutation = nameof(Contact_Salutation);
		public const string IdColumn = nameof(IdColumn);
		public const string selectDistinctIntake = nameof(selectDistinctIntake);
	}

	/// <summary>The column names of the contact category rows.</summary>
	internal static class Names
	{
		/// <summary>
		/// Names has a single member whose value is "Contact_Category";
		/// Queries.FirmSetup.Contact_Category_Rowid is a longer, different string.
		/// </summary>
		public const string Contact_Category = nameof(Contact_Category);
	}

	/// <summary>The company table, which the company rows name as a member of their base.</summary>
	partial record LegacyBase<T>
	{
		/// <summary>
		/// Being protected, Company can be named only inside LegacyBase&lt;T&gt; and types derived
		/// from it, and its value is "Company" for every T. There, member lookup finds it before
		/// namespaces, so the bare name Company means this constant rather than any type called
		/// Company.
		/// </summary>
		protected const string Company = nameof(Company);
	}

	/// <summary>The contact table, which the contact rows name as a member of their base.</summary>
	partial record ContactBase
	{
		/// <summary>
		/// Contact is protected on ContactBase, so only ContactBase and records derived from it can
		/// use it. Inside them, the bare name Contact resolves to this string constant before any
		/// type of that name, so reaching such a type there needs a qualified name.
		/// </summary>
		protected const string Contact = nameof(Contact);
	}

	/// <summary>The column names of the intake rows.</summary>
#pragma warning disable IDE1006 // the callers name the table and its columns in lower case
	internal static class intake
	{
		/// <summary>
		/// nameof gives only the member's own name, so intake.first_name is "first_name" with no
		/// table name in front. intake and any type named Intake are different identifiers, because
		/// C# names are case-sensitive.
		/// </summary>
		public const string active = nameof(active);
		public const string additional_info = nameof(additional_info);
		public const string agreed = nameof(agreed);
		public const string alt_citizenship = nameof(alt_citizenship);
		public const string alt_country_birth = nameof(alt_country_birth);
		public const string alt_date_of_birth = nameof(alt_date_of_birth);
		public const string attention_to = nameof(attention_to);
		public const string birth_date = nameof(birth_date);
		public const string category_id = nameof(category_id);
		public const string city = nameof(city);
		public const string consulted_date = nameof(consulted_date);
		public const string country = nameof(country);
		public const string created_at = nameof(created_at);
		public const string created_by = nameof(created_by);
		public const string date_deleted = nameof(date_deleted);
		public const string elis_acc_number = nameof(elis_acc_number);
		public const string email = nameof(email);
		/// <summary>
		/// email, email2 and email3 are three constants; the numbered ones only append a digit and
		/// sort after email, because a longer string with the same start comes later.
		/// </summary>
		public const string email2 = nameof(email2);
		public const string email3 = nameof(email3);
		public const string file_number = nameof(file_number);
		public const string firm_id = nameof(firm_id);
		public const string first_name = nameof(first_name);
		public const string full_address = nameof(full_address);
		public const string gender = nameof(gender);
		/// <summary>
		/// id is "id", which differs from Queries.Document.Id ("Id") in case and from
		/// Columns.Common_Id in full; string equality in C# is case-sensitive by default.
		/// </summary>
		public const string id = nameof(id);
		public const string is_native_language = nameof(is_native_language);
		public const string is_primary_applicant = nameof(is_primary_applicant);
		public const string japan_drivers_license_number = nameof(japan_drivers_license_number);
		public const string last_name = nameof(last_name);
		public const string maiden_name = nameof(maiden_name);
		public const string marital_status_id = nameof(marital_status_id);
		public const string middle_name = nameof(middle_name);
		public const string mobile = nameof(mobile);
		/// <summary>
		/// name sits beside first_name, middle_name and last_name as a fourth, separate constant.
		/// </summary>
		public const string name = nameof(name);
		public const string national_id = nameof(national_id);
		public const string nationality = nameof(nationality);
		public const string native_language = nameof(native_language);
		public const string nick_name = nameof(nick_name);
		public const string occupation = nameof(occupation);
		public const string other_last_name = nameof(other_last_name);
		public const string other_middle_name = nameof(other_middle_name);
		public const string other_name = nameof(other_name);
		public const string other_salutation = nameof(other_salutation);
		public const string passport_number = nameof(passport_number);
		public const string phone = nameof(phone);
		public const string referral_source = nameof(referral_source);
		public const string salutation = nameof(salutation);
		public const string social_security_number = nameof(social_security_number);
		public const string state = nameof(state);
		public const string stay_at_other_address = nameof(stay_at_other_address);
		/// <summary>
		/// stay_at_other_address_in_australia extends stay_at_other_address and so sorts just after
		/// it, the same pairing that Strings and Columns keep in their own forms.
		/// </summary>
		public const string stay_at_other_address_in_australia = nameof(stay_at_other_address_in_australia);
		public const string street_no = nameof(street_no);
		public const string suit_apt_num = nameof(suit_apt_num);
		public const string tribe_name = nameof(tribe_name);
		public const string updated_at = nameof(updated_at);
		public const string updated_by = nameof(updated_by);
		public const string wants_ssn_assigned = nameof(wants_ssn_assigned);
		public const string zipcode = nameof(zipcode);
	}
#pragma warning restore IDE1006
}
