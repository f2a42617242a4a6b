/*
 * Holds, as get-only static strings, the table names of the migration store and the names that
 * callers use as id prefixes, and maps frame and packet types to table names. The static
 * constructor builds the prefixed table names by joining "mm_", an area part such as "core_" or
 * "acc_ar_", an entity name and, for link tables, one of five shared endings. The properties with
 * initializers hold their own property name and need no constructor step. The lookups read the
 * type maps of MigrationDbContextSchema: the packet and frame lookups use one map each, while
 * GetTableNameForType tries the frame map and then the packet map.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Storage;

/// <summary>
/// No property has a setter, so the values are fixed once the type is initialized; initializer-set
/// properties get their values before the static constructor body runs.
/// </summary>
public static class MigrationDbContextTables
{
	/// <summary>
	/// Set in the static constructor to its own name with no prefix, like the three unmapped names
	/// below; every other constructor-built table name starts with Prefix.
	/// </summary>
	public static string ErrorPacket { get; }

	public static string UnmappedEntityPacket { get; }

	public static string UnmappedRelationshipPacket { get; }

	public static string UnmappedActionPacket { get; }

	/// <summary>
	/// "mm_", the start of every constructor-built table name except the error and unmapped names;
	/// changing it renames all of those, DocumentContentCachePathPacket included.
	/// </summary>
	public static string Prefix { get; }

	/// <summary>
	/// Built as "mm_" plus "core_" plus the entity, so this is "mm_core_PostalAddress"; the other
	/// four address tables follow the same form.
	/// </summary>
	public static string PostalAddressPacket { get; }

	public static string EmailAddressPacket { get; }

	public static string SocialAddressPacket { get; }

	public static string PhoneAddressPacket { get; }

	public static string WebAddressPacket { get; }

	/// <summary>
	/// Built on "mm_acc_" with no deeper level: "mm_acc_ActivityTag", "mm_acc_ActivityTagCategory"
	/// and "mm_acc_ActivityTagRelatedEntity".
	/// </summary>
	public static string ActivityTagPacket { get; }

	public static string ActivityTagCategoryPacket { get; }

	public static string ActivityTagRelatedEntityPacket { get; }

	/// <summary>
	/// "mm_usr_User"; the category link table is "mm_usr_UserCategoryParticipant", since the
	/// participating-entity names end in "Participant", not in their property name.
	/// </summary>
	public static string UserPacket { get; }

	public static string UserCategoryPacket { get; }

	public static string UserCategoryParticipatingEntityPacket { get; }

	public static string OfficePacket { get; }

	public static string OfficeParticipatingEntityPacket { get; }

	/// <summary>
	/// Calendar tables share "mm_cal_CalendarEntry": the related-entity table is
	/// "mm_cal_CalendarEntryRelatedEntity" and the email table "mm_cal_CalendarEntryEmailAddress",
	/// with no "Participating" in it.
	/// </summary>
	public static string CalendarEntryPacket { get; }

	public static string CalendarEntryCategoryPacket { get; }

	public static string CalendarEntryCategoryParticipatingEntityPacket { get; }

	public static string CalendarEntryRelatedEntityPacket { get; }

	public static string CalendarEntryParticipatingEntityPacket { get; }

	public static string CalendarEntryParticipatingEmailAddressPacket { get; }

	public static string ContactPacket { get; }

	public static string ContactRelatedEntityPacket { get; }

	public static string ContactCategoryPacket { get; }

	public static string ContactCategoryParticipatingEntityPacket { get; }

	/// <summary>
	/// All custom object and custom field tables use the "cst_" part, as does
	/// CustomFieldValuePacket further down: "mm_cst_CustomFieldValue".
	/// </summary>
	public static string CustomObjectDefinitionPacket { get; }

	public static string CustomObjectInstancePacket { get; }

	public static string CustomObjectInstanceRelatedEntityPacket { get; }

	public static string CustomFieldCategoryPacket { get; }

	public static string CustomFieldCategoryParticipatingEntityPacket { get; }

	public static string CustomFieldDefinitionPacket { get; }

	public static string CustomFieldPresetPacket { get; }

	/// <summary>
	/// "mm_mat_Matter"; the category, stage and practice area tables also use "mat_", e.g.
	/// "mm_mat_PracticeArea".
	/// </summary>
	public static string MatterPacket { get; }

	public static string MatterCategoryPacket { get; }

	public static string MatterCategoryParticipatingEntityPacket { get; }

	public static string MatterStagePacket { get; }

	/// <summary>
	/// Its table is "mm_mat_MatterParticipant"; the underscored MatterParticipatingEntityPacket_
	/// names further down are not built from it and hold their own full property names.
	/// </summary>
	public static string MatterParticipatingEntityPacket { get; }

	/// <summary>
	/// Id prefixes (no tables) of the contacts made for a matter's adverse and non-adverse parties.
	/// </summary>
	public static string MatterPartyGroup { get; } = nameof(MatterPartyGroup);

	public static string MatterNonAdversePartyGroup { get; } = nameof(MatterNonAdversePartyGroup);

	/// <summary>
	/// Id prefix (no table) of the matter groups that an extractor makes from its matter categories.
	/// </summary>
	public static string MatterGroupPacket { get; } = nameof(MatterGroupPacket);

	// Names that callers use as id prefixes and that no table above has: forms and their templates,
	// contact referrals and document contents.
	public static string FormPacket { get; } = nameof(FormPacket);

	public static string FormTemplatePacket { get; } = nameof(FormTemplatePacket);

	public static string ContactReferralPacket { get; } = nameof(ContactReferralPacket);

	public static string DocumentContentPacket { get; } = nameof(DocumentContentPacket);

	// Names that callers use as id prefixes and that no table above has: durable person types, the
	// person custom field tabs, deadline chain templates and the chains of matters, with their dates.
	public static string DurablePersonType { get; } = nameof(DurablePersonType);

	// Names that callers use as id prefixes of UTBMS activities, billing codes, matter categories,
	// matter participants and document contents.
	public static string UtbmsActivity { get; } = nameof(UtbmsActivity);

	public static string BillingCode { get; } = nameof(BillingCode);

	public static string MatterCategory { get; } = nameof(MatterCategory);

	public static string MatterParticipant { get; } = nameof(MatterParticipant);

	public static string DocumentContent { get; } = nameof(DocumentContent);

	public static string PacketPersonCustomFields { get; } = nameof(PacketPersonCustomFields);

	public static string DeadlineChainTemplate { get; } = nameof(DeadlineChainTemplate);

	public static string DeadlineChainTemplateDate { get; } = nameof(DeadlineChainTemplateDate);

	public static string MatterDeadlineChain { get; } = nameof(MatterDeadlineChain);

	public static string MatterDeadlineChainDate { get; } = nameof(MatterDeadlineChainDate);

	// Names that callers use as id prefixes and that no table above has: document folders, files and
	// categories, roles, tasks and their two category levels, calls and their matter notes, the two
	// levels of practice areas and matter stages, users, calendar entries and their categories, and
	// contacts.
	public static string DocumentFolder { get; } = nameof(DocumentFolder);

	/// <summary>
	/// Holds "FilePacket", a different string from DocumentFilePacket ("mm_doc_File"), so the two
	/// cannot stand in for each other.
	/// </summary>
	public static string FilePacket { get; } = nameof(FilePacket);

	public static string DocumentCategory { get; } = nameof(DocumentCategory);

	public static string Role { get; } = nameof(Role);

	public static string TaskEntries { get; } = nameof(TaskEntries);

	public static string TaskEntriesCategory_1 { get; } = nameof(TaskEntriesCategory_1);

	public static string TaskEntriesCategory_2 { get; } = nameof(TaskEntriesCategory_2);

	public static string FirmCall { get; } = nameof(FirmCall);

	public static string FirmCallMatterNoteMap { get; } = nameof(FirmCallMatterNoteMap);

	public static string AssociationPracticeArea1Packet { get; } = nameof(AssociationPracticeArea1Packet);

	public static string AssociationPracticeArea2Packet { get; } = nameof(AssociationPracticeArea2Packet);

	public static string AssociationMatterStage1Packet { get; } = nameof(AssociationMatterStage1Packet);

	public static string AssociationMatterStage2Packet { get; } = nameof(AssociationMatterStage2Packet);

	public static string AssociationUserPacket { get; } = nameof(AssociationUserPacket);

	/// <summary>
	/// Holds "CalEntryCat", unrelated to the table name CalendarEntryCategoryPacket
	/// ("mm_cal_CalendarEntryCategory").
	/// </summary>
	public static string CalEntryCat { get; } = nameof(CalEntryCat);

	public static string CalendarEntries { get; } = nameof(CalendarEntries);

	/// <summary>
	/// Holds "ContactPacketIdPrefix", not the contact table name "mm_cnt_Contact" that
	/// ContactPacket holds.
	/// </summary>
	public static string ContactPacketIdPrefix { get; } = nameof(ContactPacketIdPrefix);

	/// <summary>
	/// Declared among the document names but built with the matter part: "mm_mat_PracticeArea".
	/// </summary>
	public static string PracticeAreaPacket { get; }

	/// <summary>
	/// Document tables use "mm_doc_": "mm_doc_Drive", "mm_doc_Folder", "mm_doc_File";
	/// DocumentFolder above holds just "DocumentFolder".
	/// </summary>
	public static string DocumentDrivePacket { get; }

	public static string DocumentFolderPacket { get; }

	public static string DocumentFilePacket { get; }

	/// <summary>
	/// "mm_doc_FileVersion"; DocumentContentCachePathPacket appends "CachePath" on each read,
	/// giving "mm_doc_FileVersionCachePath", so a change here moves that name too.
	/// </summary>
	public static string DocumentFileVersionPacket { get; }

	public static string DocumentShortcutPacket { get; }

	/// <summary>
	/// The table of the document cache paths of file versions, beside the versions' own table.
	/// </summary>
	public static string DocumentContentCachePathPacket => DocumentFileVersionPacket + "CachePath";

	/// <summary>
	/// "mm_doc_Category", while DocumentCategory above holds "DocumentCategory"; callers must pick
	/// the one that fits their use.
	/// </summary>
	public static string DocumentCategoryPacket { get; }

	public static string TaskEntryCategoryPacket { get; }

	public static string TaskEntryCategoryParticipatingEntityPacket { get; }

	public static string TaskEntryPacket { get; }

	public static string TaskEntryRelatedEntityPacket { get; }

	/// <summary>
	/// Ends with the "User" ending, not its property name: "mm_tsk_TaskEntryUser".
	/// </summary>
	public static string TaskEntryAssignedToEntityPacket { get; }

	public static string CommunicationPacket { get; }

	public static string CommunicationRelatedEntityPacket { get; }

	public static string CommunicationParticipatingEntityPacket { get; }

	/// <summary>
	/// The email and phone link tables are "mm_com_CommunicationEmailAddress" and
	/// "mm_com_CommunicationPhoneNumber".
	/// </summary>
	public static string CommunicationParticipatingEmailAddressPacket { get; }

	public static string CommunicationParticipatingPhoneNumberPacket { get; }

	/// <summary>
	/// Built from a literal, not a shared ending: "mm_com_CommunicationDocumentFile".
	/// </summary>
	public static string CommunicationDocumentFilePacket { get; }

	/// <summary>
	/// Built on "mm_acc_ar_": "mm_acc_ar_Invoice" and "mm_acc_ar_InvoiceRelatedEntity"; payments
	/// and allocations share that level.
	/// </summary>
	public static string ArInvoicePacket { get; }

	public static string ArInvoiceRelatedEntityPacket { get; }

	public static string ArPaymentPacket { get; }

	public static string ArPaymentAllocationPacket { get; }

	/// <summary>
	/// The activity and template tables sit directly under "mm_acc_", e.g. "mm_acc_TimeActivity"
	/// and "mm_acc_ExpenseActivityTemplate".
	/// </summary>
	public static string TimeActivityPacket { get; }

	public static string TimeActivityTemplatePacket { get; }

	public static string FeeActivityPacket { get; }

	public static string FeeActivityTemplatePacket { get; }

	public static string ExpenseActivityPacket { get; }

	public static string ExpenseActivityTemplatePacket { get; }

	/// <summary>
	/// The Gl tables use "mm_acc_fs_": "mm_acc_fs_BankAccount", "mm_acc_fs_Category",
	/// "mm_acc_fs_Transaction", "mm_acc_fs_Activity".
	/// </summary>
	public static string GlBankAccountPacket { get; }

	public static string GlCategoryPacket { get; }

	public static string GlTransactionPacket { get; }

	public static string GlActivityPacket { get; }

	/// <summary>
	/// "mm_lib_Folder"; LibraryDocumentPacket becomes "mm_lib_File", not a name ending in
	/// "Document".
	/// </summary>
	public static string LibraryFolderPacket { get; }

	public static string LibraryDocumentPacket { get; }

	public static string TextSnippetPacket { get; }

	public static string TextSnippetAssignedToEntityPacket { get; }

	/// <summary>
	/// Built on the "ar_" level: "mm_acc_ar_RateClass", "mm_acc_ar_RateClassParticipant" and
	/// "mm_acc_ar_RateClassUser".
	/// </summary>
	public static string RateClassPacket { get; }

	public static string RateClassParticipatingEntityPacket { get; }

	public static string RateClassAssignedToEntityPacket { get; }

	public static string WorkflowPacket { get; }

	public static string WorkflowMatterPacket { get; }

	public static string WorkflowPracticeAreaPacket { get; }

	/// <summary>
	/// "mm_rmd_Reminder"; the email link table is "mm_rmd_ReminderEmailAddress", although its
	/// property says Email.
	/// </summary>
	public static string ReminderPacket { get; }

	public static string ReminderParticipatingEntityPacket { get; }

	public static string ReminderParticipatingEmailPacket { get; }

	public static string ReminderRelatedEntityPacket { get; }

	/// <summary>
	/// "mm_core_Note"; Note further down reads this property on each access, so it returns the same
	/// table name.
	/// </summary>
	public static string NotePacket { get; }

	public static string NoteCategoryPacket { get; }

	public static string NoteCategoryParticipatingEntityPacket { get; }

	public static string SecurityPacket { get; }

	public static string LogPacket { get; }

	/// <summary>
	/// Declared far from the other custom field names but built the same way:
	/// "mm_cst_CustomFieldValue".
	/// </summary>
	public static string CustomFieldValuePacket { get; }

	public static string TagPacket { get; }

	public static string TagRelatedEntityPacket { get; }

	/// <summary>
	/// Uses "mm_iab_": "mm_iab_Damage", "mm_iab_InsurancePolicy" and
	/// "mm_iab_InsurancePolicyParticipant".
	/// </summary>
	public static string DamagePacket { get; }

	public static string InsurancePolicyPacket { get; }

	public static string InsurancePolicyParticipatingEntityPacket { get; }

	public static string InsurancePolicyRelatedEntityPacket { get; }

	/// <summary>
	/// Only three names use "mm_acc_ap_": "mm_acc_ap_Invoice", "mm_acc_ap_Payment" and
	/// "mm_acc_ap_PaymentAllocation"; unlike the "ar_" invoices there is no related-entity table.
	/// </summary>
	public static string ApInvoicePacket { get; }

	public static string ApPaymentPacket { get; }

	public static string ApPaymentAllocationPacket { get; }

	/// <summary>
	/// Names that callers at another version use for the subjects of a contact's office, mobile, home
	/// and fax numbers and for invoices; no table of this store has them, so each gives its own name.
	/// </summary>
	public static string OfficePhonePacket { get; } = nameof(OfficePhonePacket);

	public static string MobilePhonePacket { get; } = nameof(MobilePhonePacket);

	public static string HomePhonePacket { get; } = nameof(HomePhonePacket);

	public static string FaxPacket { get; } = nameof(FaxPacket);

	public static string Invoice { get; } = nameof(Invoice);

	/// <summary>
	/// Names that callers at another version use for the id prefixes of a matter's participant
	/// categories and participants; no table of this store has them, so each gives its own name.
	/// </summary>
	public static string MatterParticipantCategoryPacket { get; } = nameof(MatterParticipantCategoryPacket);

	public static string MatterParticipantPacket { get; } = nameof(MatterParticipantPacket);

	/// <summary>
	/// Holds "BankAccountPacket"; BankAccount holds "BankAccount" and GlBankAccountPacket the table
	/// "mm_acc_fs_BankAccount", so three different strings share the bank account wording.
	/// </summary>
	public static string BankAccountPacket { get; } = nameof(BankAccountPacket);

	public static string CalendarCategoryPacket { get; } = nameof(CalendarCategoryPacket);

	public static string AccountCategoryPacket { get; } = nameof(AccountCategoryPacket);

	public static string DefaultCategory { get; } = nameof(DefaultCategory);

	public static string MatterInvoicingActivityPacket { get; } = nameof(MatterInvoicingActivityPacket);

	public static string MatterWorkEntryPacket { get; } = nameof(MatterWorkEntryPacket);

	/// <summary>
	/// Holds "InvoicePacket"; Invoice holds "Invoice", and the invoice tables are
	/// "mm_acc_ar_Invoice" and "mm_acc_ap_Invoice".
	/// </summary>
	public static string InvoicePacket { get; } = nameof(InvoicePacket);

	public static string JournalPacket { get; } = nameof(JournalPacket);

	public static string MatterContactPacket { get; } = nameof(MatterContactPacket);

	public static string TrustBalancePacket { get; } = nameof(TrustBalancePacket);

	/// <summary>
	/// Names that callers use as id prefixes of persons and companies, time and expense entries,
	/// critical tasks and their categories, statutes of limitation, the three practice area levels,
	/// a matter's users, notes, documents and text messages, and each kind of a matter's related
	/// participants; no table of this store has them, so each gives its own name.
	/// </summary>
	public static string ExpenseEntryPacket { get; } = nameof(ExpenseEntryPacket);

	/// <summary>
	/// Holds "TimeEntryPacket", a different string from the activity table name TimeActivityPacket
	/// ("mm_acc_TimeActivity").
	/// </summary>
	public static string TimeEntryPacket { get; } = nameof(TimeEntryPacket);

	public static string TaskEntryCriticalPacket { get; } = nameof(TaskEntryCriticalPacket);

	public static string TaskEntryCategoryCriticalPacket { get; } = nameof(TaskEntryCategoryCriticalPacket);

	public static string PersonContactPacket { get; } = nameof(PersonContactPacket);

	public static string CompanyContactPacket { get; } = nameof(CompanyContactPacket);

	public static string MatterStatuteOfLimitationsPacket { get; } = nameof(MatterStatuteOfLimitationsPacket);

	public static string MatterPracticeAreaPacket { get; } = nameof(MatterPracticeAreaPacket);

	public static string MatterPracticeArea2Packet { get; } = nameof(MatterPracticeArea2Packet);

	public static string MatterPracticeArea3Packet { get; } = nameof(MatterPracticeArea3Packet);

	public static string MatterParticipatingUserPacket { get; } = nameof(MatterParticipatingUserPacket);

	public static string MatterParticipatingContactPacket { get; } = nameof(MatterParticipatingContactPacket);

	public static string MatterNotePacket { get; } = nameof(MatterNotePacket);

	// The attachments that the data validation counts per extension.
	public static string AttachmentPacket { get; } = nameof(AttachmentPacket);

	// Tables that callers name and the list lacks: the picklists that a contact's ethnicity, eye
	// colour, gender and hair colour come from.
	public static string EthnicityPacket { get; } = nameof(EthnicityPacket);

	public static string EyeColorPacket { get; } = nameof(EyeColorPacket);

	public static string GenderPacket { get; } = nameof(GenderPacket);

	public static string HairColorPacket { get; } = nameof(HairColorPacket);

	/// <summary>
	/// The name that callers at another version use for the note table.
	/// </summary>
	public static string Note => NotePacket;

	public static string DocumentPacket { get; } = nameof(DocumentPacket);

	public static string CommunicationSmsPacket { get; } = nameof(CommunicationSmsPacket);

	/// <summary>
	/// Each of these holds its whole property name, underscore included, e.g.
	/// "MatterParticipatingEntityPacket_MatterRelatedCaseContactOther".
	/// </summary>
	public static string MatterParticipatingEntityPacket_MatterRelatedCaseContactOther { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedCaseContactOther);

	public static string MatterParticipatingEntityPacket_MatterRelatedCaseStaff { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedCaseStaff);

	public static string MatterParticipatingEntityPacket_MatterRelatedCaseWitness { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedCaseWitness);

	public static string MatterParticipatingEntityPacket_MatterRelatedCoCounsel { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedCoCounsel);

	public static string MatterParticipatingEntityPacket_MatterRelatedContact { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedContact);

	public static string MatterParticipatingEntityPacket_MatterRelatedContactOther { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedContactOther);

	public static string MatterParticipatingEntityPacket_MatterRelatedCourt { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedCourt);

	public static string MatterParticipatingEntityPacket_MatterRelatedDeceasedDefendant { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedDeceasedDefendant);

	public static string MatterParticipatingEntityPacket_MatterRelatedDefendant { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedDefendant);

	public static string MatterParticipatingEntityPacket_MatterRelatedDistributee { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedDistributee);

	public static string MatterParticipatingEntityPacket_MatterRelatedDoctor { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedDoctor);

	public static string MatterParticipatingEntityPacket_MatterRelatedExpertContact { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedExpertContact);

	public static string MatterParticipatingEntityPacket_MatterRelatedHospital { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedHospital);

	public static string MatterParticipatingEntityPacket_MatterRelatedInsuranceCompany { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedInsuranceCompany);

	public static string MatterParticipatingEntityPacket_MatterRelatedLienor { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedLienor);

	public static string MatterParticipatingEntityPacket_MatterRelatedOtherProvider { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedOtherProvider);

	public static string MatterParticipatingEntityPacket_MatterRelatedOtherReferral { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedOtherReferral);

	public static string MatterParticipatingEntityPacket_MatterRelatedPaidAdvert { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedPaidAdvert);

	public static string MatterParticipatingEntityPacket_MatterRelatedPlaintiff { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedPlaintiff);

	public static string MatterParticipatingEntityPacket_MatterRelatedPlaintiffAttorney { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedPlaintiffAttorney);

	public static string MatterParticipatingEntityPacket_MatterRelatedPlaintiffDead { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedPlaintiffDead);

	public static string MatterParticipatingEntityPacket_MatterRelatedPlaintiffOther { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedPlaintiffOther);

	public static string MatterParticipatingEntityPacket_MatterRelatedWitness { get; } = nameof(MatterParticipatingEntityPacket_MatterRelatedWitness);

	/// <summary>
	/// Runs once, before the first use of any static member, after the initializer-set properties
	/// already hold their names. Prefix is set before the locals that extend it, and every table
	/// name below reads Prefix or one of those locals; moving the Prefix line down would drop "mm_"
	/// from them, since C# joins a null string as empty.
	/// </summary>
	static MigrationDbContextTables()
	{
		ErrorPacket = "ErrorPacket";
		UnmappedEntityPacket = "UnmappedEntityPacket";
		UnmappedRelationshipPacket = "UnmappedRelationshipPacket";
		UnmappedActionPacket = "UnmappedActionPacket";
		Prefix = "mm_";
		// prefix is "mm_acc_"; prefix2, prefix3 and prefix4 extend it to "mm_acc_ar_",
		// "mm_acc_ap_" and "mm_acc_fs_".
		string prefix = Prefix + "acc_";
		string prefix2 = prefix + "ar_";
		string prefix3 = prefix + "ap_";
		string prefix4 = prefix + "fs_";
		string prefix5 = Prefix + "core_";
		string prefix6 = Prefix + "doc_";
		string prefix7 = Prefix + "lib_";
		// Shared endings added to an entity's table name, e.g. "mm_com_Communication" plus text4
		// gives "mm_com_CommunicationPhoneNumber"; property names say ParticipatingEntity or
		// AssignedToEntity, but the tables end in "Participant" or "User".
		string text = "Participant";
		string text2 = "RelatedEntity";
		string text3 = "EmailAddress";
		string text4 = "PhoneNumber";
		string text5 = "User";
		// prefix8 is "mm_iab_"; only the damage and insurance policy names at the end use it.
		string prefix8 = Prefix + "iab_";
		// Areas without a local prefix write their part inline after Prefix, as "usr_" here,
		// giving "mm_usr_User" and "mm_usr_UserCategory".
		UserPacket = Prefix + "usr_User";
		UserCategoryPacket = Prefix + "usr_UserCategory";
		UserCategoryParticipatingEntityPacket = Prefix + "usr_UserCategory" + text;
		OfficePacket = Prefix + "ofc_Office";
		OfficeParticipatingEntityPacket = Prefix + "ofc_Office" + text;
		PostalAddressPacket = prefix5 + "PostalAddress";
		EmailAddressPacket = prefix5 + "EmailAddress";
		SocialAddressPacket = prefix5 + "SocialAddress";
		PhoneAddressPacket = prefix5 + "PhoneAddress";
		WebAddressPacket = prefix5 + "WebAddress";
		NotePacket = prefix5 + "Note";
		NoteCategoryPacket = prefix5 + "NoteCategory";
		NoteCategoryParticipatingEntityPacket = prefix5 + "NoteCategory" + text;
		SecurityPacket = prefix5 + "Security";
		LogPacket = prefix5 + "Log";
		CalendarEntryPacket = Prefix + "cal_CalendarEntry";
		CalendarEntryCategoryPacket = Prefix + "cal_CalendarEntryCategory";
		CalendarEntryCategoryParticipatingEntityPacket = Prefix + "cal_CalendarEntryCategory" + text;
		CalendarEntryRelatedEntityPacket = Prefix + "cal_CalendarEntry" + text2;
		CalendarEntryParticipatingEntityPacket = Prefix + "cal_CalendarEntry" + text;
		CalendarEntryParticipatingEmailAddressPacket = Prefix + "cal_CalendarEntry" + text3;
		ContactPacket = Prefix + "cnt_Contact";
		ContactRelatedEntityPacket = Prefix + "cnt_Contact" + text2;
		ContactCategoryPacket = Prefix + "cnt_ContactCategory";
		ContactCategoryParticipatingEntityPacket = Prefix + "cnt_ContactCategory" + text;
		CustomObjectDefinitionPacket = Prefix + "cst_CustomObjectDefinition";
		CustomObjectInstancePacket = Prefix + "cst_CustomObjectInstance";
		CustomObjectInstanceRelatedEntityPacket = Prefix + "cst_CustomObjectInstance" + text2;
		CustomFieldCategoryPacket = Prefix + "cst_CustomFieldCategory";
		CustomFieldCategoryParticipatingEntityPacket = Prefix + "cst_CustomFieldCategory" + text;
		CustomFieldDefinitionPacket = Prefix + "cst_CustomFieldDefinition";
		CustomFieldPresetPacket = Prefix + "cst_CustomFieldPreset";
		CustomFieldValuePacket = Prefix + "cst_CustomFieldValue";
		MatterCategoryPacket = Prefix + "mat_MatterCategory";
		MatterCategoryParticipatingEntityPacket = Prefix + "mat_MatterCategory" + text;
		MatterPacket = Prefix + "mat_Matter";
		MatterStagePacket = Prefix + "mat_MatterStage";
		MatterParticipatingEntityPacket = Prefix + "mat_Matter" + text;
		PracticeAreaPacket = Prefix + "mat_PracticeArea";
		DocumentDrivePacket = prefix6 + "Drive";
		DocumentFolderPacket = prefix6 + "Folder";
		DocumentFilePacket = prefix6 + "File";
		DocumentFileVersionPacket = prefix6 + "FileVersion";
		DocumentShortcutPacket = prefix6 + "Shortcut";
		DocumentCategoryPacket = prefix6 + "Category";
		LibraryFolderPacket = prefix7 + "Folder";
		LibraryDocumentPacket = prefix7 + "File";
		TaskEntryCategoryPacket = Prefix + "tsk_TaskEntryCategory";
		TaskEntryCategoryParticipatingEntityPacket = Prefix + "tsk_TaskEntryCategory" + text;
		TaskEntryPacket = Prefix + "tsk_TaskEntry";
		TaskEntryRelatedEntityPacket = Prefix + "tsk_TaskEntry" + text2;
		TaskEntryAssignedToEntityPacket = Prefix + "tsk_TaskEntry" + text5;
		CommunicationPacket = Prefix + "com_Communication";
		CommunicationRelatedEntityPacket = Prefix + "com_Communication" + text2;
		CommunicationParticipatingEntityPacket = Prefix + "com_Communication" + text;
		CommunicationParticipatingEmailAddressPacket = Prefix + "com_Communication" + text3;
		CommunicationParticipatingPhoneNumberPacket = Prefix + "com_Communication" + text4;
		CommunicationDocumentFilePacket = Prefix + "com_CommunicationDocumentFile";
		ArInvoicePacket = prefix2 + "Invoice";
		ArInvoiceRelatedEntityPacket = prefix2 + "Invoice" + text2;
		ArPaymentPacket = prefix2 + "Payment";
		ArPaymentAllocationPacket = prefix2 + "PaymentAllocation";
		ActivityTagPacket = prefix + "ActivityTag";
		ActivityTagCategoryPacket = prefix + "ActivityTagCategory";
		ActivityTagRelatedEntityPacket = prefix + "ActivityTag" + text2;
		TimeActivityPacket = prefix + "TimeActivity";
		TimeActivityTemplatePacket = prefix + "TimeActivityTemplate";
		FeeActivityPacket = prefix + "FeeActivity";
		FeeActivityTemplatePacket = prefix + "FeeActivityTemplate";
		ExpenseActivityPacket = prefix + "ExpenseActivity";
		ExpenseActivityTemplatePacket = prefix + "ExpenseActivityTemplate";
		GlBankAccountPacket = prefix4 + "BankAccount";
		GlCategoryPacket = prefix4 + "Category";
		GlTransactionPacket = prefix4 + "Transaction";
		GlActivityPacket = prefix4 + "Activity";
		TextSnippetPacket = Prefix + "tsp_TextSnippet";
		TextSnippetAssignedToEntityPacket = Prefix + "tsp_TextSnippet" + text5;
		RateClassPacket = prefix2 + "RateClass";
		RateClassParticipatingEntityPacket = prefix2 + "RateClass" + text;
		RateClassAssignedToEntityPacket = prefix2 + "RateClass" + text5;
		WorkflowPacket = Prefix + "wfl_Workflow";
		WorkflowMatterPacket = Prefix + "wfl_WorkflowMatter";
		WorkflowPracticeAreaPacket = Prefix + "wfl_WorkflowPracticeArea";
		ReminderPacket = Prefix + "rmd_Reminder";
		ReminderParticipatingEntityPacket = Prefix + "rmd_Reminder" + text;
		ReminderParticipatingEmailPacket = Prefix + "rmd_Reminder" + text3;
		ReminderRelatedEntityPacket = Prefix + "rmd_Reminder" + text2;
		TagPacket = prefix5 + "Tag";
		TagRelatedEntityPacket = prefix5 + "Tag" + text2;
		ApInvoicePacket = prefix3 + "Invoice";
		ApPaymentPacket = prefix3 + "Payment";
		ApPaymentAllocationPacket = prefix3 + "PaymentAllocation";
		DamagePacket = prefix8 + "Damage";
		InsurancePolicyPacket = prefix8 + "InsurancePolicy";
		InsurancePolicyParticipatingEntityPacket = prefix8 + "InsurancePolicy" + text;
		InsurancePolicyRelatedEntityPacket = prefix8 + "InsurancePolicy" + text2;
	}

	/// <summary>
	/// Forwards to the Type overload; the constraints only limit which types compile here, not the
	/// lookup.
	/// </summary>
	public static string GetTableNameForPacket<TPacket>() where TPacket : Packet, new()
	{
		return GetTableNameForPacket(typeof(TPacket));
	}

	/// <summary>
	/// Indexes the packet map directly: no fallback to the frame map and no handling of a missing
	/// key, unlike GetTableNameForType.
	/// </summary>
	public static string GetTableNameForPacket(Type Type)
	{
		return MigrationDbContextSchema.Tables_ByPacketType[Type].TableName;
	}

	public static string GetTableNameForFrame<TFrame>() where TFrame : Frame
	{
		return GetTableNameForFrame(typeof(TFrame));
	}

	/// <summary>
	/// Indexes the frame map only; a packet type is not tried here, so use GetTableNameForType when
	/// the kind of type is unknown.
	/// </summary>
	public static string GetTableNameForFrame(Type Type)
	{
		return MigrationDbContextSchema.Tables_ByFrameType[Type].TableName;
	}

	/// <summary>
	/// Uses the runtime type, so an instance of a subclass is looked up under that subclass, which
	/// must itself be in a map; a null Instance throws NullReferenceException at GetType.
	/// </summary>
	public static string GetTableNameForInstance(object Instance)
	{
		return GetTableNameForType(Instance.GetType());
	}

	public static string GetTableNameForType<T>()
	{
		return GetTableNameForType(typeof(T));
	}

	/// <summary>
	/// Tries the frame map first, so a type found in both maps gives its frame entry's table name;
	/// a type in neither throws InvalidOperationException with no message.
	/// </summary>
	public static string GetTableNameForType(Type Type)
	{
		// The empty start value is never returned: each path below either sets result or throws.
		string result = "";
		MigrationDbContextTypeInfo migrationDbContextTypeInfo = DictionaryExtensions_Class_Class.TryGetValue<Type, MigrationDbContextTypeInfo>((IDictionary<Type, MigrationDbContextTypeInfo>)MigrationDbContextSchema.Tables_ByFrameType, Type, (MigrationDbContextTypeInfo)null);
		if (migrationDbContextTypeInfo != null)
		{
			result = migrationDbContextTypeInfo.TableName;
		}
		else
		{
			// Reached only when the frame map gave null; the code treats a null result as absent.
			MigrationDbContextTypeInfo migrationDbContextTypeInfo2 = DictionaryExtensions_Class_Class.TryGetValue<Type, MigrationDbContextTypeInfo>((IDictionary<Type, MigrationDbContextTypeInfo>)MigrationDbContextSchema.Tables_ByPacketType, Type, (MigrationDbContextTypeInfo)null);
			if (migrationDbContextTypeInfo2 != null)
			{
				result = migrationDbContextTypeInfo2.TableName;
			}
			else
			{
				throw new InvalidOperationException();
			}
		}
		return result;
	}

	// Names that callers use as id prefixes and that no table above has: vendors, offices, the two
	// activity tag lists, attachments and contact categories.
	public static string Vendor { get; } = nameof(Vendor);

	/// <summary>
	/// Holds "Office", not the office table name "mm_ofc_Office" in OfficePacket.
	/// </summary>
	public static string Office { get; } = nameof(Office);

	public static string ActivityTag1 { get; } = nameof(ActivityTag1);

	public static string ActivityTag2 { get; } = nameof(ActivityTag2);

	public static string Attachment { get; } = nameof(Attachment);

	/// <summary>
	/// Holds "ContactCategory"; Static_ContactCategory holds "Static_ContactCategory" and the table
	/// ContactCategoryPacket is "mm_cnt_ContactCategory".
	/// </summary>
	public static string ContactCategory { get; } = nameof(ContactCategory);

	// Names that callers use as id parts of a contact's memberships in its type and its entity type.
	public static string ContactType { get; } = nameof(ContactType);

	public static string ContactEntityType { get; } = nameof(ContactEntityType);

	// Names that callers use as id prefixes and as the field-name parts of custom field and preset
	// ids, and that no table above has: the financial system's records (users and their categories,
	// key fields and their contacts, invoices, payments, transactions and their sessions, bank and
	// chart-of-account records, rate classes, activity tags, expense types and work templates), the
	// custom field names of matters and vendors, the preset that stands for no value and the
	// miscellaneous values.
	public static string APInvoice { get; } = nameof(APInvoice);

	public static string ActivityTag_ActivityCode { get; } = nameof(ActivityTag_ActivityCode);

	public static string ActivityTag_Category { get; } = nameof(ActivityTag_Category);

	public static string ActivityTag_TaskCode { get; } = nameof(ActivityTag_TaskCode);

	public static string Address { get; } = nameof(Address);

	public static string BankAccount { get; } = nameof(BankAccount);

	public static string BillCycle { get; } = nameof(BillCycle);

	public static string ChartOfAccount { get; } = nameof(ChartOfAccount);

	public static string Custom_Preset_None { get; } = nameof(Custom_Preset_None);

	public static string Custom_Value_Misc { get; } = nameof(Custom_Value_Misc);

	public static string DiscountDays { get; } = nameof(DiscountDays);

	public static string DiscountPercent { get; } = nameof(DiscountPercent);

	public static string EINUsed { get; } = nameof(EINUsed);

	public static string GLTransaction { get; } = nameof(GLTransaction);

	public static string InterestRate { get; } = nameof(InterestRate);

	public static string IsBillable { get; } = nameof(IsBillable);

	public static string IsExpenseBillable { get; } = nameof(IsExpenseBillable);

	public static string KeyField { get; } = nameof(KeyField);

	public static string KeyFieldContact { get; } = nameof(KeyFieldContact);

	public static string Payment { get; } = nameof(Payment);

	public static string PaymentDays { get; } = nameof(PaymentDays);

	public static string Print1Check { get; } = nameof(Print1Check);

	public static string PrintStatement { get; } = nameof(PrintStatement);

	public static string RateClass { get; } = nameof(RateClass);

	public static string RateClassCategory { get; } = nameof(RateClassCategory);

	public static string RemitToVendor { get; } = nameof(RemitToVendor);

	public static string ReturnType { get; } = nameof(ReturnType);

	public static string Static_ContactCategory { get; } = nameof(Static_ContactCategory);

	public static string Taxable { get; } = nameof(Taxable);

	public static string Transaction { get; } = nameof(Transaction);

	public static string TransactionSession { get; } = nameof(TransactionSession);

	public static string TypeOfExpense { get; } = nameof(TypeOfExpense);

	public static string TypeOfWorkTemplate { get; } = nameof(TypeOfWorkTemplate);

	/// <summary>
	/// Holds "User"; the user table is "mm_usr_User" and AssociationUserPacket holds
	/// "AssociationUserPacket".
	/// </summary>
	public static string User { get; } = nameof(User);

	public static string UserCategory { get; } = nameof(UserCategory);

	public static string VendorType { get; } = nameof(VendorType);

	public static string W9 { get; } = nameof(W9);

	/// <summary>
	/// The name that the LexWorkplace tree walk of another version gives the parent type of a matter filed
	/// under the firm; no table of this store has it, so it gives its own name.
	/// </summary>
	public static string FirmPacket { get; } = nameof(FirmPacket);
}
