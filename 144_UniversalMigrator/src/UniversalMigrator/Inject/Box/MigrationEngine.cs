/*
 * Sets the order of work for the Box injector. Authentication and tenant lookup run first, then
 * users, groups, memberships and documents.
 */
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Box.Agents;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Box;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <inheritdoc/>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() =>
        CreatePhases(
        [
            CreateLockedPhase(
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>()),
            CreateLockedPhase(
                InvokeAgent<ApiClientInfoAgent>()),
            CreatePhase(
                InvokeAgent<UserAgent_Archived>(),
                InvokeAgent<GroupAgent>()),
            CreatePhase(
                InvokeAgent<UserAgent_Active>()),
            CreatePhase(
                InvokeAgent<GroupMembershipAgent>()),
            CreatePhase(
                InvokeAgent<DocumentFolderAgent>(),
                InvokeAgent<DocumentFileAgent>())
        ]);
}
