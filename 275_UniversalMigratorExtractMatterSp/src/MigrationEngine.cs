/*
 * Defines the custom phases of the MatterSphere extraction engine, which is typed with its options
 * and the Localizer above. It has a single phase that invokes every entity agent and then
 * StaticDataAgent.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MatterSphere.Agents;

namespace UniversalMigrator.Extract.MatterSphere
{
	internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// CreatePhases wraps one CreatePhase call, so all 22 agent invocations belong to the same
		/// phase, with StaticDataAgent listed last and set apart from the entity agents.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
		(
			CreatePhase
			(
				InvokeAgent<BranchAgent>(),
				InvokeAgent<ClientAgent>(),
				InvokeAgent<ClientTypeAgent>(),
				InvokeAgent<ContactAgent>(),
				InvokeAgent<ContactEmailAddressAgent>(),
				InvokeAgent<ContactPhoneNumberAgent>(),
				InvokeAgent<ContactPostalAddressAgent>(),
				InvokeAgent<ContactTypeAgent>(),
				InvokeAgent<ContactRelatedContactAgent>(),
				InvokeAgent<DepartmentAgent>(),
				InvokeAgent<DocumentCategoryAgent>(),
				InvokeAgent<MatterAgent>(),
				InvokeAgent<MatterTypeAgent>(),
				InvokeAgent<MatterDocumentFolderTreeAgent>(),
				InvokeAgent<MatterDocumentFileAgent>(),
				InvokeAgent<MatterParticipatingContactAgent>(),
				InvokeAgent<PicklistItemAgent>(),
				InvokeAgent<TeamAgent>(),
				InvokeAgent<TeamMembershipAgent>(),
				InvokeAgent<UserAgent>(),
				InvokeAgent<UserTypeAgent>(),

				InvokeAgent<StaticDataAgent>()
			)
		);
	}
}
