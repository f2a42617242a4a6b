using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter;

/// <summary>
/// Options for one extraction run against the practice-management web API: how to sign in, how many
/// requests run at once, which matters and contacts to read, and which record kinds to extract. A
/// setting left out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions
	: ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	/// <summary>
	/// The shard the browser sign-in goes to.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Authorization_Browser Authorization_Browser { get; init; }

	public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }

	/// <summary>
	/// The matters to read (by id); without a list every matter is read.
	/// </summary>
	public Filter_Ids<MatterPacket, long> Filter_Matter_Ids { get; init; }

	/// <summary>
	/// The contacts to read (by id); without a list every contact is read.
	/// </summary>
	public Filter_Ids<ContactPacket, long> Filter_Contact_Ids { get; init; }

	public Include_User Include_User { get; init; }

	public Include_Tag Include_Tag { get; init; }

	public Include_Contact Include_Contact { get; init; }

	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }

	public Include_ContactNote Include_ContactNote { get; init; }

	public Include_TagRelatedContact Include_TagRelatedContact { get; init; }

	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

	public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }

	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_ContactTrustAccountBalance Include_ContactTrustAccountBalance { get; init; }

	public Include_Matter Include_Matter { get; init; }

	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; }

	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }

	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }

	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }

	public Include_CalendarEntry Include_CalendarEntry { get; init; }

	/// <summary>
	/// The dates the calendar entries are read for.
	/// </summary>
	public Include_CalendarEntry_DateRange Include_CalendarEntry_DateRange { get; init; }

	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }

	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }

	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }

	public Include_TaskEntry Include_TaskEntry { get; init; }

	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }

	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }

	public Include_Communication Include_Communication { get; init; }

	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }

	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

	/// <summary>
	/// The folder the documents' content is downloaded into.
	/// </summary>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public Include_TimeActivity Include_TimeActivity { get; init; }

	/// <summary>
	/// Its Billed part also selects the expenses the invoices carry.
	/// </summary>
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

	/// <summary>
	/// Its Billed part also selects the fees the invoices carry.
	/// </summary>
	public Include_FeeActivity Include_FeeActivity { get; init; }

	public Include_ArInvoice Include_ArInvoice { get; init; }

	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

	public Include_GlBankAccount Include_GlBankAccount { get; init; }

	public Include_GlActivity Include_GlActivity { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
