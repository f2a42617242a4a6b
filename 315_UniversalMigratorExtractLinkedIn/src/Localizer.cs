using UniversalMigrator.Common.LinkedIn.Agents;
using UniversalMigrator.Extract.LinkedIn.Agents;

namespace UniversalMigrator.Extract.LinkedIn;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Display names of the sign-in agents and of the contact agent.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        [typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
        [typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
        [typeof(ApiClientInfoAgent)] = "API client",
        [typeof(ContactAgent)] = "Contacts",
    };
}
