using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EnterpriseAddressBook.Agents;

namespace UniversalMigrator.Extract.EnterpriseAddressBook
{
	internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// Every agent reads the legacy database (or the entity cache over it) on its own, so all
		/// run in one phase.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
			CreatePhase(
				InvokeAgent<ContactCategoryAgent>(),
				InvokeAgent<ContactCategoryParticipantAgent>(),
				InvokeAgent<EmailAgent>(),
				InvokeAgent<PhoneAgent>()));
	}
}
