/*
 * Supplies the database base class with the list readers of the BelriNix record types; the
 * override builds a new invokers collection on each call, with one ListAsync reader per type.
 */
using UniversalMigrator.Extract.BelriNix.Legacy;

namespace UniversalMigrator.Extract.BelriNix;

/// <summary>
/// The BelriNix database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry is a method group given to the collection's Add, and the entries are kept in
	/// type-name order.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Activity.ListAsync },
		{ Blob.ListAsync },
		{ CalendarEntry.ListAsync },
		{ City.ListAsync },
		{ Contact.ListAsync },
		{ ContactEmailAddress.ListAsync },
		{ ContactPhoneNumber.ListAsync },
		{ ContactPostalAddress.ListAsync },
		{ Document.ListAsync },
		{ DocumentSite.ListAsync },
		{ EmailM.ListAsync },
		{ MailLogM.ListAsync },
		{ Matter.ListAsync },
		{ MatterParticipant.ListAsync },
		{ Note.ListAsync },
		{ Office.ListAsync },
		{ PhoneLog.ListAsync },
		{ PicklistItem.ListAsync },
		{ TaskEntry.ListAsync },
		{ User.ListAsync },
		{ UserGroup.ListAsync },
		{ XLink.ListAsync },
	};
}
