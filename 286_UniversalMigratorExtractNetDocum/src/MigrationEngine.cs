/*
 * Builds the engine's custom phases as an ordered list of four phases: authentication, cabinet
 * resolution, API client info, then data extraction. The first three are built with
 * CreateLockedPhase and the last with CreatePhase.
 */
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.NetDocuments.Agents;

namespace UniversalMigrator.Extract.NetDocuments;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        return CreatePhases(

            CreateLockedPhase(
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<BotClickerAuthenticationAgent>(),
                InvokeAgent<UserAuthenticationAgent>()),

            CreateLockedPhase(
                InvokeAgent<CabinetResolverAgent>()),

            CreateLockedPhase(
                InvokeAgent<ApiClientInfoAgent>()),

            CreatePhase(
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<DocumentCategory1Agent>(),
                InvokeAgent<DocumentCategory2Agent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<GroupAgent>(),
                InvokeAgent<GroupMemberAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterCustomFieldValueAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<TestAgent>(),
                InvokeAgent<StaticDataAgent>()));
    }
}
