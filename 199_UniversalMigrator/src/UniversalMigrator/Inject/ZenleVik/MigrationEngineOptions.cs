/*
 * Holds the settings of one injection run as init-only properties and starts the run from them.
 * InvokeAsync builds a new MigrationEngine for each call and passes this record in, so every phase
 * that engine lists reads the same settings. Because the properties are init-only, a run's
 * settings cannot be reassigned once the record is built; a variant needs a `with` copy.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.ZenleVik;

/// <summary>
/// Options for one injection into the service's web API: how to sign in, which records may be
/// inserted or updated, how many requests run at once, and which record kinds to write. A setting
/// left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	/// <summary>
	/// The four sign-in settings match by name the four authentication agents of the engine's first
	/// locked phase. This one is generic over the ApiClient type, unlike the other three.
	/// </summary>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	/// <summary>
	/// The shard the tokens and the browser sign-in belong to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Data_Insert Data_Insert { get; init; }

	public Data_Update Data_Update { get; init; }

	public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }

	/// <summary>
	/// The Include settings from here down are kept in alphabetical order, not in phase order, so a
	/// new record kind belongs at its alphabetical place.
	/// </summary>
	public Include_ArInvoiceAsExpenseActivity Include_ArInvoiceAsExpenseActivity { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactCategory Include_ContactCategory { get; init; }

	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }

	/// <summary>
	/// Custom field definitions are switched per record kind here and for expense activities,
	/// matters and time activities below, while the engine runs a single CustomFieldDefinitionAgent
	/// in its first record phase.
	/// </summary>
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { get; init; }

	public Include_ExpenseActivityCustomFieldPreset Include_ExpenseActivityCustomFieldPreset { get; init; }

	/// <summary>
	/// The three Unbilled settings cover expense, fee and time activities, whose agents all run in
	/// the engine's last phase, after matters and invoices exist.
	/// </summary>
	public Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { get; init; }

	public Include_FeeActivity_Unbilled Include_FeeActivity_Unbilled { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterNote Include_MatterNote { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_MatterStage Include_MatterStage { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { get; init; }

	public Include_TimeActivityCustomFieldPreset Include_TimeActivityCustomFieldPreset { get; init; }

	public Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { get; init; }

	/// <summary>
	/// UserAgent runs in the first record phase, ahead of the agents that link users to matters,
	/// calendar entries and tasks in later phases.
	/// </summary>
	public Include_User Include_User { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);
}
