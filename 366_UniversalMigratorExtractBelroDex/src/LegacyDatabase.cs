/*
 * Hands LegacyDatabaseBase the ListAsync reader of each record type of this database, taken from
 * the Legacy namespace.
 */
using UniversalMigrator.Extract.BelroDex.Legacy;

namespace UniversalMigrator.Extract.BelroDex;

/// <summary>
/// The BelroDex database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each brace entry compiles to one Add call on LegacyDatabaseInvokers with that method group,
	/// and Address.ListAsync here is the reader whose query comes from BelroDexSchema.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Address.ListAsync },
		{ AddressType.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactDetail.ListAsync },
		{ ContactRelatedContact.ListAsync },
		{ ContactRelatedContactRole.ListAsync },
		{ ContactType.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentFile.ListAsync },
		{ EntityType.ListAsync },
		{ Matter.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ MatterParticipatingContactRole.ListAsync },
		{ PracticeArea.ListAsync },
		{ TaskEntry.ListAsync },
		{ TimeActivity.ListAsync },
		{ TimeActivityTemplate.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
	};
}
