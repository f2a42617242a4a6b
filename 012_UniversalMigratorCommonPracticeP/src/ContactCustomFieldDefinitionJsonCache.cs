/*
 * Fills an in-memory list of contact custom field definitions by streaming
 * ApiClient.ContactCustomFieldDefinition.EnumerateAsync, instead of the ListCache default of a
 * generic endpoint lookup and ListAsync.
 */
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    /// <summary>
    /// Cache contact custom fields in memory.
    /// </summary>
	public class ContactCustomFieldDefinitionJsonCache : ListCache<CustomFieldDefinitionJson>
	{
        protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync(ApiClient ApiClient)
        {
            return ApiClient.ContactCustomFieldDefinition.EnumerateAsync();
        }
    }
}
