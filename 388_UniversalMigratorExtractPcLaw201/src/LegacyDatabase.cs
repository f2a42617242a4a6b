using UniversalMigrator.Extract.PcLaw2014.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014;

/// <summary>
/// The PcLaw 2014 database: the readers of the record types that only this part holds; the shared
/// records are read through the PcLaw 2021 database over the same connection.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Legacy.Contact.ListAsync },
		{ ContactClient.ListAsync },
		{ ContactPerson.ListAsync },
		{ Legacy.ContactRole.ListAsync },
		{ Legacy.ContactStatus.ListAsync },
	};
}
