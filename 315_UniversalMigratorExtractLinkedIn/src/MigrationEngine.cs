using UniversalMigrator.Common.LinkedIn.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LinkedIn.Agents;

namespace UniversalMigrator.Extract.LinkedIn;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Sign-in and client info run locked before the extraction, whose agent reads the contacts
    /// through the default client that these phases resolve.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase(
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BotClickerAuthenticationAgent>()),
        CreateLockedPhase(
            InvokeAgent<ApiClientInfoAgent>()),
        CreatePhase(
            InvokeAgent<ContactAgent>()));
}
