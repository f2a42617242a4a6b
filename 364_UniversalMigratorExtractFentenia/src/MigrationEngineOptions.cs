/*
 * Holds the switches of one Fentenia cloud extract. Each switch starts as a fresh instance, so a
 * record built without setting a section still carries every one. InvokeAsync gives the record to
 * a new MigrationEngine, whose single phase runs every listed agent in order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.FenteniaCloud;

/// <summary>
/// The Fentenia cloud database comes in Target_Database; the exported note, phone and document files
/// lie under Include_DocumentContent_RootPath; each Include_* section switches on what its agents
/// write.
/// </summary>
public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Invoices and their matter links, for InvoiceAgent.
	/// </summary>
	public Include_ArInvoice Include_ArInvoice { get; init; } = new();
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; } = new();
	/// <summary>
	/// Payments and their allocations, for InvoicePaymentAgent, which the phase runs after
	/// InvoiceAgent.
	/// </summary>
	public Include_ArPayment Include_ArPayment { get; init; } = new();
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; } = new();
	/// <summary>
	/// Communications with their participating contacts and users and their related matters.
	/// PhoneCommunicationAgent is the only communication agent the engine lists.
	/// </summary>
	public Include_Communication Include_Communication { get; init; } = new();
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; } = new();
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; } = new();
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; } = new();
	/// <summary>
	/// Contacts with their custom fields, addresses, numbers and notes. ContactAgent runs before
	/// MatterAgent in the phase's list.
	/// </summary>
	public Include_Contact Include_Contact { get; init; } = new();
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = new();
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = new();
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = new();
	public Include_ContactNote Include_ContactNote { get; init; } = new();
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = new();
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = new();
	public Include_DocumentCategory Include_DocumentCategory { get; init; } = new();
	public Include_DocumentContent_RootPath Include_DocumentContent_RootPath { get; init; } = new();
	public Include_DocumentFileNote Include_DocumentFileNote { get; init; } = new();
	public Include_ExpenseActivity Include_ExpenseActivity { get; init; } = new();
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; } = new();
	public Include_Matter Include_Matter { get; init; } = new();
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; } = new();
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; } = new();
	public Include_MatterNote Include_MatterNote { get; init; } = new();
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; } = new();
	/// <summary>
	/// Matter stages and offices are presets that the engine lists before contacts and matters,
	/// through MatterStageAgent and OfficeAgent.
	/// </summary>
	public Include_MatterStage Include_MatterStage { get; init; } = new();
	public Include_Office Include_Office { get; init; } = new();
	public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; } = new();
	public Include_PracticeArea Include_PracticeArea { get; init; } = new();
	public Include_TaskEntry Include_TaskEntry { get; init; } = new();
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; } = new();
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; } = new();
	/// <summary>
	/// Time activities, for TimeActivityAgent; the expense activities above go to
	/// ExpenseActivityAgent.
	/// </summary>
	public Include_TimeActivity Include_TimeActivity { get; init; } = new();

	/// <summary>
	/// Each call starts a fresh engine over these options.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
