/*
 * Registers with the base database one list method per legacy record type, each the static
 * ListAsync of a record in the Legacy namespace. GetSources builds that set with a collection
 * initializer, one entry per type.
 */
using UniversalMigrator.Extract.PartnerForWindows.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows;

/// <summary>
/// The legacy database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// DocumentTemplate and Grade carry the Legacy prefix; this project's Storage namespace also
	/// holds static classes with those names.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ AgeRange.ListAsync },
		{ Agenda.ListAsync },
		{ Branch.ListAsync },
		{ CaseItem.ListAsync },
		{ CaseStep.ListAsync },
		{ CommonLookup.ListAsync },
		{ Communication.ListAsync },
		{ CommunicationParticipatingEmailer.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactCategoryParticipatingContact.ListAsync },
		{ ContactRelatedContact.ListAsync },
		{ CountryCode.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ CustomFieldValue.ListAsync },
		{ Department.ListAsync },
		{ DisabilityStatus.ListAsync },
		{ Legacy.DocumentTemplate.ListAsync },
		{ Legacy.Grade.ListAsync },
		{ MatterActive.ListAsync },
		{ MatterArchived.ListAsync },
		{ PostalAddress.ListAsync },
		{ PracticeArea.ListAsync },
		{ Race.ListAsync },
		{ TimeEntry.ListAsync },
		{ TimeEntryTemplate.ListAsync },
		{ User.ListAsync },
	};
}
