/*
 * Declares the extraction engine's own phases, passed to CreatePhases in this order: a locked
 * phase for the API client, bot clicker and user authentication agents, a locked phase for API
 * client info, and a locked phase for scope resolution. A final ordinary phase then invokes the
 * custom field, custom object, document category, object, practice area, user and user category
 * agents.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.MFiles.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.MFiles.Agents;

namespace UniversalMigrator.Extract.MFiles;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreateLockedPhase([
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BotClickerAuthenticationAgent>(),
            InvokeAgent<UserAuthenticationAgent>()
        ]),
        CreateLockedPhase([
            InvokeAgent<ApiClientInfoAgent>()
        ]),
        CreateLockedPhase([
            InvokeAgent<ScopeResolverAgent>()
        ]),
        CreatePhase([
            InvokeAgent<CustomFieldDefinitionAgent>(),
            InvokeAgent<CustomObjectDefinitionAgent>(),
            InvokeAgent<DocumentCategoryAgent>(),
            InvokeAgent<ObjectAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<UserAgent>(),
            InvokeAgent<UserCategoryAgent>()
        ])
    );
}
