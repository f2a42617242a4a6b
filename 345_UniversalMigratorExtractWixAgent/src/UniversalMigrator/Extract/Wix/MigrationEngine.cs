using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Wix.Agents;

namespace UniversalMigrator.Extract.Wix;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Sign-in and client info run locked before the extraction, whose caches read the site
    /// through the default client that these phases resolve.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase(
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BrowserAuthenticationAgent>()),
        CreateLockedPhase(
            InvokeAgent<ApiClientInfoAgent>()),
        CreatePhase(
            InvokeAgent<ContactAgent>(),
            InvokeAgent<CommunicationAgent>(),
            InvokeAgent<CommunicationParticipatingContactAgent>()));
}
