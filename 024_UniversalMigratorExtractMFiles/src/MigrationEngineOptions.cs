/*
 * Holds the settings for one extract run as an immutable record and starts that run. Every setting
 * is an init-only property, so a configured instance cannot be changed after construction. The
 * authorization settings come first, followed by one include setting per kind of record.
 * InvokeAsync passes the whole record, with the logger and token, to a MigrationEngine and returns
 * that engine's stream of results.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// Derives from ExtractorEngineOptionsBase and overrides its InvokeAsync, which is how a run is
/// started from these options.
/// </summary>
public record MigrationEngineOptions : Engine.ExtractorEngineOptionsBase
{
    public Authorization_BotClicker Authorization_BotClicker { get; init; }

    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

    public Authorization_Users Authorization_Users { get; init; }

    /// <summary>
    /// Shards are typed as Shard, the scope as string and the API clients as ApiClient; these type
    /// arguments fix what each authorization setting carries.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Scope<string> Authorization_Scope { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    /// <summary>
    /// Each Include_ property is set independently, and nothing in this record relates one to
    /// another.
    /// </summary>
    public Include_User Include_User { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }

    public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }

    public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }

    public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }

    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }

    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }

    public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }

    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

    public Include_PracticeArea Include_PracticeArea { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }

    public Include_DocumentCategory Include_DocumentCategory { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { get; init; }

    public Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { get; init; }

    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// Each call builds its own MigrationEngine, and the engine's stream is returned directly
    /// without being enumerated here.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, System.Threading.CancellationToken Token)
    {
        MigrationEngine Engine = new MigrationEngine();

        return (Engine.InvokeAsync(this, Logger, Token));
    }
}
