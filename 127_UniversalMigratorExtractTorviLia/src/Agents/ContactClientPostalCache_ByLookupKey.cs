/*
 * Lookup over ContactClientPostalCache keyed by each record's nullable LookUpKey instead of the
 * dictionary's five-part key.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactClientPostalCache_ByLookupKey : AsyncLookup<long?, ContactClientPostal, ContactClientPostal>.FromQuery<ContactClientPostalCache>
{
    protected override long? GetId(ContactClientPostal Input) => Input.LookUpKey;
}
