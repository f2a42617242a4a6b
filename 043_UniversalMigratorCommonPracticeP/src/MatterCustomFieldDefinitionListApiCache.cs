/*
 * Gives the ListApiCache base the matter custom field definitions by streaming
 * ApiClient.MatterCustomFieldDefinitions.ListAsync(), sharing the definition type with the company
 * and person variants.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class MatterCustomFieldDefinitionListApiCache : ListApiCache<CustomFieldDefinitionListJson>
{

    protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.MatterCustomFieldDefinitions.ListAsync();

}
