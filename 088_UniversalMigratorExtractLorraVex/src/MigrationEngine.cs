using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// One phase over the database: contacts and the lookup tables first, then matters and what
	/// hangs off them, documents, practice areas, tasks and users.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneAddressAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<DateLabelAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<MatterCategoryAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCategoryParticipantAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterDateAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<InsurancePolicyAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<UserAgent>()
		)
	);
}
