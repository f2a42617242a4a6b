/*
 * Gives the ListApiCache base the person custom field definitions by streaming
 * ApiClient.PersonCustomFieldDefinitions.ListAsync(), sharing the definition type with the company
 * and matter variants.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class PersonCustomFieldDefinitionListApiCache : ListApiCache<CustomFieldDefinitionListJson>
{

    protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.PersonCustomFieldDefinitions.ListAsync();

}
