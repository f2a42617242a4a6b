using UniversalMigrator.Common.Yapp.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Yapp.Agents;

namespace UniversalMigrator.Extract.Yapp;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Sign-in and client info run locked before the extraction, whose query reads the
    /// application through the default client that these phases resolve.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase(
            InvokeAgent<ApiClientAuthenticationAgent>()),
        CreateLockedPhase(
            InvokeAgent<ApiClientInfoAgent>()),
        CreatePhase(
            InvokeAgent<ApplicationAgent>()));
}
