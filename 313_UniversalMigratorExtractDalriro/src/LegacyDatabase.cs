/*
 * Registers every record type's ListAsync reader in one LegacyDatabaseInvokers collection, which
 * the base class obtains through GetSources.
 */
using UniversalMigrator.Extract.Dalriro.Legacy;

namespace UniversalMigrator.Extract.Dalriro;

/// <summary>
/// The practice database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry is a method group that the collection initializer passes to the invokers' Add. A
	/// new record type is registered by adding its ListAsync as another entry. The list is kept in
	/// alphabetical order, which places the three MatterOpportunity readers together.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Account.ListAsync },
		{ Client.ListAsync },
		{ Communication.ListAsync },
		{ CommunicationRelatedUser.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactIndustry.ListAsync },
		{ ContactRelatedContact.ListAsync },
		{ Currency.ListAsync },
		{ Department.ListAsync },
		{ Entity.ListAsync },
		{ IndustrySector.ListAsync },
		{ Matter.ListAsync },
		{ MatterOpportunity.ListAsync },
		{ MatterOpportunityStage.ListAsync },
		{ MatterOpportunityStatus.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ MatterParticipatingUser.ListAsync },
		{ MatterParticipatingUserRole.ListAsync },
		{ MatterRelatedOffice.ListAsync },
		{ MatterStage.ListAsync },
		{ Office.ListAsync },
		{ Party.ListAsync },
		{ PracticeArea.ListAsync },
		{ RelationshipTypes_1.ListAsync },
		{ RelationshipTypes_2.ListAsync },
		{ TaskEntry.ListAsync },
		{ TaskEntryCategory.ListAsync },
		{ TaskEntryPriority.ListAsync },
		{ TaskEntryStatus.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
		{ UserCategoryRelatedUser.ListAsync },
	};
}
