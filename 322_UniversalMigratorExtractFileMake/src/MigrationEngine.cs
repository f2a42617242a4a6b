using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FileMakerPro.Agents;

namespace UniversalMigrator.Extract.FileMakerPro;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase: the contact custom field definitions and their presets, the users, the contacts
	/// with their addresses, claims and relationships, then the activities.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<GenderPicklistAgent>(),
			InvokeAgent<LanguagePicklistAgent>(),
			InvokeAgent<AccountAgent>(),
			InvokeAgent<EmployeeAgent>(),
			InvokeAgent<PersonAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneNumberAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<ContactSocialAddressAgent>(),
			InvokeAgent<ContactFaxNumberAgent>(),
			InvokeAgent<ContactWebAddressAgent>(),
			InvokeAgent<ClaimAgent>(),
			InvokeAgent<RelationshipAgent>(),
			InvokeAgent<ActivityBaseAgent>()));
}
