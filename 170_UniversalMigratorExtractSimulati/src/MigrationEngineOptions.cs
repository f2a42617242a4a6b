/*
 * Configures one simulated extract run: it carries a required target time zone plus one init-only
 * include setting for each kind of migrated data, grouped by area (offices, users, contacts,
 * matters, calendar, tasks, documents, communications, activities, billing and ledger). Callers
 * build the record with an object initializer, then call InvokeAsync, which hands the whole record
 * to a new MigrationEngine and returns that engine's async stream of results.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Simulation;

/// <summary>
/// Being a record, two instances with equal settings compare equal, and a variant run can be made
/// with a with-expression instead of rebuilding every setting.
/// </summary>
public record MigrationEngineOptions 
	: Engine.ExtractorEngineOptionsBase 
{
	/// <summary>
	/// The only required member, so an initializer that omits it fails to compile; each include
	/// setting may be left out and then holds its type's default value.
	/// </summary>
	public required Target_TimeZone Target_TimeZone { get; init; }

	public Include_Seed Include_Seed { get; init; }		

	public Include_Office Include_Office { get; init; }
	public Include_OfficeParticipatingUser Include_OfficeParticipatingUser { get; init; }
	
	public Include_User Include_User { get; init; }
	public Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { get; init; }
	public Include_UserCustomFieldValue Include_UserCustomFieldValue { get; init; }

	public Include_Contact Include_Contact { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	public Include_PracticeArea Include_PracticeArea { get; init; }

	public Include_MatterStage Include_MatterStage { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
	public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
	
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
	
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentCategory Include_DocumentCategory { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	/// <summary>
	/// Latest and historical file versions are separate settings, so either can be chosen without
	/// the other.
	/// </summary>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentFileVersion_Historical Include_DocumentFileVersion_Historical { get; init; }
	
	public Include_Communication Include_Communication { get; init; }
	public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }
	public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }
	public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

	/// <summary>
	/// Billed and unbilled activity are separate settings for both time and expense entries, giving
	/// four independent choices.
	/// </summary>
	public Include_TimeActivity_Billed Include_TimeActivity_Billed { get; init; }
	public Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { get; init; }
	public Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { get; init; }
	public Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { get; init; }
	
	public Include_ArInvoice Include_ArInvoice { get; init; }
	public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }
	public Include_ArPayment Include_ArPayment { get; init; }
	public Include_ArPaymentAllocation Include_ArPaymentAllocation { get; init; }
	public Include_GlTransaction Include_GlTransaction { get; init; }

	/// <summary>
	/// Overrides the base options member, so code holding only the base options type can start this
	/// run without knowing the concrete engine.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(
		Framework.ILogger Logger, 
		CancellationToken Token)
	{
		// A fresh engine per call means no engine state carries between runs; the engine reads
		// every setting from this record, and the token is passed through so cancellation reaches
		// it.
		return new MigrationEngine().InvokeAsync(
			this, Logger, Token);
	}
}
