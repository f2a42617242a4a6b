/*
 * Gives the base output localizer friendly display names for two agent types, labelling them
 * "OAuth" and "Information".
 */
using UniversalMigrator.Common.Graph.Agents;

namespace UniversalMigrator.Inject.Graph;

class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        => new Dictionary<Type, string>
        {
            [typeof(ApiClientAuthenticationAgent)] = "OAuth",
            [typeof(ApiClientInfoAgent)] = "Information"
        };
}
