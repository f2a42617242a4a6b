/*
 * Gives the shared engine base this extractor's agents, all in one phase: users, contacts with
 * their categories, related categories and custom fields, practice areas, matters with
 * participants and custom fields, notes, calendar entries, communications and documents.
 */
using UniversalMigrator.Extract.Abacus.Agents;

namespace UniversalMigrator.Extract.Abacus;

/// <summary>
/// Inherits phase running from the base, which takes the list from the override below. The type
/// arguments pick this extractor's options and localizer.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategory1Agent>(),
			InvokeAgent<ContactCategory2Agent>(),
			InvokeAgent<ContactCategory3Agent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactEmployerAgent>(),
			InvokeAgent<ContactRelatedCategory1Agent>(),
			InvokeAgent<ContactRelatedCategory2Agent>(),
			InvokeAgent<ContactRelatedCategory3Agent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<EventEntryAgent>(),
			InvokeAgent<CommunicationAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
