/*
 * Holds the settings of one extraction run and starts it. The Authorization_ properties describe
 * the ways the run can sign in, and the Include_ properties stand one for each record kind.
 * InvokeAsync passes the whole record to a new MigrationEngine, which reads these properties
 * through its agents. Because every property is init-only, the settings are fixed once the record
 * is built, and a changed copy can only be made with a with-expression.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LeadDocket;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_), as the agents of <see cref="MigrationEngine"/> take them.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>
	/// The sign-in settings come in several forms: ready clients, access tokens, a bot clicker and
	/// a cache path for the URL invoker, with a shard and a scope beside them. None of these
	/// properties has an initializer, so a setting the caller leaves out keeps its type's default
	/// value.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_BotClicker Authorization_BotClicker { get; init; }
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_Scope<string> Authorization_Scope { get; init; }

	/// <summary>
	/// The Include_ sections are grouped by the record they belong to, and each group ends with
	/// that record's child and link kinds. Every kind has a property of its own, so the caller sets
	/// or leaves out each one separately.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_Office Include_Office { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Tag Include_Tag { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }

	/// <summary>
	/// The matter group also carries the office-to-matter link, which sits here rather than under
	/// Office.
	/// </summary>
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }

	public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
	public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }
	public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; }

	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	/// <summary>
	/// The document group has three entries: the file, its latest version, and a cache path for the
	/// downloaded content.
	/// </summary>
	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public Include_GlCategory Include_GlCategory { get; init; }
	public Include_GlActivity Include_GlActivity { get; init; }

	/// <summary>
	/// Builds a new MigrationEngine on every call and passes it this record, so a copy made with a
	/// with-expression runs with its own settings. The engine's stream is returned as it is, and it
	/// is not enumerated here.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
