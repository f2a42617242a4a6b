/*
 * Configures and starts a Box extraction run. The options record holds the settings, and its
 * InvokeAsync passes itself to a new MigrationEngine. That engine's phase list lists, in order,
 * the authentication agents, the API client info agent, the folder-from-id agent, and then the
 * five agents for document files, custom field definitions, groups, group memberships and users.
 * Localizer gives the engine's output friendly names for some agent types.
 */
using static a.v;
using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Extract.Box.Agents;

namespace UniversalMigrator.Extract.Box
{
    /// <summary>
    /// Supplies the engine's output localizer, as named by the second type argument of
    /// MigrationEngine's base class.
    /// </summary>
    internal class Localizer : OutputLocalizer
    {
        /// <summary>
        /// Only five agent types get an entry here, so the other agents invoked by the engine get
        /// no friendly name from this method; any new agent that needs one must be added to this
        /// dictionary.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames()
        {
            return new Dictionary<Type, string>() {
                [typeof(ApiClientAuthenticationAgent)] = je(),
                [typeof(AccessTokenAuthenticationAgent)] = jf(),
                [typeof(BrowserAuthenticationAgent)] = jg(),
                [typeof(ApiClientInfoAgent)] = jh(),
                [typeof(UserAgent)] = ji()
            };
        }
    }

    /// <summary>
    /// Tying the options record and the localizer together through the base class's type arguments
    /// lets the base class do the running; this subclass only lists the custom phases.
    /// </summary>
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// The three authentication agents share one locked phase. The info agent and the
        /// folder-from-id agent each get their own locked phase after it. The five data agents,
        /// which come last, are grouped with CreatePhase instead of CreateLockedPhase.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            return CreatePhases(
                CreateLockedPhase(
                    InvokeAgent<ApiClientAuthenticationAgent>(),
                    InvokeAgent<AccessTokenAuthenticationAgent>(),
                    InvokeAgent<BrowserAuthenticationAgent>()),
                CreateLockedPhase(
                    InvokeAgent<ApiClientInfoAgent>()),
                CreateLockedPhase(
                    InvokeAgent<Return_Folders_FromFolderId_Agent>()),
                CreatePhase(
                    InvokeAgent<DocumentFileAgent>(),
                    InvokeAgent<CustomFieldDefinitionAgent>(),
                    InvokeAgent<GroupAgent>(),
                    InvokeAgent<GroupMembershipAgent>(),
                    InvokeAgent<UserAgent>()));
        }
    }

    [DynamicallyIncludes<Include_Contact>]
    public record MigrationEngineOptions : ExtractorEngineOptionsBase
    {
        public Authorization_Shard<Connectivity.Box.Shard> Authorization_Shard { get; init; }

        public Authorization_Browser Authorization_Browser { get; init; }

        public Authorization_ApiClients<Connectivity.Box.ApiClient> Authorization_ApiClients { get; init; }

        public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

        public Return_Folders_FromFolderId Return_Folders_FromFolderId { get; init; }

        public Return_Folders_FromFolderId_Filter Return_Folders_FromFolderId_Filter { get; init; }

        /// <summary>
        /// The scope wraps a nullable immutable array, so a null value can be told apart from an
        /// empty list of folders.
        /// </summary>
        public Authorization_Scope<ImmutableArray<string>?> Include_Folders { get; init; }

        public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

        public Include_UserCategory Include_UserCategory { get; init; }

        public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

        public Include_User Include_User { get; init; }

        public Include_DocumentDrive Include_DocumentDrive { get; init; }

        public Include_DocumentFile Include_DocumentFile { get; init; }

        public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

        public Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { get; init; }

        public Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

        public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

        public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; }

        public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

        public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

        public Include_DocumentFolder Include_DocumentFolder { get; init; }

        public Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory { get; init; }

        public Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }

        public Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { get; init; }

        public Include_DocumentFolderCustomFieldPreset Include_DocumentFolderCustomFieldPreset { get; init; }

        public Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { get; init; }

        /// <summary>
        /// Each call builds a fresh MigrationEngine, so no engine state carries over between runs.
        /// The record passes itself as the options and returns the engine's async stream unchanged.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        {
            return new MigrationEngine().InvokeAsync(this, Logger, Token);
        }
    }
}
