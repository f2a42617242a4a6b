/*
 * Defines the ordered phases the engine runs for this extractor: authentication, API client
 * lookup, permission resolution, then data fetching. The first three phases are built with
 * CreateLockedPhase and the last with CreatePhase, and they are supplied through an override of
 * the base engine's custom-phase hook. The order carries dependencies, since the client ID and
 * resolved scopes come from earlier phases.
 */
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.IManageWork.Agents;

namespace UniversalMigrator.Extract.IManageWork
{
    /// <summary>
    /// Commands the execution of migration <see cref="Agent"/>s.
    /// </summary>
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// The list order sets the phase order, so ApiClientInfoAgent must stay after
        /// authentication and ScopeResolverAgent after that. Picklist option agents exist only for
        /// custom fields 1 to 12, 29 and 30, which are the same fields that
        /// AgentHelpers.GetCustomValues builds as picklist values. Fields 13 to 28 are read there
        /// as plain strings and have no option agent. The two matter agents mirror the two matter
        /// ID sources in GetMatterId: workspace IDs and Custom1/Custom2 pairs.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
        ([
            // 1. Any Authentication
            CreateLockedPhase
            ([
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<RefreshTokenAuthenticationAgent>(),
                InvokeAgent<SessionTokenAuthenticationAgent>(),
                InvokeAgent<UserBotClickerAuthenticationAgent>(),
                InvokeAgent<UserAuthenticationAgent>(),
            ]),
            // 2. Get the current API client ID (necessary for subsequent calls on OAuth-related API endpoints)
            CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
            // 3. Resolve permissions (user, API client)
            CreateLockedPhase([InvokeAgent<ScopeResolverAgent>()]),
            // 4. Fetch the data (could be cached)
            CreatePhase
            (
                InvokeAgent<ContactAgent>(),
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<Custom1CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom2CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom3CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom4CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom5CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom6CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom7CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom8CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom9CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom10CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom11CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom12CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom29CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<Custom30CustomFieldDefinitionPicklistOptionAgent>(),
                InvokeAgent<DocumentCategory1Agent>(),
                InvokeAgent<DocumentCategory2Agent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentFolderAgent>(),
                InvokeAgent<MatterAgent_FromCustom2s>(),
                InvokeAgent<MatterAgent_FromWorkspaces>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserCategoryAgent>(),
                InvokeAgent<UserCategoryParticipatingUserAgent>(),
                InvokeAgent<TestDocumentSearchAgent>()
            ),
        ]);
    }
}
