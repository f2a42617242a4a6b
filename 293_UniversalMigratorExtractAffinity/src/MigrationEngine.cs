/*
 * Sets up this extract's run by adding one custom phase to the engine. That phase invokes every
 * agent, from static data and users through contacts, matters, documents, time and expense
 * entries, invoices and trust transactions.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Affinity.Agents;

namespace UniversalMigrator.Extract.Affinity;

/// <summary>
/// The type arguments fix the engine's options and localizer types. An agent runs here only if it
/// is listed below with InvokeAgent.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<EmployeeDepartmentOptionsAgent>(),
			InvokeAgent<CountryOptionsAgent>(),
			InvokeAgent<ContactTypeOptionsAgent>(),
			InvokeAgent<BillingPlanOptionsAgent>(),
			InvokeAgent<BankAccountAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterCommentAgent>(),
			InvokeAgent<CustomRateAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<PrecedentFileAgent>(),
			InvokeAgent<TimeEntryTemplateAgent>(),
			InvokeAgent<TimeEntryAgent>(),
			InvokeAgent<ExpenseTemplateAgent>(),
			InvokeAgent<ExpenseEntryAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<TrustTransactionAgent>()));
}
