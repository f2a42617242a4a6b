/*
 * Gives MigrationEngineBase the FilePro extraction as one ordinary phase of agents, with no locked
 * sign-in phase before it; each agent is named only by its type argument to InvokeAgent.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FilePro.Agents;

namespace UniversalMigrator.Extract.FilePro;

/// <summary>
/// Each category or template agent is listed just ahead of the agent of the same kind, for example
/// CalendarEntryCategoryAgent before CalendarEntryAgent and TimeEntryTemplateAgent before
/// TimeEntryAgent; new agents keep to that order.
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
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<CreditorAgent>(),
			InvokeAgent<CourtAgent>(),
			InvokeAgent<PracticeArea1Agent>(),
			InvokeAgent<PracticeArea2Agent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterRelatedContactAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<DocumentFileVersionAgent>(),
			InvokeAgent<TimeEntryTemplateAgent>(),
			InvokeAgent<TimeEntryAgent>(),
			InvokeAgent<ExpenseEntryTemplateAgent>(),
			InvokeAgent<ExpenseEntryAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<BankAccountAgent>(),
			InvokeAgent<TrustAccountAgent>()));
}
