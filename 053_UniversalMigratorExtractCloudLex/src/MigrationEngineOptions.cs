/*
 * Holds the settings of one extraction run and starts it. The init-only properties are set when
 * the record is built, and InvokeAsync then hands the whole record to a new MigrationEngine, whose
 * agents read the settings they need. Because the properties are init-only, the settings cannot
 * change while a run reads them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.CloudLex;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_), as the agents of <see cref="MigrationEngine"/> take them. A setting left
/// out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The Authorization_ settings are the sign-in ways a run may use. ApiClients and SessionTokens
	/// carry their client and token types as generic arguments.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	/// <summary>
	/// Shard and scope are generic over what they select: a Shard value for the shard and a plain
	/// string for the scope.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Scope<string> Authorization_Scope { get; init; }

	/// <summary>
	/// The Include_ settings are grouped by the record they belong to, starting with users and
	/// their categories.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

	/// <summary>
	/// Practice areas and matter stages have their own settings, apart from the matters.
	/// </summary>
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_MatterStage Include_MatterStage { get; init; }

	/// <summary>
	/// Custom field definitions and values are separate settings, so a run can take the definitions
	/// of contact fields without their values.
	/// </summary>
	public Include_ContactCategory Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	/// <summary>
	/// Matter links to contacts and users are set apart from the matters themselves.
	/// </summary>
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }

	/// <summary>
	/// Calendar entries keep their categories, users, contacts and matters as separate settings.
	/// </summary>
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	/// <summary>
	/// Tasks follow the same layout as calendar entries, with assigned users in place of
	/// participating ones.
	/// </summary>
	public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; }
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	/// <summary>
	/// Only document categories and folders are listed here.
	/// </summary>
	public Include_DocumentCategory Include_DocumentCategory { get; init; }
	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		// A new engine is built on every call, so no state from one call is carried into the next.
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
