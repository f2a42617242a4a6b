/*
 * Builds the LawBase extraction as one ordinary phase handed to MigrationEngineBase, with no
 * locked phase and no sign-in agent before it. Each agent is named only by its type argument to
 * InvokeAgent.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LawBase.Agents;

namespace UniversalMigrator.Extract.LawBase;

/// <summary>
/// With every agent in one phase, there is no phase boundary to order them; an agent that had to
/// wait for another's output would need a phase of its own.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserProfile_UserAgent>(),
			InvokeAgent<TypeLaw_PracticeAreaAgent>(),
			InvokeAgent<CaseFileToPracticeArea_PracticeAreaAgent>(),
			InvokeAgent<ClientContact_ContactAgent>(),
			InvokeAgent<Contact0_ContactAgent>(),
			InvokeAgent<Contact6_ContactAgent>(),
			InvokeAgent<Page8_ContactAgent>(),
			InvokeAgent<Page0_MatterAgent>(),
			InvokeAgent<Page8_MatterParticipatingContactAgent>(),
			InvokeAgent<Page1_MatterOriginatingUserAgent>(),
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<Page1_CustomFieldDefinitionsAgent>(),
			InvokeAgent<Page1_CustomFieldValuesAgent>(),
			InvokeAgent<CaseDetails_CustomFieldAgent>(),
			InvokeAgent<CaseDetails_MatterNoteAgent>(),
			InvokeAgent<Notes_MatterNoteAgent>(),
			InvokeAgent<FeesCosts_ActivitiesAgent>(),
			InvokeAgent<Invoices_InvoiceAgent>(),
			InvokeAgent<Calendar_CalendarEntryAgent>()));
}
