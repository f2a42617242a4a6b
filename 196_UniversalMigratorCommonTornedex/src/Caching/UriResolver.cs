/*
 * Builds a link for viewing a record through the default API client, taking the record's id and
 * entity item name from the object. It returns an empty string when there is no default client or
 * the input is null.
 */
namespace UniversalMigrator.Common.Tornedex.Caching;

using System.Data;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Tornedex;
using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;

public class UriResolver : AsyncInitializer
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required EntityDefinitionCache_ByListName Tables { protected get; init; }

    public string GetViewUri(object? Input)
    {
        var Result = "";
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            if (Input is not null)
            {
                var Id = "";
                // Objects without IHasId still get a link request, with an empty id.
                if (Input is IHasId HasId)
                {
                    Id = $"{HasId.Id}";
                }
                // The table is chosen by the input's runtime type, and its item name comes from
                // the list-name cache.
                var Table = EndpointTables.TypeToTable.TryGetValue(Input.GetType());
                var Name = Tables.ById.TryGetValue(Table)?.Name_Item;
                Result = Client.GetViewUri(Id, Name);
            }
        }
        return Result;
    }
}
