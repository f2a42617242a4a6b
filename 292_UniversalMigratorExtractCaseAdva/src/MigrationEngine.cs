/*
 * Sets up the case migration engine. Its one override hands every extraction agent, each wrapped
 * by InvokeAgent, to CreatePhase, and the single phase built that way is passed to CreatePhases as
 * the engine's custom phases.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CaseAdvantage.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage;

/// <summary>
/// The options and localizer types are fixed by the base class's generic arguments, and the phase
/// list is the only override here. A new agent therefore needs an InvokeAgent call inside the one
/// CreatePhase below, or a second CreatePhase passed to CreatePhases.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent_Arbitrator>(),
			InvokeAgent<ContactAgent_Client>(),
			InvokeAgent<ContactAgent_Company>(),
			InvokeAgent<ContactAgent_MedicalProvider>(),
			InvokeAgent<ContactAgent_Misc>(),
			InvokeAgent<ContactAgent_Person>(),
			InvokeAgent<ContactCustomFieldValueAgent_Client>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent_Accident>(),
			InvokeAgent<MatterCustomFieldValueAgent_Arbitrator>(),
			InvokeAgent<MatterCustomFieldValueAgent_Standard>(),
			InvokeAgent<MatterNoteCategoryAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent_Arbitrator>(),
			InvokeAgent<MatterParticipatingContactAgent_Medical>(),
			InvokeAgent<MatterParticipatingContactAgent_Standard>(),
			InvokeAgent<ExpenseActivityAgent_Medical>(),
			InvokeAgent<ExpenseActivityAgent_Misc>(),
			InvokeAgent<CalendarEntryAgent_Appointment>(),
			InvokeAgent<CalendarEntryAgent_Hearing>(),
			InvokeAgent<CalendarEntryAgent_Motion>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TaskEntryAgent_Subpoena_MedicalProvider>()));
}
