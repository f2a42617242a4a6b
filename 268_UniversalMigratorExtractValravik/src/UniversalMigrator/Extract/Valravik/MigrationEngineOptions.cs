/*
 * Holds the settings for one extraction run and hands them to the engine that does the work. Every
 * option is a nullable, init-only property, so a caller fills in only the ones it needs in an
 * object initializer, and each one left out stays null. Calling InvokeAsync creates a new
 * MigrationEngine and passes it this record, the logger and the cancellation token. It returns
 * that engine's async stream of objects.
 */
namespace UniversalMigrator.Extract.Valravik;

/// <summary>
/// As a record, two instances with the same option values compare equal. A `with` expression makes
/// a changed copy without touching the original, which the init-only setters would not allow after
/// construction.
/// </summary>
public record MigrationEngineOptions(): ExtractorEngineOptionsBase()
{
	// options
	public Authorization_Shard<Shard>? Authorization_Shard { get;init; }
	/// <summary>
	/// The Authorization_ properties group the ways of gaining access. Three of them are generic,
	/// over Shard, ApiClientToken and ApiClient.
	/// </summary>
	public Authorization_BotClicker? Authorization_BotClicker { get;init; }
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get;init; }
	public Authorization_AccessTokens? Authorization_AccessTokens { get;init; }
	public Authorization_SessionTokens<ApiClientToken>? Authorization_SessionTokens { get;init; }
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get;init; }
	/// <summary>
	/// From here on, each Include_ property stands for one entity kind or one link between entity
	/// kinds that the run can extract.
	/// </summary>
	public Include_User? Include_User { get;init; }
	public Include_Contact? Include_Contact { get;init; }
	public Include_ContactNote? Include_ContactNote { get;init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get;init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get;init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get;init; }
	public Include_ContactSocialAddress? Include_ContactSocialAddress { get;init; }
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get;init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get;init; }
	public Include_PracticeArea? Include_PracticeArea { get;init; }
	public Include_Matter? Include_Matter { get;init; }
	public Include_MatterNote? Include_MatterNote { get;init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get;init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get;init; }
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get;init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get;init; }
	public Include_DocumentCategory? Include_DocumentCategory { get;init; }
	public Include_CalendarEntryCategory? Include_CalendarEntryCategory { get;init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry? Include_CalendarEntryCategoryParticipatingCalendarEntry { get;init; }
	public Include_CalendarEntry? Include_CalendarEntry { get;init; }
	/// <summary>
	/// The date range is its own option, next to Include_CalendarEntry, not a member of it.
	/// </summary>
	public Include_CalendarEntry_DateRange? Include_CalendarEntry_DateRange { get;init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get;init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get;init; }
	public Include_TaskEntry? Include_TaskEntry { get;init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get;init; }
	public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get;init; }
	public Include_Communication? Include_Communication { get;init; }
	public Include_CommunicationRelatedMatter? Include_CommunicationRelatedMatter { get;init; }
	public Include_CommunicationParticipatingContact? Include_CommunicationParticipatingContact { get;init; }
	/// <summary>
	/// This is the last option. InvokeAsync below builds a new MigrationEngine on every call, so
	/// nothing is shared between runs through this record.
	/// </summary>
	public Include_CommunicationParticipatingUser? Include_CommunicationParticipatingUser { get;init; }

	// methods
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
