using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook
{
	/// <summary>
	/// The address book's database: the readers of its record types, which agents and caches reach
	/// through ListAsync of that type.
	/// </summary>
	internal class LegacyDatabase : LegacyDatabaseBase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ Contact.ListAsync },
			{ ContactCategory.ListAsync },
			{ ContactCategoryParticipant.ListAsync },
			{ Email.ListAsync },
			{ Phone.ListAsync },
			{ Entity.ListAsync },
		};
	}
}
