/*
 * Defines the engine's custom phases: three locked phases with, in order, the four authentication
 * agents, the client info agent and Return_Drives_Agent, then one ordinary phase that invokes
 * eight data agents.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.DocuWare.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DocuWare.Agents;

namespace UniversalMigrator.Extract.DocuWare;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // The order of this list is the order in which the phases are handed to CreatePhases, so
        // authentication comes before client info, drives and data.
        return CreatePhases(
        [
            CreateLockedPhase(
            [
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<RefreshTokenAuthenticationAgent>(),
            ]),
            CreateLockedPhase(
            [
                InvokeAgent<ApiClientInfoAgent>(),
            ]),
            CreateLockedPhase(
            [
                InvokeAgent<Return_Drives_Agent>(),
            ]),
            CreatePhase(
            [
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentFileCustomFieldDefinitionAgent>(),
                InvokeAgent<GroupAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<RoleAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserGroupAgent>(),
                InvokeAgent<UserRoleAgent>(),
            ]),
        ]);
    }
}
