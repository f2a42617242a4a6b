/*
 * Gives the ListApiCache base the company custom field definitions by streaming
 * ApiClient.CompanyCustomFieldDefinitions.ListAsync(), sharing the definition type with the matter
 * and person variants.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class CompanyCustomFieldDefinitionListApiCache : ListApiCache<CustomFieldDefinitionListJson>
{

    protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.CompanyCustomFieldDefinitions.ListAsync();

}
