using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Names for the sign-in agents and the document walk; every other agent falls back to what
    /// OutputLocalizer does.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>
        {
            { typeof(ApiClientAuthenticationAgent), "API Client Authentication" },
            { typeof(ApiClientInfoAgent), "API Client Information" },
            { typeof(DocumentTreeAgent), "Documents" },
        };
    }
}
