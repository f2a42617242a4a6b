/*
 * Fills an in-memory list of account custom field definitions by streaming
 * ApiClient.AccountCustomFieldDefinition.EnumerateAsync, instead of the ListCache default of a
 * generic endpoint lookup and ListAsync.
 */
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents
{
    /// <summary>
    /// Cache account custom fields in memory.
    /// </summary>
	public class AccountCustomFieldDefinitionJsonCache : ListCache<CustomFieldDefinitionJson>
	{
        protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync(ApiClient ApiClient)
        {
            return ApiClient.AccountCustomFieldDefinition.EnumerateAsync();
        }
    }
}
