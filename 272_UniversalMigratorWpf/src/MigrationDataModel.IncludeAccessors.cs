/*
 * Wraps each Boolean Include_ member of MigrationDataModel in a private getter and setter pair
 * that reads or assigns that member directly. Each Get method returns the member's current value,
 * and each Set method stores its argument unchanged. As a result, a Set followed by a Get on the
 * same pair returns the value just passed, unless something else writes the member in between.
 * None of the pairs checks, compares or links one flag with another. The CA1050 analyzer warning
 * is switched off for the whole file and restored after the namespace closes.
 */
#pragma warning disable CA1050

namespace UniversalMigrator.Wpf {
	using System;

	public partial class MigrationDataModel {
		/// <summary>
		/// Every pair in this part has the same shape: Get returns the Include_ member as it
		/// stands, and Set overwrites it with x. Because they are private, these methods can be
		/// called from any part of the partial MigrationDataModel class but not from outside it.
		/// </summary>
		private Boolean
		GetIncludeOfficeParticipatingUser() {
			return Include_OfficeParticipatingUser;
		}

		/// <summary>
		/// Assigns x without comparing it to the current value, so passing true when the flag is
		/// already true still performs the write. Any side effect of that write belongs to the
		/// Include_OfficeParticipatingUser member itself, not to this method.
		/// </summary>
		private void
		SetIncludeOfficeParticipatingUser(Boolean x) {
			Include_OfficeParticipatingUser = x;
		}

		private Boolean
		GetIncludeUser() {
			return Include_User;
		}

		/// <summary>
		/// For example, SetIncludeUser(true) followed by GetIncludeUser() returns true.
		/// Include_UserCategory and the other User flags keep whatever value they had before.
		/// </summary>
		private void
		SetIncludeUser(Boolean x) {
			Include_User = x;
		}

		private Boolean
		GetIncludeUserCategory() {
			return Include_UserCategory;
		}

		/// <summary>
		/// Setting the category flag does not cascade to Include_UserCategoryCustomFieldValue or
		/// Include_UserCategoryParticipatingUser. Each of the three has its own pair and must be
		/// set on its own.
		/// </summary>
		private void
		SetIncludeUserCategory(Boolean x) {
			Include_UserCategory = x;
		}

		private Boolean
		GetIncludeUserCategoryCustomFieldValue() {
			return Include_UserCategoryCustomFieldValue;
		}

		private void
		SetIncludeUserCategoryCustomFieldValue(Boolean x) {
			Include_UserCategoryCustomFieldValue = x;
		}

		private Boolean
		GetIncludeUserCategoryParticipatingUser() {
			return Include_UserCategoryParticipatingUser;
		}

		private void
		SetIncludeUserCategoryParticipatingUser(Boolean x) {
			Include_UserCategoryParticipatingUser = x;
		}

		private Boolean
		GetIncludeContactRelatedContact() {
			return Include_ContactRelatedContact;
		}

		/// <summary>
		/// Include_ContactRelatedContact and Include_ContactRelatedUser are separate members.
		/// Setting one leaves the other unchanged, so any combination of the two can be held at
		/// once.
		/// </summary>
		private void
		SetIncludeContactRelatedContact(Boolean x) {
			Include_ContactRelatedContact = x;
		}

		private Boolean
		GetIncludeContactRelatedUser() {
			return Include_ContactRelatedUser;
		}

		private void
		SetIncludeContactRelatedUser(Boolean x) {
			Include_ContactRelatedUser = x;
		}

		private Boolean
		GetIncludeContact() {
			return Include_Contact;
		}

		/// <summary>
		/// SetIncludeContact(false) leaves Include_ContactEmailAddress, Include_ContactPhoneNumber
		/// and the other Contact flags below exactly as they were. These accessors keep no link
		/// between a parent flag and its related flags.
		/// </summary>
		private void
		SetIncludeContact(Boolean x) {
			Include_Contact = x;
		}

		private Boolean
		GetIncludeContactCategory() {
			return Include_ContactCategory;
		}

		private void
		SetIncludeContactCategory(Boolean x) {
			Include_ContactCategory = x;
		}

		private Boolean
		GetIncludeContactCategoryParticipatingContact() {
			return Include_ContactCategoryParticipatingContact;
		}

		private void
		SetIncludeContactCategoryParticipatingContact(Boolean x) {
			Include_ContactCategoryParticipatingContact = x;
		}

		private Boolean
		GetIncludeContactTrustAccountBalance() {
			return Include_ContactTrustAccountBalance;
		}

		/// <summary>
		/// Like every setter here, this one accepts either Boolean without condition. Nothing in
		/// these methods requires Include_Contact to be true before the trust balance flag can be
		/// turned on.
		/// </summary>
		private void
		SetIncludeContactTrustAccountBalance(Boolean x) {
			Include_ContactTrustAccountBalance = x;
		}

		private Boolean
		GetIncludeContactEmailAddress() {
			return Include_ContactEmailAddress;
		}

		private void
		SetIncludeContactEmailAddress(Boolean x) {
			Include_ContactEmailAddress = x;
		}

		private Boolean
		GetIncludeContactSocialAddress() {
			return Include_ContactSocialAddress;
		}

		private void
		SetIncludeContactSocialAddress(Boolean x) {
			Include_ContactSocialAddress = x;
		}

		private Boolean
		GetIncludeContactPhoneNumber() {
			return Include_ContactPhoneNumber;
		}

		/// <summary>
		/// The four contact address kinds, email, social, phone, postal and web, each map to one
		/// member of their own. Changing one pair never alters the others.
		/// </summary>
		private void
		SetIncludeContactPhoneNumber(Boolean x) {
			Include_ContactPhoneNumber = x;
		}

		private Boolean
		GetIncludeContactPostalAddress() {
			return Include_ContactPostalAddress;
		}

		private void
		SetIncludeContactPostalAddress(Boolean x) {
			Include_ContactPostalAddress = x;
		}

		private Boolean
		GetIncludeContactWebAddress() {
			return Include_ContactWebAddress;
		}

		private void
		SetIncludeContactWebAddress(Boolean x) {
			Include_ContactWebAddress = x;
		}

		private Boolean
		GetIncludePracticeArea() {
			return Include_PracticeArea;
		}

		private void
		SetIncludePracticeArea(Boolean x) {
			Include_PracticeArea = x;
		}

		/// <summary>
		/// The 2 suffix appears only in the method names.
		/// GetIncludePracticeAreaCustomFieldDefinition2 and its setter read and write
		/// Include_PracticeAreaCustomFieldDefinition, which has no 2. The same mapping holds for
		/// the Preset2 and Value2 pairs that follow.
		/// </summary>
		private Boolean
		GetIncludePracticeAreaCustomFieldDefinition2() {
			return Include_PracticeAreaCustomFieldDefinition;
		}

		private void
		SetIncludePracticeAreaCustomFieldDefinition2(Boolean x) {
			Include_PracticeAreaCustomFieldDefinition = x;
		}

		private Boolean
		GetIncludePracticeAreaCustomFieldPreset2() {
			return Include_PracticeAreaCustomFieldPreset;
		}

		private void
		SetIncludePracticeAreaCustomFieldPreset2(Boolean x) {
			Include_PracticeAreaCustomFieldPreset = x;
		}

		private Boolean
		GetIncludePracticeAreaCustomFieldValue2() {
			return Include_PracticeAreaCustomFieldValue;
		}

		private void
		SetIncludePracticeAreaCustomFieldValue2(Boolean x) {
			Include_PracticeAreaCustomFieldValue = x;
		}

		private Boolean
		GetIncludeMatterCategory() {
			return Include_MatterCategory;
		}

		/// <summary>
		/// Include_MatterCategory and Include_MatterCategoryParticipatingMatter are set
		/// independently. Turning the category flag off through this setter does not clear the
		/// participating flag.
		/// </summary>
		private void
		SetIncludeMatterCategory(Boolean x) {
			Include_MatterCategory = x;
		}

		private Boolean
		GetIncludeMatterCategoryParticipatingMatter() {
			return Include_MatterCategoryParticipatingMatter;
		}

		private void
		SetIncludeMatterCategoryParticipatingMatter(Boolean x) {
			Include_MatterCategoryParticipatingMatter = x;
		}

		private Boolean
		GetIncludeMatter() {
			return Include_Matter;
		}

		/// <summary>
		/// SetIncludeMatter(false) does not touch Include_MatterStage,
		/// Include_MatterParticipatingContact, Include_MatterParticipatingUser or any later Matter
		/// flag. Any dependency between them has to be enforced by the caller.
		/// </summary>
		private void
		SetIncludeMatter(Boolean x) {
			Include_Matter = x;
		}

		private Boolean
		GetIncludeMatterStage() {
			return Include_MatterStage;
		}

		private void
		SetIncludeMatterStage(Boolean x) {
			Include_MatterStage = x;
		}

		private Boolean
		GetIncludeMatterParticipatingContact() {
			return Include_MatterParticipatingContact;
		}

		private void
		SetIncludeMatterParticipatingContact(Boolean x) {
			Include_MatterParticipatingContact = x;
		}

		private Boolean
		GetIncludeMatterParticipatingUser() {
			return Include_MatterParticipatingUser;
		}

		private void
		SetIncludeMatterParticipatingUser(Boolean x) {
			Include_MatterParticipatingUser = x;
		}

		private Boolean
		GetIncludeGlBankAccount() {
			return Include_GlBankAccount;
		}

		/// <summary>
		/// The four Gl flags, bank account, category, transaction and activity, are plain
		/// independent Booleans. Setting Include_GlTransaction true here does not switch on
		/// Include_GlBankAccount or Include_GlCategory.
		/// </summary>
		private void
		SetIncludeGlBankAccount(Boolean x) {
			Include_GlBankAccount = x;
		}

		private Boolean
		GetIncludeGlCategory() {
			return Include_GlCategory;
		}

		private void
		SetIncludeGlCategory(Boolean x) {
			Include_GlCategory = x;
		}

		private Boolean
		GetIncludeGlTransaction() {
			return Include_GlTransaction;
		}

		private void
		SetIncludeGlTransaction(Boolean x) {
			Include_GlTransaction = x;
		}

		private Boolean
		GetIncludeGlActivity() {
			return Include_GlActivity;
		}

		private void
		SetIncludeGlActivity(Boolean x) {
			Include_GlActivity = x;
		}

		private Boolean
		GetIncludeApInvoice() {
			return Include_ApInvoice;
		}

		/// <summary>
		/// The Ap invoice, payment and payment allocation flags each have their own pair. Setting
		/// the allocation flag to true, for instance, leaves Include_ApPayment at its previous
		/// value.
		/// </summary>
		private void
		SetIncludeApInvoice(Boolean x) {
			Include_ApInvoice = x;
		}

		private Boolean
		GetIncludeApPayment() {
			return Include_ApPayment;
		}

		private void
		SetIncludeApPayment(Boolean x) {
			Include_ApPayment = x;
		}

		private Boolean
		GetIncludeApPaymentAllocation() {
			return Include_ApPaymentAllocation;
		}

		private void
		SetIncludeApPaymentAllocation(Boolean x) {
			Include_ApPaymentAllocation = x;
		}

		private Boolean
		GetIncludeMatterTrustAccountBalance() {
			return Include_MatterTrustAccountBalance;
		}

		private void
		SetIncludeMatterTrustAccountBalance(Boolean x) {
			Include_MatterTrustAccountBalance = x;
		}

		private Boolean
		GetIncludeNoteCategory() {
			return Include_NoteCategory;
		}

		/// <summary>
		/// Include_NoteCategory is separate from the two NoteCategoryParticipating flags below.
		/// Each of the three must be read and written through its own pair.
		/// </summary>
		private void
		SetIncludeNoteCategory(Boolean x) {
			Include_NoteCategory = x;
		}

		private Boolean
		GetIncludeNoteCategoryParticipatingContactNote() {
			return Include_NoteCategoryParticipatingContactNote;
		}

		private void
		SetIncludeNoteCategoryParticipatingContactNote(Boolean x) {
			Include_NoteCategoryParticipatingContactNote = x;
		}

		private Boolean
		GetIncludeNoteCategoryParticipatingMatterNote() {
			return Include_NoteCategoryParticipatingMatterNote;
		}

		private void
		SetIncludeNoteCategoryParticipatingMatterNote(Boolean x) {
			Include_NoteCategoryParticipatingMatterNote = x;
		}

		private Boolean
		GetIncludeContactNote() {
			return Include_ContactNote;
		}

		/// <summary>
		/// The note flags for contact, matter, calendar entry, document folder, file, file version,
		/// note and unmapped notes are each stored in a distinct member. A Set on one leaves all
		/// the others at their previous values.
		/// </summary>
		private void
		SetIncludeContactNote(Boolean x) {
			Include_ContactNote = x;
		}

		private Boolean
		GetIncludeMatterNote() {
			return Include_MatterNote;
		}

		private void
		SetIncludeMatterNote(Boolean x) {
			Include_MatterNote = x;
		}

		private Boolean
		GetIncludeCalendarEntryNote() {
			return Include_CalendarEntryNote;
		}

		private void
		SetIncludeCalendarEntryNote(Boolean x) {
			Include_CalendarEntryNote = x;
		}

		private Boolean
		GetIncludeDocumentFolderNote() {
			return Include_DocumentFolderNote;
		}

		private void
		SetIncludeDocumentFolderNote(Boolean x) {
			Include_DocumentFolderNote = x;
		}

		private Boolean
		GetIncludeDocumentFileNote() {
			return Include_DocumentFileNote;
		}

		private void
		SetIncludeDocumentFileNote(Boolean x) {
			Include_DocumentFileNote = x;
		}

		private Boolean
		GetIncludeDocumentFileVersionNote() {
			return Include_DocumentFileVersionNote;
		}

		private void
		SetIncludeDocumentFileVersionNote(Boolean x) {
			Include_DocumentFileVersionNote = x;
		}

		private Boolean
		GetIncludeNoteNote() {
			return Include_NoteNote;
		}

		private void
		SetIncludeNoteNote(Boolean x) {
			Include_NoteNote = x;
		}

		private Boolean
		GetIncludeUnmappedNote() {
			return Include_UnmappedNote;
		}

		private void
		SetIncludeUnmappedNote(Boolean x) {
			Include_UnmappedNote = x;
		}

		private Boolean
		GetIncludeRateClass() {
			return Include_RateClass;
		}

		/// <summary>
		/// Include_RateClass and its AssignedToContact, AssignedToMatter and ParticipatingUser
		/// flags are written independently. Clearing the rate class flag here does not clear those
		/// three.
		/// </summary>
		private void
		SetIncludeRateClass(Boolean x) {
			Include_RateClass = x;
		}

		private Boolean
		GetIncludeRateClassAssignedToContact() {
			return Include_RateClassAssignedToContact;
		}

		private void
		SetIncludeRateClassAssignedToContact(Boolean x) {
			Include_RateClassAssignedToContact = x;
		}

		private Boolean
		GetIncludeRateClassAssignedToMatter() {
			return Include_RateClassAssignedToMatter;
		}

		private void
		SetIncludeRateClassAssignedToMatter(Boolean x) {
			Include_RateClassAssignedToMatter = x;
		}

		private Boolean
		GetIncludeRateClassParticipatingUser() {
			return Include_RateClassParticipatingUser;
		}

		private void
		SetIncludeRateClassParticipatingUser(Boolean x) {
			Include_RateClassParticipatingUser = x;
		}

		private Boolean
		GetIncludeMatterTags() {
			return Include_MatterTags;
		}

		private void
		SetIncludeMatterTags(Boolean x) {
			Include_MatterTags = x;
		}

		private Boolean
		GetIncludeCalendars() {
			return Include_Calendars;
		}

		/// <summary>
		/// Include_Calendars and Include_CalendarEntry are two members, not one. Calling
		/// SetIncludeCalendars(false) leaves Include_CalendarEntry unchanged.
		/// </summary>
		private void
		SetIncludeCalendars(Boolean x) {
			Include_Calendars = x;
		}

		private Boolean
		GetIncludeCalendarEntry() {
			return Include_CalendarEntry;
		}

		private void
		SetIncludeCalendarEntry(Boolean x) {
			Include_CalendarEntry = x;
		}

		private Boolean
		GetIncludeCalendarEntryCategory() {
			return Include_CalendarEntryCategory;
		}

		private void
		SetIncludeCalendarEntryCategory(Boolean x) {
			Include_CalendarEntryCategory = x;
		}

		private Boolean
		GetIncludeCalendarEntryParticipatingContact() {
			return Include_CalendarEntryParticipatingContact;
		}

		/// <summary>
		/// The participating contact, user and email address flags for calendar entries are
		/// independent. All three can be true at once, or all false, through these setters.
		/// </summary>
		private void
		SetIncludeCalendarEntryParticipatingContact(Boolean x) {
			Include_CalendarEntryParticipatingContact = x;
		}

		private Boolean
		GetIncludeCalendarEntryParticipatingUser() {
			return Include_CalendarEntryParticipatingUser;
		}

		private void
		SetIncludeCalendarEntryParticipatingUser(Boolean x) {
			Include_CalendarEntryParticipatingUser = x;
		}

		private Boolean
		GetIncludeCalendarEntryParticipatingEmailAddress() {
			return Include_CalendarEntryParticipatingEmailAddress;
		}

		private void
		SetIncludeCalendarEntryParticipatingEmailAddress(Boolean x) {
			Include_CalendarEntryParticipatingEmailAddress = x;
		}

		private Boolean
		GetIncludeCalendarEntryCategoryParticipatingCalendarEntry() {
			return Include_CalendarEntryCategoryParticipatingCalendarEntry;
		}

		private void
		SetIncludeCalendarEntryCategoryParticipatingCalendarEntry(Boolean x) {
			Include_CalendarEntryCategoryParticipatingCalendarEntry = x;
		}

		private Boolean
		GetIncludeCalendarEntryRelatedContact() {
			return Include_CalendarEntryRelatedContact;
		}

		private void
		SetIncludeCalendarEntryRelatedContact(Boolean x) {
			Include_CalendarEntryRelatedContact = x;
		}

		private Boolean
		GetIncludeCalendarEntryRelatedMatter() {
			return Include_CalendarEntryRelatedMatter;
		}

		private void
		SetIncludeCalendarEntryRelatedMatter(Boolean x) {
			Include_CalendarEntryRelatedMatter = x;
		}

		/// <summary>
		/// The method name carries a 2 suffix, but the member read and written is
		/// Include_CalendarEntryCustomFieldValue.
		/// </summary>
		private Boolean
		GetIncludeCalendarEntryCustomFieldValue2() {
			return Include_CalendarEntryCustomFieldValue;
		}

		private void
		SetIncludeCalendarEntryCustomFieldValue2(Boolean x) {
			Include_CalendarEntryCustomFieldValue = x;
		}

		private Boolean
		GetIncludeReminder() {
			return Include_Reminder;
		}

		/// <summary>
		/// SetIncludeReminder does not alter the reminder's related task entry, related calendar
		/// entry or participating flags that follow. Each one keeps its own stored value.
		/// </summary>
		private void
		SetIncludeReminder(Boolean x) {
			Include_Reminder = x;
		}

		private Boolean
		GetIncludeReminderRelatedTaskEntry() {
			return Include_ReminderRelatedTaskEntry;
		}

		private void
		SetIncludeReminderRelatedTaskEntry(Boolean x) {
			Include_ReminderRelatedTaskEntry = x;
		}

		private Boolean
		GetIncludeReminderRelatedCalendarEntry() {
			return Include_ReminderRelatedCalendarEntry;
		}

		private void
		SetIncludeReminderRelatedCalendarEntry(Boolean x) {
			Include_ReminderRelatedCalendarEntry = x;
		}

		private Boolean
		GetIncludeReminderParticipatingContact() {
			return Include_ReminderParticipatingContact;
		}

		private void
		SetIncludeReminderParticipatingContact(Boolean x) {
			Include_ReminderParticipatingContact = x;
		}

		private Boolean
		GetIncludeReminderParticipatingEmailAddress() {
			return Include_ReminderParticipatingEmailAddress;
		}

		private void
		SetIncludeReminderParticipatingEmailAddress(Boolean x) {
			Include_ReminderParticipatingEmailAddress = x;
		}

		private Boolean
		GetIncludeReminderParticipatingUser() {
			return Include_ReminderParticipatingUser;
		}

		private void
		SetIncludeReminderParticipatingUser(Boolean x) {
			Include_ReminderParticipatingUser = x;
		}

		/// <summary>
		/// Where the member name has a second underscore, as in Include_DocumentFileVersion_Latest,
		/// the method name drops it. Search for the member name rather than the method name when
		/// tracing where a flag is used.
		/// </summary>
		private Boolean
		GetIncludeDocumentFileVersionLatest() {
			return Include_DocumentFileVersion_Latest;
		}

		private void
		SetIncludeDocumentFileVersionLatest(Boolean x) {
			Include_DocumentFileVersion_Latest = x;
		}

		private Boolean
		GetIncludeDocumentFileVersionHistorical() {
			return Include_DocumentFileVersion_Historical;
		}

		/// <summary>
		/// Include_DocumentFileVersion_Latest and Include_DocumentFileVersion_Historical are
		/// separate Booleans. Setting one never changes the other, so both may be true, or both
		/// false, at the same time.
		/// </summary>
		private void
		SetIncludeDocumentFileVersionHistorical(Boolean x) {
			Include_DocumentFileVersion_Historical = x;
		}

		private Boolean
		GetIncludeDocumentContentCachePath() {
			return Include_DocumentContent_CachePath;
		}

		/// <summary>
		/// The three DocumentContent path flags, CachePath, RootPath and HumanPath, are stored
		/// apart. Turning one on does not turn the other two off, so no single choice among them is
		/// kept here.
		/// </summary>
		private void
		SetIncludeDocumentContentCachePath(Boolean x) {
			Include_DocumentContent_CachePath = x;
		}

		private Boolean
		GetIncludeDocumentContentRootPath() {
			return Include_DocumentContent_RootPath;
		}

		private void
		SetIncludeDocumentContentRootPath(Boolean x) {
			Include_DocumentContent_RootPath = x;
		}

		private Boolean
		GetIncludeDocumentContentHumanPath() {
			return Include_DocumentContent_HumanPath;
		}

		private void
		SetIncludeDocumentContentHumanPath(Boolean x) {
			Include_DocumentContent_HumanPath = x;
		}

		private Boolean
		GetIncludeEmailContentRootPath() {
			return Include_EmailContent_RootPath;
		}

		/// <summary>
		/// Include_EmailContent_RootPath and Include_CustomFieldDefinition_RootPath follow the same
		/// underscore-dropping naming as the document path pairs above.
		/// </summary>
		private void
		SetIncludeEmailContentRootPath(Boolean x) {
			Include_EmailContent_RootPath = x;
		}

		private Boolean
		GetIncludeCustomFieldDefinitionRootPath() {
			return Include_CustomFieldDefinition_RootPath;
		}

		private void
		SetIncludeCustomFieldDefinitionRootPath(Boolean x) {
			Include_CustomFieldDefinition_RootPath = x;
		}

		private Boolean
		GetIncludeDocumentDrive() {
			return Include_DocumentDrive;
		}

		private void
		SetIncludeDocumentDrive(Boolean x) {
			Include_DocumentDrive = x;
		}

		private Boolean
		GetIncludeDocumentShortcut() {
			return Include_DocumentShortcut;
		}

		private void
		SetIncludeDocumentShortcut(Boolean x) {
			Include_DocumentShortcut = x;
		}

		private Boolean
		GetIncludeDocumentFolder() {
			return Include_DocumentFolder;
		}

		/// <summary>
		/// Include_DocumentFolder and Include_DocumentFile are independent. Setting the folder flag
		/// to false leaves the file flag, and Include_DocumentFile_Content, unchanged.
		/// </summary>
		private void
		SetIncludeDocumentFolder(Boolean x) {
			Include_DocumentFolder = x;
		}

		private Boolean
		GetIncludeDocumentFile() {
			return Include_DocumentFile;
		}

		private void
		SetIncludeDocumentFile(Boolean x) {
			Include_DocumentFile = x;
		}

		private Boolean
		GetIncludeDocumentFileContent() {
			return Include_DocumentFile_Content;
		}

		/// <summary>
		/// Reads and writes Include_DocumentFile_Content. SetIncludeDocumentFileContent(true)
		/// succeeds even while Include_DocumentFile is false, because no other flag is checked.
		/// </summary>
		private void
		SetIncludeDocumentFileContent(Boolean x) {
			Include_DocumentFile_Content = x;
		}

		private Boolean
		GetIncludeDocumentCategory() {
			return Include_DocumentCategory;
		}

		private void
		SetIncludeDocumentCategory(Boolean x) {
			Include_DocumentCategory = x;
		}

		private Boolean
		GetIncludeDocumentTemplate() {
			return Include_DocumentTemplate;
		}

		private void
		SetIncludeDocumentTemplate(Boolean x) {
			Include_DocumentTemplate = x;
		}

		private Boolean
		GetIncludeCommunication() {
			return Include_Communication;
		}

		/// <summary>
		/// SetIncludeCommunication(false) leaves every CommunicationParticipating and
		/// CommunicationRelated flag below at its previous value. Callers that need them cleared
		/// together must set each one.
		/// </summary>
		private void
		SetIncludeCommunication(Boolean x) {
			Include_Communication = x;
		}

		private Boolean
		GetIncludeCommunicationParticipatingContact() {
			return Include_CommunicationParticipatingContact;
		}

		private void
		SetIncludeCommunicationParticipatingContact(Boolean x) {
			Include_CommunicationParticipatingContact = x;
		}

		private Boolean
		GetIncludeCommunicationParticipatingUser() {
			return Include_CommunicationParticipatingUser;
		}

		private void
		SetIncludeCommunicationParticipatingUser(Boolean x) {
			Include_CommunicationParticipatingUser = x;
		}

		private Boolean
		GetIncludeCommunicationParticipatingEmailAddress() {
			return Include_CommunicationParticipatingEmailAddress;
		}

		private void
		SetIncludeCommunicationParticipatingEmailAddress(Boolean x) {
			Include_CommunicationParticipatingEmailAddress = x;
		}

		private Boolean
		GetIncludeCommunicationParticipatingPhoneNumber() {
			return Include_CommunicationParticipatingPhoneNumber;
		}

		private void
		SetIncludeCommunicationParticipatingPhoneNumber(Boolean x) {
			Include_CommunicationParticipatingPhoneNumber = x;
		}

		private Boolean
		GetIncludeCommunicationRelatedContact() {
			return Include_CommunicationRelatedContact;
		}

		private void
		SetIncludeCommunicationRelatedContact(Boolean x) {
			Include_CommunicationRelatedContact = x;
		}

		private Boolean
		GetIncludeCommunicationRelatedMatter() {
			return Include_CommunicationRelatedMatter;
		}

		private void
		SetIncludeCommunicationRelatedMatter(Boolean x) {
			Include_CommunicationRelatedMatter = x;
		}

		private Boolean
		GetIncludeCommunicationRelatedDocumentFile() {
			return Include_CommunicationRelatedDocumentFile;
		}

		private void
		SetIncludeCommunicationRelatedDocumentFile(Boolean x) {
			Include_CommunicationRelatedDocumentFile = x;
		}

		private Boolean
		GetIncludeCommunicationAttachments() {
			return Include_Communication_Attachments;
		}

		/// <summary>
		/// The member name here has an underscore, Include_Communication_Attachments, which the
		/// method name drops. It is independent of Include_Communication.
		/// </summary>
		private void
		SetIncludeCommunicationAttachments(Boolean x) {
			Include_Communication_Attachments = x;
		}

		private Boolean
		GetIncludeTaskEntryCategory() {
			return Include_TaskEntryCategory;
		}

		private void
		SetIncludeTaskEntryCategory(Boolean x) {
			Include_TaskEntryCategory = x;
		}

		private Boolean
		GetIncludeTaskEntryCategoryParticipatingTaskEntry() {
			return Include_TaskEntryCategoryParticipatingTaskEntry;
		}

		/// <summary>
		/// Include_TaskEntryCategory and Include_TaskEntryCategoryParticipatingTaskEntry are set
		/// separately. Neither setter reads or changes the other flag.
		/// </summary>
		private void
		SetIncludeTaskEntryCategoryParticipatingTaskEntry(Boolean x) {
			Include_TaskEntryCategoryParticipatingTaskEntry = x;
		}

		private Boolean
		GetIncludeTaskEntry() {
			return Include_TaskEntry;
		}

		/// <summary>
		/// SetIncludeTaskEntry does not propagate to Include_TaskEntryNote or to the related and
		/// assigned flags that follow. Each keeps its own value.
		/// </summary>
		private void
		SetIncludeTaskEntry(Boolean x) {
			Include_TaskEntry = x;
		}

		private Boolean
		GetIncludeTaskEntryNote() {
			return Include_TaskEntryNote;
		}

		private void
		SetIncludeTaskEntryNote(Boolean x) {
			Include_TaskEntryNote = x;
		}

		private Boolean
		GetIncludeTaskEntryRelatedContact() {
			return Include_TaskEntryRelatedContact;
		}

		private void
		SetIncludeTaskEntryRelatedContact(Boolean x) {
			Include_TaskEntryRelatedContact = x;
		}

		private Boolean
		GetIncludeTaskEntryRelatedMatter() {
			return Include_TaskEntryRelatedMatter;
		}

		private void
		SetIncludeTaskEntryRelatedMatter(Boolean x) {
			Include_TaskEntryRelatedMatter = x;
		}

		private Boolean
		GetIncludeTaskEntryAssignedToContact() {
			return Include_TaskEntryAssignedToContact;
		}

		private void
		SetIncludeTaskEntryAssignedToContact(Boolean x) {
			Include_TaskEntryAssignedToContact = x;
		}

		private Boolean
		GetIncludeTaskEntryAssignedToUser() {
			return Include_TaskEntryAssignedToUser;
		}

		private void
		SetIncludeTaskEntryAssignedToUser(Boolean x) {
			Include_TaskEntryAssignedToUser = x;
		}

		/// <summary>
		/// Despite the 2 in the method names, this pair reads and writes
		/// Include_TaskEntryCustomFieldValue.
		/// </summary>
		private Boolean
		GetIncludeTaskEntryCustomFieldValue2() {
			return Include_TaskEntryCustomFieldValue;
		}

		private void
		SetIncludeTaskEntryCustomFieldValue2(Boolean x) {
			Include_TaskEntryCustomFieldValue = x;
		}

		private Boolean
		GetIncludeArInvoice() {
			return Include_ArInvoice;
		}

		/// <summary>
		/// SetIncludeArInvoice(false) leaves the time activity, expense activity, related contact,
		/// related matter and paid flags below as they were.
		/// </summary>
		private void
		SetIncludeArInvoice(Boolean x) {
			Include_ArInvoice = x;
		}

		private Boolean
		GetIncludeArInvoiceAsTimeActivity() {
			return Include_ArInvoiceAsTimeActivity;
		}

		/// <summary>
		/// Include_ArInvoiceAsTimeActivity and Include_ArInvoiceAsExpenseActivity are separate
		/// members. Both can be true at once, and setting one never resets the other.
		/// </summary>
		private void
		SetIncludeArInvoiceAsTimeActivity(Boolean x) {
			Include_ArInvoiceAsTimeActivity = x;
		}

		private Boolean
		GetIncludeArInvoiceAsExpenseActivity() {
			return Include_ArInvoiceAsExpenseActivity;
		}

		private void
		SetIncludeArInvoiceAsExpenseActivity(Boolean x) {
			Include_ArInvoiceAsExpenseActivity = x;
		}

		private Boolean
		GetIncludeArInvoiceRelatedContact() {
			return Include_ArInvoiceRelatedContact;
		}

		private void
		SetIncludeArInvoiceRelatedContact(Boolean x) {
			Include_ArInvoiceRelatedContact = x;
		}

		private Boolean
		GetIncludeArInvoiceRelatedMatter() {
			return Include_ArInvoiceRelatedMatter;
		}

		private void
		SetIncludeArInvoiceRelatedMatter(Boolean x) {
			Include_ArInvoiceRelatedMatter = x;
		}

		/// <summary>
		/// Returns Include_ArInvoice_Paid as stored, with the underscore dropped from the method
		/// name. Unlike the flags above it, this part of the class gives it a getter and no setter.
		/// </summary>
		private Boolean
		GetIncludeArInvoicePaid() {
			return Include_ArInvoice_Paid;
		}
	}
}

#pragma warning restore CA1050
