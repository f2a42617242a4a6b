/*
 * Caches contact records from the API, keyed by their string identifiers.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using UniversalMigrator.Connectivity.Wix;

public class ContactCache : JsonCache<ContactJson>
{
}
