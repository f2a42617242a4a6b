/*
 * Supplies the shared database base class with the list readers of every record type this
 * extractor reads, as ListAsync method groups in one collection initializer.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

/// <summary>
/// The TeamConnect database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each brace pair calls the invokers' Add with one method group, so a record type's reader is
	/// reachable through GetSources only if it is listed here. Entries are kept in alphabetical
	/// order.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ AddressEmail.ListAsync },
		{ AddressEmailType.ListAsync },
		{ AddressFax.ListAsync },
		{ AddressFaxType.ListAsync },
		{ AddressPhone.ListAsync },
		{ AddressPhoneType.ListAsync },
		{ AddressPostal.ListAsync },
		{ AddressPostalType.ListAsync },
		{ AddressWeb.ListAsync },
		{ AddressWebType.ListAsync },
		{ CalendarEntry.ListAsync },
		{ CategoryPreset.ListAsync },
		{ CategoryTypePreset.ListAsync },
		{ Contact.ListAsync },
		{ CountryPreset.ListAsync },
		{ CurrencyPreset.ListAsync },
		{ CustomField.ListAsync },
		{ CustomFieldPreset.ListAsync },
		{ MatterClaim.ListAsync },
		{ Note.ListAsync },
		{ Project.ListAsync },
		{ ProjectParticipatingContact.ListAsync },
		{ TaskEntry.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
		{ UserCategoryParticipatingUser.ListAsync },
	};
}
