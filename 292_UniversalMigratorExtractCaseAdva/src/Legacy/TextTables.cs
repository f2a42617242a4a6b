// The text of these tables (query texts, column and table names, id prefixes, subjects and labels)
// is not in this repository: each member gives its own name.
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	/// <summary>
	/// Column names of the contact, matter, office and phone type results.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Holds the names that the CaseAdvantage readers and agents use for result columns, query
		/// texts, id prefixes and suffixes, subjects, roles and labels, spread over static classes
		/// in several namespaces. Almost every entry is a const string set with nameof, so
		/// Columns.Address_City holds "Address_City"; the few entries in Localized and _ are
		/// methods that return their name the same way. Nothing holds state, so no call order
		/// applies. Renaming any member also changes the text its callers receive.
		/// </summary>
		public const string Address_City = nameof(Address_City);
		public const string Address_Line1 = nameof(Address_Line1);
		public const string Address_Line2 = nameof(Address_Line2);
		public const string Address_PostalCode = nameof(Address_PostalCode);
		public const string Address_Region = nameof(Address_Region);
		public const string AdjusterId = nameof(AdjusterId);
		public const string CaseId = nameof(CaseId);
		public const string CaseMgmtCompanyId = nameof(CaseMgmtCompanyId);
		public const string CaseMgmtStaffId = nameof(CaseMgmtStaffId);
		public const string ClaimNumber = nameof(ClaimNumber);
		public const string ClientId = nameof(ClientId);
		public const string Description = nameof(Description);
		public const string DoctorId = nameof(DoctorId);
		public const string Email = nameof(Email);
		public const string EmployerId = nameof(EmployerId);
		public const string FirstName = nameof(FirstName);
		public const string FullName = nameof(FullName);
		public const string GroupHealthId = nameof(GroupHealthId);
		/// <summary>
		/// Equal spellings give equal text across classes: Columns.Id, Names.Id and the Id of each
		/// CalendarEntry column class all hold "Id", so the value alone cannot tell which class it
		/// came from.
		/// </summary>
		public const string Id = nameof(Id);
		public const string InsuranceCompanyId = nameof(InsuranceCompanyId);
		public const string LastName = nameof(LastName);
		public const string MiddleName = nameof(MiddleName);
		public const string OtherAttorneyId = nameof(OtherAttorneyId);
		public const string OtherFirmId = nameof(OtherFirmId);
		/// <summary>
		/// Phone1 to Phone3 each come with an _Ext and a _Type entry; the three triples differ only
		/// in the digit, so Phone2_Type holds "Phone2_Type".
		/// </summary>
		public const string Phone1 = nameof(Phone1);
		public const string Phone1_Ext = nameof(Phone1_Ext);
		public const string Phone1_Type = nameof(Phone1_Type);
		public const string Phone2 = nameof(Phone2);
		public const string Phone2_Ext = nameof(Phone2_Ext);
		public const string Phone2_Type = nameof(Phone2_Type);
		public const string Phone3 = nameof(Phone3);
		public const string Phone3_Ext = nameof(Phone3_Ext);
		public const string Phone3_Type = nameof(Phone3_Type);
		public const string Prefix = nameof(Prefix);
		public const string ReferredByAttId = nameof(ReferredByAttId);
		public const string ReferredByFirmId = nameof(ReferredByFirmId);
		/// <summary>
		/// This spelling differs from Strings.ReferenceCode, so the two constants hold different
		/// text and are not interchangeable.
		/// </summary>
		public const string RefferenceCode = nameof(RefferenceCode);
		public const string Role = nameof(Role);
		public const string Subject = nameof(Subject);
		public const string Suffix = nameof(Suffix);
		public const string UnionId = nameof(UnionId);
		public const string UnionRepId = nameof(UnionRepId);
		/// <summary>
		/// Const values are fixed at compile time and copied into each place that uses them, which
		/// lets them serve as case labels and attribute arguments.
		/// </summary>
		public const string Updated_At = nameof(Updated_At);
		public const string WorkersCompId = nameof(WorkersCompId);

		/// <summary>
		/// A nested class may repeat an outer name: Columns.People.FullName and Columns.FullName
		/// both hold "FullName", while inside People the unqualified FullName means the nested one.
		/// </summary>
		internal static class People
		{
			public const string FullName = nameof(FullName);
			public const string LookupType = nameof(LookupType);
			public const string cf1 = nameof(cf1);
			public const string cf2 = nameof(cf2);
			public const string cf3 = nameof(cf3);
			public const string cf4 = nameof(cf4);
			public const string cf5 = nameof(cf5);
			public const string company = nameof(company);
			public const string email_address = nameof(email_address);
			public const string fax_extension = nameof(fax_extension);
			public const string fax_phone_number = nameof(fax_phone_number);
			public const string fax_phone_type = nameof(fax_phone_type);
			/// <summary>
			/// Casing follows the member name, so People.firstname holds "firstname" and differs
			/// from Columns.FirstName under an ordinal, case-sensitive comparison.
			/// </summary>
			public const string firstname = nameof(firstname);
			public const string id = nameof(id);
			public const string last_modified = nameof(last_modified);
			public const string lastname = nameof(lastname);
			public const string middlename = nameof(middlename);
			public const string person_type = nameof(person_type);
			public const string prefix = nameof(prefix);
			public const string primary_extension = nameof(primary_extension);
			public const string primary_phone_number = nameof(primary_phone_number);
			public const string secondary_extension = nameof(secondary_extension);
			public const string secondary_phone_number = nameof(secondary_phone_number);
			public const string secondary_phone_type = nameof(secondary_phone_type);
			public const string suffix = nameof(suffix);
		}

		/// <summary>
		/// ExpenseActivity reuses lower-case names such as id; ExpenseActivity.id and People.id are
		/// equal text although they sit in separate nested classes.
		/// </summary>
		internal static class ExpenseActivity
		{
			public const string amount = nameof(amount);
			public const string date_from = nameof(date_from);
			public const string date_till = nameof(date_till);
			public const string id = nameof(id);
			public const string ledger_account = nameof(ledger_account);
			public const string matter = nameof(matter);
			public const string notes = nameof(notes);
			public const string payee = nameof(payee);
			public const string type = nameof(type);
		}
	}

	/// <summary>
	/// Column names of the accident, matter note and arbitrator results.
	/// </summary>
	internal static class DataColumnName
	{
		/// <summary>
		/// Entries in each class are kept in ordinal order, upper case before lower case, as Value
		/// preceding cnId below shows.
		/// </summary>
		public const string Accident_BodyParts = nameof(Accident_BodyParts);
		public const string Accident_City = nameof(Accident_City);
		public const string Accident_Date = nameof(Accident_Date);
		public const string Accident_Description = nameof(Accident_Description);
		public const string Accident_IsFatal = nameof(Accident_IsFatal);
		public const string Accident_Notes = nameof(Accident_Notes);
		public const string Accident_Region = nameof(Accident_Region);
		public const string Accident_Severity = nameof(Accident_Severity);
		public const string Accident_Time = nameof(Accident_Time);
		public const string Accident_Witness1 = nameof(Accident_Witness1);
		public const string Accident_Witness2 = nameof(Accident_Witness2);
		public const string Client_AgeAtAccident = nameof(Client_AgeAtAccident);
		public const string Client_DateOfDeath = nameof(Client_DateOfDeath);
		public const string Client_ReturnToWork = nameof(Client_ReturnToWork);
		public const string IC_No = nameof(IC_No);
		public const string Notice_Date = nameof(Notice_Date);
		public const string Notice_Method = nameof(Notice_Method);
		public const string Notice_To_Long = nameof(Notice_To_Long);
		public const string Value = nameof(Value);
		public const string cnId = nameof(cnId);
		public const string cndToucheDate = nameof(cndToucheDate);
		public const string fullNote = nameof(fullNote);
		public const string id = nameof(id);
		public const string noteCategory = nameof(noteCategory);
		public const string tplnk_customer_uid = nameof(tplnk_customer_uid);
		public const string userID = nameof(userID);
	}

	/// <summary>
	/// Column names of the client result.
	/// </summary>
	internal static class Names
	{
		/// <summary>
		/// Names.Address_City and Columns.Address_City both hold "Address_City", so either class
		/// yields the same column text.
		/// </summary>
		public const string Address_City = nameof(Address_City);
		public const string Address_Email = nameof(Address_Email);
		public const string Address_FirstName = nameof(Address_FirstName);
		public const string Address_LastName = nameof(Address_LastName);
		public const string Address_Line1 = nameof(Address_Line1);
		public const string Address_Line2 = nameof(Address_Line2);
		public const string Address_MiddleName = nameof(Address_MiddleName);
		public const string Address_Prefix = nameof(Address_Prefix);
		/// <summary>
		/// The client result names its region Address_State and its postal code Address_Zip,
		/// whereas Columns uses Address_Region and Address_PostalCode.
		/// </summary>
		public const string Address_State = nameof(Address_State);
		public const string Address_Suffix = nameof(Address_Suffix);
		public const string Address_Zip = nameof(Address_Zip);
		public const string ContactName = nameof(ContactName);
		/// <summary>
		/// The Custom_ entries keep that lead in their value, so Custom_DOB holds "Custom_DOB".
		/// </summary>
		public const string Custom_DOB = nameof(Custom_DOB);
		public const string Custom_Dependents = nameof(Custom_Dependents);
		public const string Custom_Gender = nameof(Custom_Gender);
		public const string Custom_Marital = nameof(Custom_Marital);
		public const string Custom_SSN = nameof(Custom_SSN);
		public const string Id = nameof(Id);
		public const string Phone1 = nameof(Phone1);
		public const string Phone1_Ext = nameof(Phone1_Ext);
		public const string Phone1_Type = nameof(Phone1_Type);
		public const string Phone2 = nameof(Phone2);
		public const string Phone2_Ext = nameof(Phone2_Ext);
		public const string Phone2_Type = nameof(Phone2_Type);
		public const string Phone3 = nameof(Phone3);
		public const string Phone3_Ext = nameof(Phone3_Ext);
		public const string Phone3_Type = nameof(Phone3_Type);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// Column names of the medical provider result and its query text.
	/// </summary>
	internal static class Records
	{
		/// <summary>
		/// Every Records entry except ListAllCommand ends in Index, and the value keeps that
		/// ending: IdIndex holds "IdIndex", not "Id".
		/// </summary>
		public const string Billing_CityIndex = nameof(Billing_CityIndex);
		public const string Billing_Line1Index = nameof(Billing_Line1Index);
		public const string Billing_Line2Index = nameof(Billing_Line2Index);
		public const string Billing_PostalCodeIndex = nameof(Billing_PostalCodeIndex);
		public const string Billing_RegionIndex = nameof(Billing_RegionIndex);
		public const string EmailIndex = nameof(EmailIndex);
		public const string FullNameIndex = nameof(FullNameIndex);
		public const string IdIndex = nameof(IdIndex);
		/// <summary>
		/// The only entry here without the Index ending; its value is "ListAllCommand".
		/// </summary>
		public const string ListAllCommand = nameof(ListAllCommand);
		/// <summary>
		/// Billing_ and Mailing_ carry the same five parts, City, Line1, Line2, PostalCode and
		/// Region, so the two postal addresses match part for part.
		/// </summary>
		public const string Mailing_CityIndex = nameof(Mailing_CityIndex);
		public const string Mailing_Line1Index = nameof(Mailing_Line1Index);
		public const string Mailing_Line2Index = nameof(Mailing_Line2Index);
		public const string Mailing_PostalCodeIndex = nameof(Mailing_PostalCodeIndex);
		public const string Mailing_RegionIndex = nameof(Mailing_RegionIndex);
		public const string Phone1Index = nameof(Phone1Index);
		public const string Phone1_ExtIndex = nameof(Phone1_ExtIndex);
		public const string Phone1_TypeIndex = nameof(Phone1_TypeIndex);
		public const string Phone2Index = nameof(Phone2Index);
		public const string Phone2_ExtIndex = nameof(Phone2_ExtIndex);
		public const string Phone2_TypeIndex = nameof(Phone2_TypeIndex);
		public const string Phone3Index = nameof(Phone3Index);
		public const string Phone3_ExtIndex = nameof(Phone3_ExtIndex);
		public const string Phone3_TypeIndex = nameof(Phone3_TypeIndex);
		public const string TypeIndex = nameof(TypeIndex);
		public const string Updated_AtIndex = nameof(Updated_AtIndex);
	}

	/// <summary>
	/// Column names of the appointment result.
	/// </summary>
	internal static class CalendarEntry_AppointmentsColumns
	{
		public const string AppNum = nameof(AppNum);
		public const string AppTime = nameof(AppTime);
		public const string AppTimeTill = nameof(AppTimeTill);
		public const string AppType = nameof(AppType);
		public const string Id = nameof(Id);
		public const string Note = nameof(Note);
		public const string ResId = nameof(ResId);
		public const string SchedBy = nameof(SchedBy);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// Column names of the motion result.
	/// </summary>
	internal static class CalendarEntry_MotionsColumns
	{
		public const string AppNum = nameof(AppNum);
		public const string AppTime = nameof(AppTime);
		public const string ClassInformation = nameof(ClassInformation);
		/// <summary>
		/// Motion and hearing columns share AppNum, AppTime, ClassInformation, Description, Id and
		/// ResId, and only the motion result adds DateArray; the appointment result has Note,
		/// SchedBy and Subject instead.
		/// </summary>
		public const string DateArray = nameof(DateArray);
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string ResId = nameof(ResId);
	}

	/// <summary>
	/// Column names of the hearing result.
	/// </summary>
	internal static class CalendarEntry_HearingsColumns
	{
		public const string AppNum = nameof(AppNum);
		public const string AppTime = nameof(AppTime);
		public const string ClassInformation = nameof(ClassInformation);
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string ResId = nameof(ResId);
	}

	/// <summary>
	/// Query texts of the accident, matter note and arbitrator readers.
	/// </summary>
	internal static class SqlStrings
	{
		/// <summary>
		/// Each query-text entry holds its own name, so MatterNote_List is "MatterNote_List".
		/// </summary>
		public const string MatterCustomFieldValue_Accident_List = nameof(MatterCustomFieldValue_Accident_List);
		public const string MatterNote_List = nameof(MatterNote_List);
		public const string MatterParticipatingContact_Arbitrator_List = nameof(MatterParticipatingContact_Arbitrator_List);
	}

	/// <summary>
	/// Query text of the client reader.
	/// </summary>
	internal static class Queries
	{
		public const string Select_Contact_Client = nameof(Select_Contact_Client);
	}

	/// <summary>
	/// Column and table names of the user and task results.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// This Strings shares its simple name with
		/// UniversalMigrator.Licensing.Connectivity.Strings; the namespace decides which one an
		/// unqualified Strings means, and a file importing both namespaces must qualify it.
		/// </summary>
		public const string Active = nameof(Active);
		public const string AssignedTo = nameof(AssignedTo);
		public const string CaseIdName = nameof(CaseIdName);
		public const string Completed = nameof(Completed);
		public const string CompletedOn = nameof(CompletedOn);
		public const string CreatedOn = nameof(CreatedOn);
		public const string Created_By = nameof(Created_By);
		public const string Description = nameof(Description);
		public const string DueDate = nameof(DueDate);
		public const string Email = nameof(Email);
		public const string FollowUp = nameof(FollowUp);
		public const string FullName = nameof(FullName);
		public const string MedicalProviderId = nameof(MedicalProviderId);
		public const string Office = nameof(Office);
		public const string Password = nameof(Password);
		public const string Phone = nameof(Phone);
		public const string PhoneExt = nameof(PhoneExt);
		public const string Priority = nameof(Priority);
		public const string RecordUpdated = nameof(RecordUpdated);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string ReturnDate = nameof(ReturnDate);
		public const string Subject = nameof(Subject);
		public const string SubpoenaId = nameof(SubpoenaId);
		/// <summary>
		/// The entries ending in Table, such as TaskEntryTable and UserTable, hold table names
		/// rather than column names.
		/// </summary>
		public const string TaskEntrySubpoenaMedicalProviderTable = nameof(TaskEntrySubpoenaMedicalProviderTable);
		public const string TaskEntryTable = nameof(TaskEntryTable);
		public const string TaskId = nameof(TaskId);
		public const string To = nameof(To);
		public const string UpdatedBy_FullName = nameof(UpdatedBy_FullName);
		public const string UserId = nameof(UserId);
		public const string UserName = nameof(UserName);
		public const string UserTable = nameof(UserTable);
		public const string UsersName = nameof(UsersName);
	}

	/// <summary>
	/// Names of the matter and contact custom fields and of a practice area.
	/// </summary>
	internal static class NativeMatterPrefixes
	{
		/// <summary>
		/// These are plain words rather than column text, so Notes here and Accident_Notes in
		/// DataColumnName are different strings.
		/// </summary>
		public const string Age = nameof(Age);
		public const string BodyParts = nameof(BodyParts);
		public const string Dependants = nameof(Dependants);
		public const string Description = nameof(Description);
		public const string Fatal = nameof(Fatal);
		public const string IC = nameof(IC);
		public const string NOI = nameof(NOI);
		public const string NOM = nameof(NOM);
		public const string NOT = nameof(NOT);
		public const string Notes = nameof(Notes);
		public const string OccupationalDiseases = nameof(OccupationalDiseases);
		public const string Returned = nameof(Returned);
		public const string Severity = nameof(Severity);
		public const string Time = nameof(Time);
		public const string Witness1 = nameof(Witness1);
		public const string Witness2 = nameof(Witness2);
	}

	/// <summary>
	/// The prefixes of the ids that the agents build for each source table.
	/// </summary>
	internal static class KnownSourcePrefixes
	{
		public const string Appointment = nameof(Appointment);
		public const string Arbitrator = nameof(Arbitrator);
		/// <summary>
		/// KnownSourcePrefixes.Client and MatterParticipatingContactRoles.Client hold the same
		/// "Client", one as a prefix and one as a role.
		/// </summary>
		public const string Client = nameof(Client);
		public const string Company = nameof(Company);
		public const string Hearing = nameof(Hearing);
		public const string MedicalProvider = nameof(MedicalProvider);
		public const string Misc = nameof(Misc);
		public const string Motion = nameof(Motion);
		public const string Office = nameof(Office);
		public const string Person = nameof(Person);
		public const string Subpoena = nameof(Subpoena);
		/// <summary>
		/// Inside KnownSourcePrefixes the simple name Task refers to this constant, hiding any
		/// imported Task type within the class body.
		/// </summary>
		public const string Task = nameof(Task);
	}

	/// <summary>
	/// Names of the practice areas.
	/// </summary>
	internal static class KnownPracticeAreas
	{
		public const string WorkersCompensation = nameof(WorkersCompensation);
	}

	/// <summary>
	/// The id of what has no known source.
	/// </summary>
	internal static class KnownMatterPrefixes
	{
		/// <summary>
		/// KnownMatterPrefixes.Unknown holds "Unknown" and IAgent.UnknownContactId holds
		/// "UnknownContactId", so the two never compare equal.
		/// </summary>
		public const string Unknown = nameof(Unknown);
	}

	/// <summary>
	/// The subjects of the motion types.
	/// </summary>
	internal static class CaseAdvantageTranslationTable_MotionType
	{
		public const string Subject_ChangeOfVenue = nameof(Subject_ChangeOfVenue);
		public const string Subject_ConsolidationOfCases = nameof(Subject_ConsolidationOfCases);
		public const string Subject_Default = nameof(Subject_Default);
		public const string Subject_DismissalOfAttorney = nameof(Subject_DismissalOfAttorney);
		public const string Subject_HearingUnderSection19b = nameof(Subject_HearingUnderSection19b);
		public const string Subject_HearingUnderSection8a = nameof(Subject_HearingUnderSection8a);
		public const string Subject_Other = nameof(Subject_Other);
		/// <summary>
		/// Section names keep their letters, so Subject_PenalityUnderSection19k and
		/// Subject_PenalityUnderSection19l differ only in the last character.
		/// </summary>
		public const string Subject_PenalityUnderSection19k = nameof(Subject_PenalityUnderSection19k);
		public const string Subject_PenalityUnderSection19l = nameof(Subject_PenalityUnderSection19l);
		public const string Subject_PetitionForFeesUnderSection16 = nameof(Subject_PetitionForFeesUnderSection16);
		public const string Subject_PetitionForFeesUnderSection16a = nameof(Subject_PetitionForFeesUnderSection16a);
		public const string Subject_ReinstatementOfCases = nameof(Subject_ReinstatementOfCases);
		public const string Subject_RequestForHearing = nameof(Subject_RequestForHearing);
		public const string Subject_WithdrawalOfAttorney = nameof(Subject_WithdrawalOfAttorney);
	}

	/// <summary>
	/// The subjects (and id suffixes) of a contact's phone numbers.
	/// </summary>
	internal static class ContactPhoneNumberSubject
	{
		public const string Other = nameof(Other);
		/// <summary>
		/// The Primary entries of ContactPhoneNumberSubject, ContactAddressSubject,
		/// ContactEmailAddressSubject and AddressSubjects all hold "Primary", so the text alone
		/// does not show which kind of address it belongs to.
		/// </summary>
		public const string Primary = nameof(Primary);
		public const string Secondary = nameof(Secondary);
	}

	/// <summary>
	/// The subjects (and id suffixes) of a contact's postal addresses.
	/// </summary>
	internal static class ContactAddressSubject
	{
		public const string Primary = nameof(Primary);
	}

	/// <summary>
	/// The subjects (and id suffixes) of a contact's e-mail addresses.
	/// </summary>
	internal static class ContactEmailAddressSubject
	{
		public const string Primary = nameof(Primary);
	}

	/// <summary>
	/// The subjects (and id suffixes) of a client's addresses.
	/// </summary>
	internal static class AddressSubjects
	{
		/// <summary>
		/// Secondary and AuthorizedRepresentative follow the same rule as Primary and hold their
		/// own names.
		/// </summary>
		public const string AuthorizedRepresentative = nameof(AuthorizedRepresentative);
		public const string Primary = nameof(Primary);
		public const string Secondary = nameof(Secondary);
	}

	/// <summary>
	/// The subjects of a client's postal addresses.
	/// </summary>
	internal static class Addresses
	{
		public const string Alternate = nameof(Alternate);
	}

	/// <summary>
	/// The subjects of a contact's postal addresses.
	/// </summary>
	internal static class AddressPacketSubjects
	{
		public const string PrimaryContactAddress = nameof(PrimaryContactAddress);
	}

	/// <summary>
	/// The id suffixes of a contact's addresses.
	/// </summary>
	internal static class Ids
	{
		/// <summary>
		/// Each entry joins an address kind and a slot with an underscore, as in
		/// ContactPostalAddress_Billing, and the underscore is part of the value.
		/// </summary>
		public const string ContactEmailAddress_OfficeEmailAddress = nameof(ContactEmailAddress_OfficeEmailAddress);
		public const string ContactPhoneAddress_PrimaryPhoneNumber = nameof(ContactPhoneAddress_PrimaryPhoneNumber);
		public const string ContactPhoneAddress_SecondaryPhoneNumber = nameof(ContactPhoneAddress_SecondaryPhoneNumber);
		public const string ContactPhoneAddress_ThirdPhoneNumber = nameof(ContactPhoneAddress_ThirdPhoneNumber);
		public const string ContactPostalAddress_Billing = nameof(ContactPostalAddress_Billing);
		public const string ContactPostalAddress_Mailing = nameof(ContactPostalAddress_Mailing);
	}

	/// <summary>
	/// The prefixes of the ids of the matter participants.
	/// </summary>
	internal static class IdPrefixes
	{
		public const string MatterParticipatingEntities = nameof(MatterParticipatingEntities);
	}

	/// <summary>
	/// Labels that the task agents put before a text.
	/// </summary>
	internal static class NoteConverter
	{
		/// <summary>
		/// NoteConverter.Subpoena and KnownSourcePrefixes.Subpoena hold the same "Subpoena", one as
		/// a label and one as a prefix.
		/// </summary>
		public const string Subpoena = nameof(Subpoena);
	}

	/// <summary>
	/// Query texts of the contact and expense readers.
	/// </summary>
	internal static class Sql
	{

		/// <summary>
		/// Nested under Sql, so callers write Sql.List.Contacts, but the value is only the last
		/// name, "Contacts", not the path.
		/// </summary>
		internal static class List
		{
			public const string Contacts = nameof(Contacts);
			public const string ExpenseActivity_Medical = nameof(ExpenseActivity_Medical);
		}
	}

	/// <summary>
	/// The id suffixes of a person's addresses.
	/// </summary>
	internal static class WellKnownIds
	{

		/// <summary>
		/// WellKnownIds.Address.Phone1 holds "Phone1", the same text as Columns.Phone1 and
		/// Names.Phone1.
		/// </summary>
		internal static class Address
		{
			public const string Email1 = nameof(Email1);
			public const string Phone1 = nameof(Phone1);
			public const string Phone2 = nameof(Phone2);
			public const string Phone3 = nameof(Phone3);
		}
	}

	/// <summary>
	/// The roles of the matter's participating contacts.
	/// </summary>
	internal static class Roles
	{

		/// <summary>
		/// The roles sit two classes deep, so the full path is
		/// Roles.MatterParticipatingContactRoles.Adjuster while the value is just "Adjuster".
		/// </summary>
		internal static class MatterParticipatingContactRoles
		{
			public const string Adjuster = nameof(Adjuster);
			public const string CaseManagementCompany = nameof(CaseManagementCompany);
			public const string Client = nameof(Client);
			public const string Employer = nameof(Employer);
			public const string InsuranceCompany = nameof(InsuranceCompany);
			public const string OpposingAttorney = nameof(OpposingAttorney);
			public const string OpposingFirm = nameof(OpposingFirm);
			public const string OriginatingAttorney = nameof(OriginatingAttorney);
			public const string OriginatingFirm = nameof(OriginatingFirm);
			public const string Union = nameof(Union);
			public const string UnionRep = nameof(UnionRep);
		}
	}

	/// <summary>
	/// The subjects of a medical provider's postal addresses.
	/// </summary>
	internal static class Localized
	{
		/// <summary>
		/// Unlike the constants, these are methods, so the value is produced on each call and
		/// cannot be used in a case label or attribute; PostalAddressType_Billing() returns
		/// "PostalAddressType_Billing".
		/// </summary>
		public static string PostalAddressType_Billing() => nameof(PostalAddressType_Billing);
		public static string PostalAddressType_Mailing() => nameof(PostalAddressType_Mailing);
	}

	/// <summary>
	/// Column names of the misc contact result.
	/// </summary>
	internal static class CaseAdvantageStrings
	{
		/// <summary>
		/// Every entry here begins with field_, and the value keeps that lead, so field_zip is
		/// "field_zip".
		/// </summary>
		public const string field_address1 = nameof(field_address1);
		public const string field_address2 = nameof(field_address2);
		public const string field_alt_telephone = nameof(field_alt_telephone);
		public const string field_alt_telephone_extension = nameof(field_alt_telephone_extension);
		public const string field_alt_telephone_type = nameof(field_alt_telephone_type);
		public const string field_city = nameof(field_city);
		public const string field_email = nameof(field_email);
		public const string field_id = nameof(field_id);
		public const string field_modified = nameof(field_modified);
		public const string field_name = nameof(field_name);
		public const string field_state = nameof(field_state);
		public const string field_telephone = nameof(field_telephone);
		public const string field_telephone_extension = nameof(field_telephone_extension);
		public const string field_telephone_type = nameof(field_telephone_type);
		/// <summary>
		/// telephonecell has no underscore inside it, so field_telephonecell_type differs from
		/// field_telephone_type only by the word cell.
		/// </summary>
		public const string field_telephonecell = nameof(field_telephonecell);
		public const string field_telephonecell_extension = nameof(field_telephonecell_extension);
		public const string field_telephonecell_type = nameof(field_telephonecell_type);
		public const string field_zip = nameof(field_zip);
	}

	/// <summary>
	/// The labels of the contact categories.
	/// </summary>
	internal static class Utilities
	{

		/// <summary>
		/// The category labels begin with Contact_ and sit under Utilities.Resources;
		/// Contact_UnionRep holds "Contact_UnionRep", while the role UnionRep holds "UnionRep".
		/// </summary>
		internal static class Resources
		{
			public const string Contact_CaseManagementCompany = nameof(Contact_CaseManagementCompany);
			public const string Contact_Employer = nameof(Contact_Employer);
			public const string Contact_InsuranceAdjuster = nameof(Contact_InsuranceAdjuster);
			public const string Contact_InsuranceCompany = nameof(Contact_InsuranceCompany);
			public const string Contact_OpposingAttorney = nameof(Contact_OpposingAttorney);
			public const string Contact_OpposingFirm = nameof(Contact_OpposingFirm);
			public const string Contact_OriginatingAttorney = nameof(Contact_OriginatingAttorney);
			public const string Contact_OriginatingFirm = nameof(Contact_OriginatingFirm);
			public const string Contact_UnionRep = nameof(Contact_UnionRep);
		}
	}
}

namespace UniversalMigrator.Extract.CaseAdvantage.Agents
{
	/// <summary>
	/// The roles and the fallback contact id of the matter participants.
	/// </summary>
	internal static class MatterParticipatingContactAgent
	{
		/// <summary>
		/// A static class here, so it holds no instance state and cannot be created; the upper-case
		/// names give upper-case text, such as "POSITION_DOCTOR".
		/// </summary>
		public const string DEFAULT_CONTACT_ID_TYPE_MATTER_PARTICIPANT = nameof(DEFAULT_CONTACT_ID_TYPE_MATTER_PARTICIPANT);
		public const string POSITION_ARBITRATOR = nameof(POSITION_ARBITRATOR);
		public const string POSITION_DOCTOR = nameof(POSITION_DOCTOR);
	}
}

namespace UniversalMigrator.LocalizationExtensions
{
	/// <summary>
	/// The subjects of the hearing types.
	/// </summary>
	internal static class _
	{
		/// <summary>
		/// The class named _ holds methods, not constants; HearingType() returns "HearingType", and
		/// each HearingType_ method returns its own full name.
		/// </summary>
		public static string HearingType() => nameof(HearingType);
		public static string HearingType_19cHearing() => nameof(HearingType_19cHearing);
		public static string HearingType_8aHearing() => nameof(HearingType_8aHearing);
		public static string HearingType_CloseProofs() => nameof(HearingType_CloseProofs);
		public static string HearingType_OralArguments() => nameof(HearingType_OralArguments);
		public static string HearingType_Standard() => nameof(HearingType_Standard);
		public static string HearingType_StatusHearing() => nameof(HearingType_StatusHearing);
		/// <summary>
		/// Other() here and ContactPhoneNumberSubject.Other give the same "Other", one from a call
		/// and one from a constant.
		/// </summary>
		public static string Other() => nameof(Other);
	}
}

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	/// <summary>
	/// The query text of the arbitrator reader.
	/// </summary>
	partial record Contact_Arbitrator
	{
		/// <summary>
		/// Private, so only members of Contact_Arbitrator can read it, whichever partial
		/// declaration they sit in; the value is "SqlStatement".
		/// </summary>
		private const string SqlStatement = nameof(SqlStatement);
	}
}

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy
{
	/// <summary>
	/// The query text of the appointment reader.
	/// </summary>
	internal static class CalendarEntry_Appointment_sql
	{
		/// <summary>
		/// The ListAll constants of CalendarEntry_Appointment_sql, CalendarEntry_Motion_sql and
		/// CalendarEntry_Hearing_sql all hold "ListAll", so only the class name tells them apart.
		/// </summary>
		public const string ListAll = nameof(ListAll);
	}

	/// <summary>
	/// The query text of the motion reader.
	/// </summary>
	internal static class CalendarEntry_Motion_sql
	{
		public const string ListAll = nameof(ListAll);
	}

	/// <summary>
	/// The query text of the hearing reader.
	/// </summary>
	internal static class CalendarEntry_Hearing_sql
	{
		public const string ListAll = nameof(ListAll);
	}
}

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// The id of the contact that a matter participant without a contact points at.
	/// </summary>
	internal interface IAgent
	{
		/// <summary>
		/// An interface may declare a constant; it is implicitly static and is reached as
		/// IAgent.UnknownContactId.
		/// </summary>
		public const string UnknownContactId = nameof(UnknownContactId);
	}
}
