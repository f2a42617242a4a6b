/*
 * Configures the extraction engine: its one override returns the custom phases, built with the
 * base class's CreatePhases, CreatePhase and InvokeAgent helpers, and the options and Localizer
 * types are given as the base class's type arguments.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PcLaw2021.Agents;

namespace UniversalMigrator.Extract.PcLaw2021;

/// <summary>
/// Each agent is named by its type argument to InvokeAgent, so adding an agent means adding one
/// more InvokeAgent call to the CreatePhase list.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<ActivityTemplateAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterAssociatedUserAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterTrustBalanceAgent>(),
			InvokeAgent<DiaryAgent>(),
			InvokeAgent<ActivityTimeEntryAgent>(),
			InvokeAgent<ActivityExpenseEntryAgent>(),
			InvokeAgent<InvoiceAgent>()));
}
