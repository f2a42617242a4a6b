using UniversalMigrator.Extract.Wix.Agents;

namespace UniversalMigrator.Extract.Wix;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Display names of the sign-in agents and of the agents whose name alone does not say what
    /// they read.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        [typeof(ApiClientAuthenticationAgent)] = "API Client",
        [typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
        [typeof(ApiClientInfoAgent)] = "API client",
        [typeof(CommunicationAgent)] = "Email Campaigns",
        [typeof(CommunicationParticipatingContactAgent)] = "Email Campaign Recipients",
    };
}
