/*
 * Lays out the undo run as four phases in order: authentication, API client information, scope
 * resolution, then deletion of documents and folders. The deleting agents read
 * `ApiClientInfoResults` and `ScopeResolverAgentResults` and skip an item when these are missing,
 * so the earlier phases must come first.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Undo.IManageWork.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Undo.IManageWork;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
  protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() =>
    CreatePhases([
                   CreateLockedPhase([
                                       InvokeAgent<AccessTokenAuthenticationAgent>(),
                                       InvokeAgent<ApiClientAuthenticationAgent>(),
                                       InvokeAgent<BrowserAuthenticationAgent>(),
                                       InvokeAgent<RefreshTokenAuthenticationAgent>(),
                                       InvokeAgent<SessionTokenAuthenticationAgent>(),
                                       InvokeAgent<UserBotClickerAuthenticationAgent>(),
                                       InvokeAgent<UserAuthenticationAgent>()
                                     ]),
                   CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
                   CreateLockedPhase([InvokeAgent<ScopeResolverAgent>()]),
                   CreatePhase([
                                 // Undo
                                 InvokeAgent<DocumentFileAgent>(),
                                 InvokeAgent<DocumentFolderAgent>()
                               ])
                 ]);
}
