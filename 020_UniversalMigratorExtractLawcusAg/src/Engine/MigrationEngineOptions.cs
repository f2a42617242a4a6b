/*
 * Holds the settings of one extraction run as init-only properties and starts that run.
 * InvokeAsync hands the record itself, with the logger and token, to a new MigrationEngine. That
 * engine's agents declare members that match these properties by name and type.
 * UserAuthenticationAgent, for one, has required Authorization_Users and Authorization_Shard
 * members, and it runs in the first locked phase, before the extraction phase reads any records.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Lawcus;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_: the user accounts, their
/// shard and the team to read) and which record kinds it extracts (Include_), as the agents of
/// <see cref="MigrationEngine"/> take them.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// UserAuthenticationAgent signs in each account that TryGetValues yields from this setting,
	/// giving one client per account. An account that cannot sign in gives no client.
	/// </summary>
	public Authorization_Users Authorization_Users { get; init; }
	/// <summary>
	/// All accounts sign in on this one shard, because UserAuthenticationAgent passes its Value to
	/// ApiClient.FromUserAsync for each of them.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_AccountId Authorization_AccountId { get; init; }

	/// <summary>
	/// Each Include_ setting switches one record kind or relation. The extraction phase runs its
	/// agents in a fixed order: users, categories, tags and custom field definitions come before
	/// contacts and matters, and document content comes last.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
	public Include_Tag Include_Tag { get; init; }
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }
	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { get; init; }
	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { get; init; }
	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }
	public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
	public Include_FeeActivity Include_FeeActivity { get; init; }
	public Include_FeeActivityTemplate Include_FeeActivityTemplate { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
	/// <summary>
	/// DocumentContentAgent tests this setting through the Includes extension, which returns the
	/// option's IsEnabled(). The TemporaryFile extension RelativePath then gives each downloaded
	/// file's path relative to Path.GetTempPath().
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Each call builds a new MigrationEngine and passes this record as its options, so one record
	/// can start several runs, each with an engine instance of its own. Results stream back as the
	/// engine yields them, and the token is passed through to the run.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
