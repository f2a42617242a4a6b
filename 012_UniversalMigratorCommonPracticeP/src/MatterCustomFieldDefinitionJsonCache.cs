/*
 * Fills an in-memory list of matter custom field definitions by streaming
 * ApiClient.MatterCustomFieldDefinition.EnumerateAsync, instead of the ListCache default of a
 * generic endpoint lookup and ListAsync.
 */
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    /// <summary>
    /// Cache matter custom fields in memory.
    /// </summary>
	public class MatterCustomFieldDefinitionJsonCache : ListCache<CustomFieldDefinitionJson>
	{
        protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync(ApiClient ApiClient)
        {
            return ApiClient.MatterCustomFieldDefinition.EnumerateAsync();
        }
    }
}
