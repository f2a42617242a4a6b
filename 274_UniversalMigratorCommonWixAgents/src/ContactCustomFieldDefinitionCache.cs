/*
 * Caches contact custom field definitions, keyed by their string identifiers.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using UniversalMigrator.Connectivity.Wix;

public class ContactCustomFieldDefinitionCache : JsonCache<ContactCustomFieldDefinitionJson>
{
}
