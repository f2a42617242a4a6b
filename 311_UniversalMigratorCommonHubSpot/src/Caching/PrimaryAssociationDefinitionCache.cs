/*
 * Resolves one definition from a label-indexed association definition cache supplied at
 * initialization: the first definition under the primary label whose category is system, or null
 * if none under that label is system.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public class PrimaryAssociationDefinitionCache<TDefinitionCache> : AsyncValue<AssociationDefinitionJson> where TDefinitionCache : AssociationDefinitionCache
{
    public required AssociationDefinitionCache_ByLabel<TDefinitionCache> Cache { protected get; init; }

    protected override async Task<AssociationDefinitionJson> GetValueAsync()
        => Cache.ByIds[AssociationDefinitionLabels.Primary].Where(x => x.Category == AssociationDefinitionCategories.System).FirstOrDefault();
}
