/*
 * Holds the settings of one extraction run as an immutable record: the sign-in choices (clients
 * signed in beforehand, user names and passwords, a browser sign-in and its profile folder, the
 * shard), the time zone of local dates, a matter id filter, one Include_ switch per record kind,
 * and the document cache folder. Every property is nullable, init-only and has no initializer, so
 * a run sets them in an object initializer or a with expression, and anything it leaves out stays
 * null. InvokeAsync hands the whole record to a new MigrationEngine and returns that engine's
 * stream of nullable objects as it is.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Clients signed in beforehand</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>User names and passwords to sign in with</summary>
	public Authorization_Users? Authorization_Users { get; init; }

	/// <summary>Sign-in through a browser whose session the clients take over</summary>
	public Authorization_BotClicker? Authorization_BotClicker { get; init; }

	/// <summary>The browser profile folder of the sign-in</summary>
	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }

	/// <summary>The shard that the sign-ins go to</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>The time zone that the all-day and local dates are given in</summary>
	public Target_TimeZone? Target_TimeZone { get; init; }

	/// <summary>The matters to extract, by id; all when unset</summary>
	public Filter_Ids<MatterPacket, string>? Filter_Matter_Ids { get; init; }

	/// <summary>
	/// Each Include_ switch left null turns that record kind off.
	/// </summary>
	public Include_User? Include_User { get; init; }
	/// <summary>
	/// Each switch has a type of its own, so a setting for one record kind cannot be assigned to
	/// another kind's property by mistake.
	/// </summary>
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactCategory? Include_ContactCategory { get; init; }
	public Include_ContactCategoryParticipatingContact? Include_ContactCategoryParticipatingContact { get; init; }
	public Include_ContactCustomFieldDefinition? Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldPreset? Include_ContactCustomFieldPreset { get; init; }
	public Include_ContactCustomFieldValue? Include_ContactCustomFieldValue { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactNote? Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactRelatedContact? Include_ContactRelatedContact { get; init; }
	public Include_ContactWebAddress? Include_ContactWebAddress { get; init; }
	public Include_ContactTrustAccountBalance? Include_ContactTrustAccountBalance { get; init; }
	/// <summary>
	/// Being a record, two options objects compare equal only when every property compares equal,
	/// and that includes each of these switches.
	/// </summary>
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset? Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue { get; init; }
	public Include_MatterNote? Include_MatterNote { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_MatterTrustAccountBalance? Include_MatterTrustAccountBalance { get; init; }
	/// <summary>
	/// A calendar entry, a task entry and each of their link kinds (participating contacts and
	/// users, assignees, related matters) are separate properties, so a link kind has a setting
	/// apart from its entry.
	/// </summary>
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingContact? Include_CalendarEntryParticipatingContact { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryRelatedMatter? Include_CalendarEntryRelatedMatter { get; init; }
	public Include_TaskEntry? Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToContact? Include_TaskEntryAssignedToContact { get; init; }
	public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get; init; }
	/// <summary>
	/// Activity templates and the activities themselves are separate properties, and so are
	/// invoices and their links to matters.
	/// </summary>
	public Include_TimeActivityTemplate? Include_TimeActivityTemplate { get; init; }
	public Include_TimeActivity? Include_TimeActivity { get; init; }
	public Include_ExpenseActivityTemplate? Include_ExpenseActivityTemplate { get; init; }
	public Include_ExpenseActivity? Include_ExpenseActivity { get; init; }
	public Include_ArInvoice? Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter? Include_ArInvoiceRelatedMatter { get; init; }
	/// <summary>
	/// The general ledger kinds (bank accounts, categories, transactions, activities) and the
	/// payable kinds (invoices, payments, payment allocations) each take a switch of their own.
	/// </summary>
	public Include_GlBankAccount? Include_GlBankAccount { get; init; }
	public Include_GlCategory? Include_GlCategory { get; init; }
	public Include_GlTransaction? Include_GlTransaction { get; init; }
	public Include_GlActivity? Include_GlActivity { get; init; }
	public Include_ApInvoice? Include_ApInvoice { get; init; }
	public Include_ApPayment? Include_ApPayment { get; init; }
	public Include_ApPaymentAllocation? Include_ApPaymentAllocation { get; init; }
	public Include_TextSnippet? Include_TextSnippet { get; init; }
	/// <summary>
	/// Document folders, files and file versions are three independent properties; the cache folder
	/// below is a separate setting, not one of these switches.
	/// </summary>
	public Include_DocumentFolder? Include_DocumentFolder { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion? Include_DocumentFileVersion { get; init; }

	/// <summary>The folder that the documents' contents are downloaded into</summary>
	public Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
