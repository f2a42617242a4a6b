/*
 * Groups workspace search results by a (Client, Matter) key. The key is read from each item's
 * custom attributes, using attribute ids supplied by the contact and matter attribute caches. The
 * items themselves come from WorkspaceSearchApiCache.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class WorkspaceApiCache_ByClientByMatter : AsyncLookup<(string? Client, string? Matter), NevJson>
{
    public required WorkspaceSearchApiCache Cache { protected get; init; }
    public required ContactAttributeApiCache ContactAttribute { protected get; init; }
    public required MatterAttributeApiCache MatterAttribute { protected get; init; }


    protected override (string? Client, string? Matter) GetId(NevJson Input)
    {
        string? Client = null;
        string? Matter = null;

        // If the cabinet has no contact attribute definition, Client stays null; Matter works the
        // same way, so a cabinet with neither gives (null, null) for every item.
        CabinetAttributeDefinitionJson? ContactAttribute = this.ContactAttribute.Value;
        if (ContactAttribute != null)
            Client = Input.CustomAttributes.TryGetValue(ContactAttribute.Id, null)?.Value.EmptyIfNull().FirstOrDefault();

        CabinetAttributeDefinitionJson? MatterAttribute = this.MatterAttribute.Value;
        if (MatterAttribute != null)
            Matter = Input.CustomAttributes.TryGetValue(MatterAttribute.Id, null)?.Value.EmptyIfNull().FirstOrDefault();

        return (Client, Matter);
    }

    protected override IAsyncEnumerable<NevJson> GetValuesAsync() => this.Cache;
}
