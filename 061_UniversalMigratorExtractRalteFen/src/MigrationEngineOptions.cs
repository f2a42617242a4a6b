/*
 * Holds the settings of a RalteFen extraction and starts it: InvokeAsync builds a fresh
 * MigrationEngine over this record, which reads the sections from it. Every section is initialized
 * with new(), so one the caller does not set is still an object of its type rather than null.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.RalteFen;

/// <summary>
/// The source database comes in Target_Database; each Include_* section switches on what its
/// agent writes.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Sections stand in alphabetical order of their names; the calendar ones cover entries, their
	/// categories, the category links and the participating contacts.
	/// </summary>
	public Include_CalendarEntry Include_CalendarEntry { get; init; } = new();
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; } = new();
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; } = new();
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; } = new();
	/// <summary>
	/// Contact sections: the contact, its category links, custom field definitions and values, and
	/// its addresses, phone numbers and notes.
	/// </summary>
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; } = new();
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = new();
	/// <summary>
	/// Document categories, then the custom field definitions, presets and values of document
	/// files.
	/// </summary>
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; } = new();
	public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; } = new();
	public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; } = new();
	/// <summary>
	/// Folder sections: the folder, its custom field definitions and values, and its notes.
	/// </summary>
	public Include_DocumentFolder Include_DocumentFolder { get; init; } = new();
	public Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { get; init; } = new();
	public Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { get; init; } = new();
	public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; } = new();
	/// <summary>
	/// Offices and reminders, with the link of a reminder to a task entry.
	/// </summary>
	public Include_Office Include_Office { get; init; } = new();
	public Include_Reminder Include_Reminder { get; init; } = new();
	public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { get; init; } = new();
	/// <summary>
	/// Tags and their links to document files and folders.
	/// </summary>
	public Include_Tag Include_Tag { get; init; } = new();
	public Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { get; init; } = new();
	public Include_TagRelatedDocumentFolder Include_TagRelatedDocumentFolder { get; init; } = new();
	/// <summary>
	/// Task entries, their categories and the links between the two.
	/// </summary>
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; } = new();
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; } = new();
	public Include_User Include_User { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
