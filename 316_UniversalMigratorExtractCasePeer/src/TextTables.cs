// The text of this table is not in this repository.
// Text tables of the CasePeer database extract: the query texts, table and column names, id
// prefixes, contact categories, participant roles and source tags that the records and agents
// read. Each constant or property gives its own name; no text of the outside product is written
// here.
global using static UniversalMigrator.Extract.CasePeerDb.Legacy.LegacyTexts;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy
{
	/// <summary>
	/// The queries and column lists that the records hand to the legacy parser.
	/// </summary>
	internal static class LegacyTexts
	{
		/// <summary>
		/// Each query property returns its own name, because nameof yields the identifier as a
		/// string: SQL_Contact returns "SQL_Contact". These are get-only static properties, set
		/// once when LegacyTexts is first used. They are not consts, so they cannot appear in
		/// switch labels or attribute arguments. The global using static at the top of the file
		/// lets code anywhere in this project name them without the LegacyTexts prefix.
		/// </summary>
		public static string SQL_Contact { get; } = nameof(SQL_Contact);
		public static string SQL_ContactReference_Clerk { get; } = nameof(SQL_ContactReference_Clerk);
		public static string SQL_ContactReference_CourtHouse { get; } = nameof(SQL_ContactReference_CourtHouse);
		public static string SQL_ContactReference_Defendant { get; } = nameof(SQL_ContactReference_Defendant);
		public static string SQL_ContactReference_ExpertWitness { get; } = nameof(SQL_ContactReference_ExpertWitness);
		public static string SQL_ContactReference_Judge { get; } = nameof(SQL_ContactReference_Judge);
		public static string SQL_MatterNote { get; } = nameof(SQL_MatterNote);
		/// <summary>
		/// The defendant and expert-witness query names differ only in their last segment, so
		/// swapping one for the other still compiles. Their values,
		/// "SQL_MatterParticipatingContact_Defendant" and
		/// "SQL_MatterParticipatingContact_ExpertWitness", are distinct strings.
		/// </summary>
		public static string SQL_MatterParticipatingContact_Defendant { get; } = nameof(SQL_MatterParticipatingContact_Defendant);
		public static string SQL_MatterParticipatingContact_ExpertWitness { get; } = nameof(SQL_MatterParticipatingContact_ExpertWitness);
		public static string SQL_User { get; } = nameof(SQL_User);
		public static string SQL_WebsiteAddressData { get; } = nameof(SQL_WebsiteAddressData);
		public static string SQL_WebsiteAddressToContact { get; } = nameof(SQL_WebsiteAddressToContact);

		/// <summary>
		/// Each field list is a one-element array that holds its own name: Adjuster_Fields is
		/// ["Adjuster_Fields"] and its Length is 1. The collection expression builds the array
		/// once, at type initialization, and every read of the property returns that same array
		/// object.
		/// </summary>
		public static string[] Adjuster_Fields { get; } = [nameof(Adjuster_Fields)];
		public static string[] ContactType_Fields { get; } = [nameof(ContactType_Fields)];
		public static string[] EmailAddressData_Fields { get; } = [nameof(EmailAddressData_Fields)];
		public static string[] EmailAddressToContact_Fields { get; } = [nameof(EmailAddressToContact_Fields)];
		public static string[] EmailMessage_Fields { get; } = [nameof(EmailMessage_Fields)];
		public static string[] Mediator_Fields { get; } = [nameof(Mediator_Fields)];

		/// <summary>
		/// The table name that the calendar and plaintiff insurance queries read.
		/// </summary>
		public static string MutableName { get; } = nameof(MutableName);
	}

	/// <summary>
	/// Column names of the contacts, contact references and the records written in this part.
	/// </summary>
	internal static class Column
	{
		// The columns that most tables share; the parser extensions read them by default.
		public const string Id = nameof(Id);
		/// <summary>
		/// MatterId and ContactId follow the same pattern as Id: each const's value is its
		/// identifier, so Column.MatterId is "MatterId". Because they are const, the values are
		/// copied into each using expression at compile time and can serve as case labels.
		/// </summary>
		public const string MatterId = nameof(MatterId);
		public const string ContactId = nameof(ContactId);
		public const string Description = nameof(Description);
		/// <summary>
		/// The timestamp names keep their underscores. Column.Created_At holds the same text as
		/// Columns.Created_At and Matters.Created_At, so a lookup through any of the three
		/// constants uses the identical string "Created_At".
		/// </summary>
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);

		/// <summary>
		/// The prefixed constants put a table name before the column, as in Contact_First_Name or
		/// User_BarNumber. The prefix is part of the value as well, because nameof copies the whole
		/// identifier: Contact_First_Name is "Contact_First_Name".
		/// </summary>
		public const string Contact_Company = nameof(Contact_Company);
		public const string Contact_Contact_Type_Id = nameof(Contact_Contact_Type_Id);
		public const string Contact_First_Name = nameof(Contact_First_Name);
		public const string Contact_Last_Name = nameof(Contact_Last_Name);
		public const string Contact_Middle_Name = nameof(Contact_Middle_Name);
		public const string Contact_Note = nameof(Contact_Note);
		public const string ContactReference_CourtHouse_County = nameof(ContactReference_CourtHouse_County);
		public const string ContactReference_CourtHouse_Type = nameof(ContactReference_CourtHouse_Type);
		public const string ContactReference_Defendant_Role = nameof(ContactReference_Defendant_Role);
		public const string ContactReference_ExpertWitness = nameof(ContactReference_ExpertWitness);
		public const string ContactReference_Judge_Deliberation = nameof(ContactReference_Judge_Deliberation);
		public const string MatterNote_Created_By = nameof(MatterNote_Created_By);
		public const string MatterNote_Description = nameof(MatterNote_Description);
		public const string MatterNote_Is_Draft = nameof(MatterNote_Is_Draft);
		/// <summary>
		/// These two names differ only in their middle segment, Defendant or ExpertWitness. A swap
		/// between them compiles without complaint, yet the two strings are different values.
		/// </summary>
		public const string MatterParticipatingContact_Defendant_ContactReferenceId = nameof(MatterParticipatingContact_Defendant_ContactReferenceId);
		public const string MatterParticipatingContact_ExpertWitness_ContactReferenceId = nameof(MatterParticipatingContact_ExpertWitness_ContactReferenceId);
		/// <summary>
		/// The User_ columns are spelled User_FirstName, while the contact columns are spelled
		/// Contact_First_Name. The two spellings are different strings, so each table's constants
		/// must be used with their own table.
		/// </summary>
		public const string User_BarNumber = nameof(User_BarNumber);
		public const string User_Disabled_At = nameof(User_Disabled_At);
		public const string User_Email = nameof(User_Email);
		public const string User_Fax = nameof(User_Fax);
		public const string User_FirstName = nameof(User_FirstName);
		public const string User_LastName = nameof(User_LastName);
		public const string User_MiddleName = nameof(User_MiddleName);
		public const string User_Phone = nameof(User_Phone);
		public const string User_Suffix = nameof(User_Suffix);
		/// <summary>
		/// The website constants share their table prefixes with the LegacyTexts queries
		/// SQL_WebsiteAddressData and SQL_WebsiteAddressToContact.
		/// </summary>
		public const string WebsiteAddressData_Value = nameof(WebsiteAddressData_Value);
		public const string WebsiteAddressToContact_WebsiteAddressId = nameof(WebsiteAddressToContact_WebsiteAddressId);
	}

	/// <summary>
	/// Columns of the client table that the client parser reads by name (the query's aliases).
	/// </summary>
	internal static class Ordinals
	{
		/// <summary>
		/// Every member is a string const whose value is its own name: Ordinals.Emergency_Email1 is
		/// "Emergency_Email1". The members fall into four prefix groups, Emergency, Me, POC and
		/// Spouse. Each group has its own name, email and phone columns, and the Me group is by far
		/// the widest.
		/// </summary>
		public const string Emergency_Email1 = nameof(Emergency_Email1);
		public const string Emergency_Name_First = nameof(Emergency_Name_First);
		public const string Emergency_Name_Last = nameof(Emergency_Name_Last);
		public const string Emergency_Phone1 = nameof(Emergency_Phone1);
		public const string Emergency_Phone1_Ext = nameof(Emergency_Phone1_Ext);
		public const string Emergency_Role = nameof(Emergency_Role);
		/// <summary>
		/// The Me address columns come in numbered slots, Me_Address1 to Me_Address3. Each slot has
		/// line, city, region, postal code and type parts, and slots 1 and 2 also carry a country
		/// column.
		/// </summary>
		public const string Me_Address1_City = nameof(Me_Address1_City);
		public const string Me_Address1_Country = nameof(Me_Address1_Country);
		public const string Me_Address1_Line1 = nameof(Me_Address1_Line1);
		public const string Me_Address1_Line2 = nameof(Me_Address1_Line2);
		public const string Me_Address1_PostalCode = nameof(Me_Address1_PostalCode);
		public const string Me_Address1_Region = nameof(Me_Address1_Region);
		public const string Me_Address1_Type = nameof(Me_Address1_Type);
		public const string Me_Address2_City = nameof(Me_Address2_City);
		public const string Me_Address2_Country = nameof(Me_Address2_Country);
		public const string Me_Address2_Line1 = nameof(Me_Address2_Line1);
		public const string Me_Address2_Line2 = nameof(Me_Address2_Line2);
		public const string Me_Address2_PostalCode = nameof(Me_Address2_PostalCode);
		public const string Me_Address2_Region = nameof(Me_Address2_Region);
		public const string Me_Address2_Type = nameof(Me_Address2_Type);
		public const string Me_Address3_City = nameof(Me_Address3_City);
		public const string Me_Address3_Line1 = nameof(Me_Address3_Line1);
		public const string Me_Address3_Line2 = nameof(Me_Address3_Line2);
		public const string Me_Address3_PostalCode = nameof(Me_Address3_PostalCode);
		public const string Me_Address3_Region = nameof(Me_Address3_Region);
		public const string Me_Address3_Type = nameof(Me_Address3_Type);
		/// <summary>
		/// The Me_Custom_ columns each hold one single value per client row, such as Me_Custom_DoB
		/// or Me_Custom_Gender.
		/// </summary>
		public const string Me_Custom_Deceased = nameof(Me_Custom_Deceased);
		public const string Me_Custom_DoB = nameof(Me_Custom_DoB);
		public const string Me_Custom_DoD = nameof(Me_Custom_DoD);
		public const string Me_Custom_DriversLicense_Number = nameof(Me_Custom_DriversLicense_Number);
		public const string Me_Custom_DriversLicense_State = nameof(Me_Custom_DriversLicense_State);
		public const string Me_Custom_Gender = nameof(Me_Custom_Gender);
		public const string Me_Custom_Language = nameof(Me_Custom_Language);
		public const string Me_Custom_Marital_Status = nameof(Me_Custom_Marital_Status);
		public const string Me_Custom_Nickname = nameof(Me_Custom_Nickname);
		public const string Me_Custom_Race = nameof(Me_Custom_Race);
		public const string Me_Custom_Ssn = nameof(Me_Custom_Ssn);
		public const string Me_Email1 = nameof(Me_Email1);
		public const string Me_Email2 = nameof(Me_Email2);
		public const string Me_Name_First = nameof(Me_Name_First);
		public const string Me_Name_Last = nameof(Me_Name_Last);
		public const string Me_Name_Middle = nameof(Me_Name_Middle);
		public const string Me_Note = nameof(Me_Note);
		/// <summary>
		/// Phones run in four numbered slots, each made of a number, an extension and a type
		/// column, for example Me_Phone2, Me_Phone2_Ext and Me_Phone2_Type. Me_Phone_Sms stands
		/// apart, with no slot number, extension or type.
		/// </summary>
		public const string Me_Phone1 = nameof(Me_Phone1);
		public const string Me_Phone1_Ext = nameof(Me_Phone1_Ext);
		public const string Me_Phone1_Type = nameof(Me_Phone1_Type);
		public const string Me_Phone2 = nameof(Me_Phone2);
		public const string Me_Phone2_Ext = nameof(Me_Phone2_Ext);
		public const string Me_Phone2_Type = nameof(Me_Phone2_Type);
		public const string Me_Phone3 = nameof(Me_Phone3);
		public const string Me_Phone3_Ext = nameof(Me_Phone3_Ext);
		public const string Me_Phone3_Type = nameof(Me_Phone3_Type);
		public const string Me_Phone4 = nameof(Me_Phone4);
		public const string Me_Phone4_Ext = nameof(Me_Phone4_Ext);
		public const string Me_Phone4_Type = nameof(Me_Phone4_Type);
		public const string Me_Phone_Sms = nameof(Me_Phone_Sms);
		/// <summary>
		/// Besides name, email and phone, the POC group carries a date-of-birth column and an SSN
		/// column, which the Emergency and Spouse groups do not have. Every group has one phone
		/// slot with an extension.
		/// </summary>
		public const string POC_Custom_DoB = nameof(POC_Custom_DoB);
		public const string POC_Custom_Ssn = nameof(POC_Custom_Ssn);
		public const string POC_Email1 = nameof(POC_Email1);
		public const string POC_Name_First = nameof(POC_Name_First);
		public const string POC_Name_Last = nameof(POC_Name_Last);
		public const string POC_Phone1 = nameof(POC_Phone1);
		public const string POC_Phone1_Ext = nameof(POC_Phone1_Ext);
		public const string POC_Role = nameof(POC_Role);
		public const string Spouse_Email1 = nameof(Spouse_Email1);
		public const string Spouse_Name_First = nameof(Spouse_Name_First);
		public const string Spouse_Name_Last = nameof(Spouse_Name_Last);
		public const string Spouse_Phone1 = nameof(Spouse_Phone1);
		public const string Spouse_Phone1_Ext = nameof(Spouse_Phone1_Ext);
	}

	/// <summary>
	/// Key and timestamp columns of the client table.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Columns repeats three names from Column with the same values: "Id", "Created_At" and
		/// "Updated_At". Both are string consts, so Columns.Id == Column.Id is true, and either one
		/// compiles to the same literal.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Created_At = nameof(Created_At);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// Columns of the matter table.
	/// </summary>
	internal static class Matters
	{
		/// <summary>
		/// The matter columns are kept in ordinal order, which is why IntakeUserId comes before
		/// Intake_Date: 'U' sorts before '_'. Each value is the identifier, so
		/// Matters.LeadAttorneyUserId is "LeadAttorneyUserId". Nine members end in UserId. Id,
		/// Created_At, Description and Updated_At hold the same text as their Column counterparts.
		/// </summary>
		public const string AccountantUserId = nameof(AccountantUserId);
		public const string AssistantUserId = nameof(AssistantUserId);
		public const string ClientId = nameof(ClientId);
		public const string Closed_Date = nameof(Closed_Date);
		public const string CourtNumber = nameof(CourtNumber);
		public const string Created_At = nameof(Created_At);
		public const string Defendants = nameof(Defendants);
		public const string Description = nameof(Description);
		public const string DisplayNumber = nameof(DisplayNumber);
		public const string Drop_Reason = nameof(Drop_Reason);
		public const string Id = nameof(Id);
		public const string Injured_Date = nameof(Injured_Date);
		public const string IntakeUserId = nameof(IntakeUserId);
		public const string Intake_Date = nameof(Intake_Date);
		public const string LeadAttorneyUserId = nameof(LeadAttorneyUserId);
		public const string LienNegotiatorUserId = nameof(LienNegotiatorUserId);
		public const string LitigationAssistantUserId = nameof(LitigationAssistantUserId);
		public const string LitigationAttorneyUserId = nameof(LitigationAttorneyUserId);
		public const string ManagerUserId = nameof(ManagerUserId);
		public const string MatterStage = nameof(MatterStage);
		public const string OfficeId = nameof(OfficeId);
		public const string PracticeArea = nameof(PracticeArea);
		public const string PrimaryContactId = nameof(PrimaryContactId);
		public const string Reject_Reason = nameof(Reject_Reason);
		/// <summary>
		/// Retained and Retained_Date are separate constants with distinct values, and so are
		/// Intake_Date and IntakeUserId; the underscore is part of each value.
		/// </summary>
		public const string Retained = nameof(Retained);
		public const string Retained_Date = nameof(Retained_Date);
		public const string Source_Name = nameof(Source_Name);
		public const string Source_Type = nameof(Source_Type);
		public const string Statute_Date = nameof(Statute_Date);
		public const string Subject = nameof(Subject);
		public const string SupervisingAttorneyUserId = nameof(SupervisingAttorneyUserId);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// One named column of a column table.
	/// </summary>
	internal sealed record ColumnName(string Name);

	/// <summary>
	/// Columns of the plaintiff insurance table.
	/// </summary>
	internal static class PlaintiffInsuranceCollection
	{
		/// <summary>
		/// Unlike the const tables, each column here is a ColumnName object whose Name is the
		/// property's own identifier, leading underscore included: _MatterId.Name is "_MatterId".
		/// ColumnName is a record, so two instances with the same Name are equal.
		/// PlaintiffInsuranceCollection._Id therefore equals CalendarEntryCollection._Id, even
		/// though each class creates its own instance.
		/// </summary>
		public static ColumnName _Id { get; } = new(nameof(_Id));
		public static ColumnName _MatterId { get; } = new(nameof(_MatterId));
		public static ColumnName _InsuranceId { get; } = new(nameof(_InsuranceId));
		/// <summary>
		/// There are four counsel columns, a company and a person for both counsel and co-counsel.
		/// They match by name the four codes in InsuranceParticipationType; for example,
		/// _CounselCompanyContactId matches CounselCompanyContactCodeValue.
		/// </summary>
		public static ColumnName _CounselCompanyContactId { get; } = new(nameof(_CounselCompanyContactId));
		public static ColumnName _CounselPersonContactId { get; } = new(nameof(_CounselPersonContactId));
		public static ColumnName _CoCounselCompanyContactId { get; } = new(nameof(_CoCounselCompanyContactId));
		public static ColumnName _CoCounselPersonContactId { get; } = new(nameof(_CoCounselPersonContactId));
		public static ColumnName _Note { get; } = new(nameof(_Note));
		public static ColumnName _Created_At { get; } = new(nameof(_Created_At));
		public static ColumnName _Updated_At { get; } = new(nameof(_Updated_At));
	}

	/// <summary>
	/// Table and column names of the records that read through the built-in extract format.
	/// </summary>
	internal static class BuiltInExtractFormats
	{
		/// <summary>
		/// Nested static classes form the path
		/// BuiltInExtractFormats.CasePeerDb.Tables.&lt;table&gt;. The column consts inside are
		/// lower case and hold their own names, so street1 is "street1". Several table classes each
		/// declare id, created_at and updated_at, so postal_addresses.id and task_entries.id are
		/// both "id".
		/// </summary>
		public static class CasePeerDb
		{
			public static class Tables
			{
				public static class postal_addresses
				{
					/// <summary>
					/// nameof(postal_addresses) names the enclosing class, which gives
					/// "postal_addresses". Renaming the class changes the table text along with it.
					/// </summary>
					public const string Table = nameof(postal_addresses);
					public const string id = nameof(id);
					public const string payee = nameof(payee);
					public const string location_name = nameof(location_name);
					public const string street1 = nameof(street1);
					public const string street2 = nameof(street2);
					public const string city = nameof(city);
					public const string region = nameof(region);
					public const string postal_code = nameof(postal_code);
					public const string email = nameof(email);
					public const string url = nameof(url);
					public const string created_at = nameof(created_at);
					public const string updated_at = nameof(updated_at);
				}

				/// <summary>
				/// address_assignments links contact_id to address_id and has no timestamp columns
				/// of its own; its Table is "address_assignments".
				/// </summary>
				public static class address_assignments
				{
					public const string Table = nameof(address_assignments);
					public const string id = nameof(id);
					public const string contact_id = nameof(contact_id);
					public const string address_id = nameof(address_id);
				}

				/// <summary>
				/// task_entries records both creation and completion: created_by and created_at sit
				/// beside completed_by, completed_at and completed_note, plus assigned_to and
				/// due_at for the open task.
				/// </summary>
				public static class task_entries
				{
					public const string Table = nameof(task_entries);
					public const string id = nameof(id);
					public const string matter_id = nameof(matter_id);
					public const string type = nameof(type);
					public const string priority = nameof(priority);
					public const string assigned_to = nameof(assigned_to);
					public const string due_at = nameof(due_at);
					public const string description = nameof(description);
					public const string completed_at = nameof(completed_at);
					public const string completed_by = nameof(completed_by);
					public const string completed_note = nameof(completed_note);
					public const string created_by = nameof(created_by);
					public const string created_at = nameof(created_at);
					public const string updated_at = nameof(updated_at);
				}
			}
		}
	}
}

namespace UniversalMigrator.Extract.CasePeerDb.MigrationItems
{
	using UniversalMigrator.Extract.CasePeerDb.Legacy;

	/// <summary>
	/// Columns of the calendar table.
	/// </summary>
	internal static class CalendarEntryCollection
	{
		/// <summary>
		/// These ColumnName objects live in the MigrationItems namespace. They reach the Legacy
		/// ColumnName record through the using directive inside this namespace block, and that
		/// directive applies only within the block. _Date_From and _Date_Till hold "_Date_From" and
		/// "_Date_Till".
		/// </summary>
		public static ColumnName _Id { get; } = new(nameof(_Id));
		public static ColumnName _Type { get; } = new(nameof(_Type));
		public static ColumnName _MatterId { get; } = new(nameof(_MatterId));
		public static ColumnName _IsAllDay { get; } = new(nameof(_IsAllDay));
		public static ColumnName _Subject { get; } = new(nameof(_Subject));
		public static ColumnName _Description { get; } = new(nameof(_Description));
		public static ColumnName _Location { get; } = new(nameof(_Location));
		public static ColumnName _Date_From { get; } = new(nameof(_Date_From));
		public static ColumnName _Date_Till { get; } = new(nameof(_Date_Till));
		public static ColumnName _Created_By { get; } = new(nameof(_Created_By));
		public static ColumnName _Created_At { get; } = new(nameof(_Created_At));
		public static ColumnName _Updated_At { get; } = new(nameof(_Updated_At));
	}
}

namespace UniversalMigrator.Extract.CasePeerDb
{
	/// <summary>
	/// Id prefixes and suffixes of the contacts and insurance policies made from one row.
	/// </summary>
	internal static class Const
	{
		/// <summary>
		/// Each prefix or suffix is its identifier as text, so Const.Spouse is "Spouse".
		/// Const.ClientHealthInsurance is "ClientHealthInsurance", the same text as the bare name
		/// of the record type listed in LegacyDatabase. The first four name contacts and the last
		/// four name insurance policies.
		/// </summary>
		public const string CaseParticipant = nameof(CaseParticipant);
		public const string Spouse = nameof(Spouse);
		public const string EmergencyContact = nameof(EmergencyContact);
		public const string PersonOfContact = nameof(PersonOfContact);
		public const string ClientInsurance = nameof(ClientInsurance);
		public const string ClientHealthInsurance = nameof(ClientHealthInsurance);
		public const string DefendantInsurance = nameof(DefendantInsurance);
		public const string PlaintiffInsurance = nameof(PlaintiffInsurance);
	}

	/// <summary>
	/// The contact categories of the contact references.
	/// </summary>
	internal static class ContactCategory
	{
		/// <summary>
		/// Values compare by exact text. ContactCategory.ExpertWitness is "ExpertWitness", which is
		/// not the same string as Column.ContactReference_ExpertWitness.
		/// </summary>
		public const string Clerk = nameof(Clerk);
		public const string Defendant = nameof(Defendant);
		public const string ExpertWitness = nameof(ExpertWitness);
		public const string Mediator = nameof(Mediator);
	}

	/// <summary>
	/// Participant roles of the defendant and expert witness links.
	/// </summary>
	internal static class CasePeerDbAgent
	{
		/// <summary>
		/// These role names hold the same text as the like-named consts in Source.CasePeerDbAgent,
		/// for example "CasePeerDb_MatterParticipant_Defendant" in both. A role and a source tag
		/// therefore compare equal as strings.
		/// </summary>
		public const string CasePeerDb_MatterParticipant_Defendant = nameof(CasePeerDb_MatterParticipant_Defendant);
		public const string CasePeerDb_MatterParticipant_ExpertWitness = nameof(CasePeerDb_MatterParticipant_ExpertWitness);
	}

	/// <summary>
	/// Source tags that the participant link ids begin with.
	/// </summary>
	internal static class Source
	{
		/// <summary>
		/// This nested class has the same name as the top-level CasePeerDbAgent. Written without a
		/// prefix inside Source, the name means this class; elsewhere in the namespace it means the
		/// top-level one. Code outside Source must therefore write Source.CasePeerDbAgent in full.
		/// </summary>
		internal static class CasePeerDbAgent
		{
			public const string CasePeerDb_MatterParticipant_Defendant = nameof(CasePeerDb_MatterParticipant_Defendant);
			public const string CasePeerDb_MatterParticipant_ExpertWitness = nameof(CasePeerDb_MatterParticipant_ExpertWitness);
		}
	}

	/// <summary>
	/// OtherParty here and Person.OtherParty are both "OtherParty". Only the class named at the
	/// call site tells a source tag apart from a role.
	/// </summary>
	internal static class Source_MatterParticipatingContact
	{
		public const string OtherParty = nameof(OtherParty);
		public const string LitigationTab = nameof(LitigationTab);
	}

	/// <summary>
	/// Participant roles of the other-party links.
	/// </summary>
	internal static class Person
	{
		/// <summary>
		/// The three other-party roles hold "OtherParty", "OppositionAttorney" and
		/// "OppositionAttorneyFirm"; the Firm suffix is part of the last value.
		/// </summary>
		public const string OtherParty = nameof(OtherParty);
		public const string OppositionAttorney = nameof(OppositionAttorney);
		public const string OppositionAttorneyFirm = nameof(OppositionAttorneyFirm);
	}

	/// <summary>
	/// Source tag and participant roles of the other-plaintiff links.
	/// </summary>
	internal static class CasePeerDbMatterPacket_OtherPlaintiff
	{
		/// <summary>
		/// Tag is nameof the enclosing class, so its value is
		/// "CasePeerDbMatterPacket_OtherPlaintiff". PersonRole, AttorneyRole and FirmRole are just
		/// "PersonRole", "AttorneyRole" and "FirmRole", the same text as in
		/// CasePeerDbMatterPacket_Witness. The two classes' roles are equal strings, and only Tag
		/// differs between them.
		/// </summary>
		public const string Tag = nameof(CasePeerDbMatterPacket_OtherPlaintiff);
		public const string PersonRole = nameof(PersonRole);
		public const string AttorneyRole = nameof(AttorneyRole);
		public const string FirmRole = nameof(FirmRole);
	}

	/// <summary>
	/// Source tag and participant roles of the witness links.
	/// </summary>
	internal static class CasePeerDbMatterPacket_Witness
	{
		/// <summary>
		/// This class has the same shape as the other-plaintiff class: Tag is
		/// "CasePeerDbMatterPacket_Witness", and the three roles repeat that class's values.
		/// </summary>
		public const string Tag = nameof(CasePeerDbMatterPacket_Witness);
		public const string PersonRole = nameof(PersonRole);
		public const string AttorneyRole = nameof(AttorneyRole);
		public const string FirmRole = nameof(FirmRole);
	}

	/// <summary>
	/// Participation kinds of the counsel contacts on a plaintiff insurance policy.
	/// </summary>
	internal static class InsuranceParticipationType
	{
		/// <summary>
		/// Each code is its own name, so CounselPersonContactCodeValue is
		/// "CounselPersonContactCodeValue". The four codes are distinct strings.
		/// </summary>
		public const string CounselCompanyContactCodeValue = nameof(CounselCompanyContactCodeValue);
		public const string CounselPersonContactCodeValue = nameof(CounselPersonContactCodeValue);
		public const string CoCounselCompanyContactCodeValue = nameof(CoCounselCompanyContactCodeValue);
		public const string CoCounselPersonContactCodeValue = nameof(CoCounselPersonContactCodeValue);
	}

	/// <summary>
	/// Kinds of the two sides of a company-to-person contact link.
	/// </summary>
	internal static class IdReference
	{
		/// <summary>
		/// IdReference.Client is "Client", the same text as the bare name of the Client record type
		/// in LegacyDatabase's source list; Provider is "Provider".
		/// </summary>
		public const string Client = nameof(Client);
		public const string Provider = nameof(Provider);
	}

	/// <summary>
	/// Relationship names of the contact links and web addresses.
	/// </summary>
	internal static class RawData
	{
		/// <summary>
		/// The relationship named <paramref name="Name"/>; its text is not in this repository, so
		/// the name itself is given.
		/// </summary>
		public static string DataRelationship(string Name) => Name;
	}
}
