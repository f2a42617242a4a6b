using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.IManageWork;

/// <summary>
/// Only the sign-in and client agents are given friendly names.
/// </summary>
internal class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        => new Dictionary<Type, string>
        {
            [typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
            [typeof(SessionTokenAuthenticationAgent)] = "Trusted Authentication",
            [typeof(ApiClientInfoAgent)] = "API client",
        };
}
