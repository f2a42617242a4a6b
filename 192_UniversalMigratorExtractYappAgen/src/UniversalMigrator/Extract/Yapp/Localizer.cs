using UniversalMigrator.Common.Yapp.Agents;
using UniversalMigrator.Extract.Yapp.Agents;

namespace UniversalMigrator.Extract.Yapp;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Display names of the sign-in agents and of the agent whose name alone does not say what it
    /// reads.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        [typeof(ApiClientAuthenticationAgent)] = "API Client",
        [typeof(ApiClientInfoAgent)] = "API client",
        [typeof(ApplicationAgent)] = "People, Sessions and Session Categories",
    };
}
