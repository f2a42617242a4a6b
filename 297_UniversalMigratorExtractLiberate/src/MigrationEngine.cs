/*
 * Defines the Liberate extraction engine. It joins the shared engine base to this part's options
 * and to the localizer that names agents in output, and it gives the base one phase that lists the
 * agents. Adding an agent means adding a line to that list and, where it writes something new,
 * adding an Include_* section to the options.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Liberate.Agents;

namespace UniversalMigrator.Extract.Liberate;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserCategoryParticipantAgent>(),
			InvokeAgent<FeeEarnerAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<ClientAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactCategoryParticipantAgent>(),
			InvokeAgent<ContactItemAddressAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<TimeActivityDraftAgent>(),
			InvokeAgent<TimeActivityFinalAgent>()));
}
