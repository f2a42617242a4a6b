/*
 * Registers each FileMaker Pro record type's static ListAsync reader with the base class through
 * GetSources, which builds a new invoker collection on every call.
 */
using UniversalMigrator.Extract.FileMakerPro.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro;

/// <summary>
/// The FileMaker Pro database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry is a collection initializer item that passes a method group to the collection's
	/// Add, so a record type left out of this list is not offered by this class.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Account.ListAsync },
		{ ActivityBase.ListAsync },
		{ ActivityEventItem.ListAsync },
		{ ActivityLetter.ListAsync },
		{ ActivityMessage.ListAsync },
		{ ActivityPhoneCall.ListAsync },
		{ ActivityTaskEntry.ListAsync },
		{ Category.ListAsync },
		{ Claim.ListAsync },
		{ Company.ListAsync },
		{ Contact.ListAsync },
		{ ContactEmailAddress.ListAsync },
		{ ContactFaxNumber.ListAsync },
		{ ContactPhoneNumber.ListAsync },
		{ ContactPostalAddress.ListAsync },
		{ ContactSocialAddress.ListAsync },
		{ ContactWebAddress.ListAsync },
		{ Country.ListAsync },
		{ Employee.ListAsync },
		{ Person.ListAsync },
		{ Region.ListAsync },
		{ Relationship.ListAsync },
	};
}
