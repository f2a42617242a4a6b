/*
 * The options record configures an Egnyte extraction run: authorization settings, settings that
 * choose which entity kinds to extract, and cache paths. Every setting is nullable and init-only,
 * so it is fixed once the object is built and left null when not configured. InvokeAsync starts a
 * run by handing this instance, a logger and a cancellation token to a new engine.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Egnyte;

namespace UniversalMigrator.Extract.Egnyte;

public partial record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    /// <summary>
    /// These are the authorization inputs for reaching the Egnyte API; which ones a run needs is up
    /// to the engine.
    /// </summary>
    public Authorization_Shard<Shard>? Authorization_Shard { get; init; }
    public Authorization_AccessTokens<ApiClientToken>? Authorization_AccessTokens { get; init; }
    public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }
    public Authorization_BotClicker? Authorization_BotClicker { get; init; }
    public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath { get; init; }
    public Authorization_Users? Authorization_Users { get; init; }

    /// <summary>
    /// The include settings follow, one per extracted entity kind.
    /// </summary>
    public Include_UserCategory? Include_UserCategory { get; init; }
    public Include_UserCategoryParticipatingUser? Include_UserCategoryParticipatingUser { get; init; }
    public Include_User? Include_User { get; init; }

    public Include_Contact? Include_Contact { get; init; }
    public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }

    public Include_Matter? Include_Matter { get; init; }
    public Include_MatterStage? Include_MatterStage { get; init; }

    public Include_DocumentFolder? Include_DocumentFolder { get; init; }
    public Include_DocumentFile? Include_DocumentFile { get; init; }
    public Include_DocumentFileNote? Include_DocumentFileNote { get; init; }
    public Include_DocumentFolderNote? Include_DocumentFolderNote { get; init; }
    public Include_DocumentFileVersion? Include_DocumentFileVersion {get; init; }
    public Include_DocumentFileCustomFieldCategory? Include_DocumentFileCustomFieldCategory { get; init; }
    public Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition? Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { get; init; }
    public Include_DocumentFileCustomFieldDefinition? Include_DocumentFileCustomFieldDefinition { get; init; }
    public Include_DocumentFileCustomFieldPreset? Include_DocumentFileCustomFieldPreset { get; init; }
    public Include_DocumentFileCustomFieldValue? Include_DocumentFileCustomFieldValue { get; init; }
    /// <summary>
    /// This path is kept with the include settings and is copied, compared and printed like them.
    /// </summary>
    public Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// Declaring the copy constructor removes the implicit parameterless one, so this constructor
    /// is what allows `new MigrationEngineOptions { ... }`.
    /// </summary>
    public MigrationEngineOptions() { }

    /// <summary>
    /// Each call creates its own engine and passes this options instance to it, along with the
    /// logger and token unchanged.
    /// </summary>
    public override IAsyncEnumerable<object?> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) =>
        new MigrationEngine().InvokeAsync(this, Logger, Token);
}
