/*
 * Holds the settings for one migration run as an immutable record: authorization sources, insert
 * and update behaviour, and one optional include setting per kind of record. When invoked, it
 * hands itself to a new MigrationEngine. Every property is nullable and init-only, so a caller
 * supplies only the settings it needs at construction, and they cannot change afterwards.
 * InvokeAsync is the single point that turns this configuration into a stream of results.
 */
using System.Collections.Generic;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Dordelio;

/// <summary>
/// Include_DocumentFileVersion_Latest appears only as this attribute's type argument. Unlike the
/// other include types, it has no matching property below.
/// </summary>
[DynamicallyIncludes<Include_DocumentFileVersion_Latest>]
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	/// <summary>
	/// This property and the two that follow are closed over Shard, ApiClient and ApiClientToken.
	/// The other settings take no type arguments.
	/// </summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }
	public Authorization_BotClicker? Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_AccessTokens<ApiClientToken>? Authorization_AccessTokens { get; init; }
	/// <summary>
	/// Insert and update settings are separate properties, so either one can be supplied without
	/// the other.
	/// </summary>
	public Data_Insert? Data_Insert { get; init; }
	public Data_Update? Data_Update { get; init; }
	/// <summary>
	/// Each include setting from here down is optional, so a run configures only the record kinds
	/// it names.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_MatterStage? Include_MatterStage { get; init; }
	public Include_CustomFieldDefinition? Include_CustomFieldDefinition { get; init; }
	public Include_CustomFieldPreset? Include_CustomFieldPreset { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactWebAddress? Include_ContactWebAddress { get; init; }
	public Include_ContactSocialAddress? Include_ContactSocialAddress { get; init; }
	public Include_ContactRelatedContact? Include_ContactRelatedContact { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterNote? Include_MatterNote { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_TaskEntry? Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
	public Include_DocumentFolder? Include_DocumentFolder { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_NoteNote? Include_NoteNote { get; init; }
	public Include_CalendarEntryCategory? Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry? Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact? Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }

	/// <summary>
	/// Each call builds a fresh MigrationEngine, so no engine instance is shared between calls. The
	/// record passes itself along with the caller's logger and cancellation token, and the engine's
	/// sequence is returned directly.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
