using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IManageWork.Agents;

namespace UniversalMigrator.Inject.IManageWork;

/// <summary>
/// Phases run in order: sign-in by any of the options' credentials, the client's user, the library
/// scope, then the records, each phase after the ones whose results it maps to: users, groups,
/// clients, practice areas, categories and field definitions first; memberships, subclasses,
/// presets and matters next; then folders, files and the version notes, each beside the security of
/// what the phase before it made (matters' beside folders, folders' beside files, files' beside the
/// version notes).
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
    ([
        CreateLockedPhase
        ([
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BrowserAuthenticationAgent>(),
            InvokeAgent<SessionTokenAuthenticationAgent>(),
            InvokeAgent<UserBotClickerAuthenticationAgent>(),
            InvokeAgent<UserAuthenticationAgent>(),
        ]),
        CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
        CreateLockedPhase([InvokeAgent<ScopeResolverAgent>()]),
        CreatePhase
        (
            InvokeAgent<UserAgent>(),
            InvokeAgent<UserCategoryAgent>(),
            InvokeAgent<ContactAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<DocumentCategory1Agent>(),
            InvokeAgent<CustomFieldDefinitionAgent>()
        ),
        CreatePhase
        (
            InvokeAgent<UserCategoryParticipatingUserAgent>(),
            InvokeAgent<DocumentCategory2Agent>(),
            InvokeAgent<CustomFieldPreset1Agent>(),
            InvokeAgent<MatterAgent>()
        ),
        CreatePhase
        (
            InvokeAgent<DocumentFolderAgent>(),
            InvokeAgent<MatterDefaultSecurityAgent>(),
            InvokeAgent<MatterPermissionAgent>()
        ),
        CreatePhase
        (
            InvokeAgent<DocumentFileAgent>(),
            InvokeAgent<DocumentFolderDefaultSecurityAgent>(),
            InvokeAgent<DocumentFolderPermissionAgent>()
        ),
        CreatePhase
        (
            InvokeAgent<DocumentFileVersionNoteAgent>(),
            InvokeAgent<DocumentFileDefaultSecurityAgent>(),
            InvokeAgent<DocumentFilePermissionAgent>()
        ),
    ]);
}
