/*
 * Lists the engine's custom phases in order: the authentication agents in one locked phase, then
 * the client info agent in another, then matter and user agents, then document folder and file
 * agents.
 */
using UniversalMigrator.Common.Graph.Agents;

namespace UniversalMigrator.Inject.Graph;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Authentication agents come first in the list, ahead of the info and data agents. Only the
    /// first two phases are built with CreateLockedPhase, and the base class defines what that
    /// changes.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        => CreatePhases(
            CreateLockedPhase([
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<ServiceAccountTokenAuthenticationAgent>(),
                InvokeAgent<ServiceAccountCsvAuthenticationAgent>()
            ]),
            CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
            CreatePhase([
                InvokeAgent<Agents.MatterAgent>(),
                InvokeAgent<Agents.UserAgent>()
            ]),
            CreatePhase([
                InvokeAgent<Agents.DocumentFolderAgent>(),
                InvokeAgent<Agents.DocumentFileAgent>()
            ])
            );
}
