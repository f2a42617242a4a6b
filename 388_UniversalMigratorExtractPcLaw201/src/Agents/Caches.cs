namespace UniversalMigrator.Extract.PcLaw2014.Agents;

using Legacy;

/// <summary>
/// The contacts, people and clients of the PcLaw 2014 database, keyed by their ids.
/// </summary>
internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>;

internal class ContactPersonCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactPerson>;

internal class ContactClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactClient>;

/// <summary>
/// The clients grouped by their person, so a contact finds the clients of its person.
/// </summary>
internal class ContactClientCache_ByPersonId : AsyncLookup<long, ContactClient, ContactClient>.FromQuery<ContactClientCache>
{
	protected override long GetId(ContactClient Input) => Input.PersonId;
}
