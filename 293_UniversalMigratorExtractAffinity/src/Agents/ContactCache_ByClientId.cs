/*
 * Groups cached contacts by their nullable client id for lookup by client.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class ContactCache_ByClientId() : AsyncLookup<long?, Legacy.Contact, Legacy.Contact>.FromQuery<ContactCache>()
{
    protected override long? GetId(Legacy.Contact Input) => Input.ClientId;
}
