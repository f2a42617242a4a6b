/*
 * Collects the DocuWare extraction settings: the authorization sources, the drive scope, and one
 * option for each kind of record to extract. A run starts when this record is handed to a new
 * MigrationEngine.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DocuWare.Agents;

namespace UniversalMigrator.Extract.DocuWare;

public record MigrationEngineOptions
    : ExtractorEngineOptionsBase
{
    /// <summary>
    /// The Authorization_ options cover shards, browser sign-in, the URL invoker cache path,
    /// refresh tokens and API clients.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Browser Authorization_Browser { get; init; }

    public Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { get; init; }

    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

    public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Return_Drives Return_Drives { get; init; }

    /// <summary>
    /// Drives are a scope wrapping a nullable list, so a null list and an empty list stay distinct.
    /// </summary>
    public Authorization_Scope<ImmutableArray<Include_Drives>?> Include_Drives { get; init; }

    /// <summary>
    /// Each remaining Include_ option names one kind of record, from users and categories through
    /// matters, document files, versions, notes and custom fields, to the content cache path.
    /// </summary>
    public Include_User Include_User { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

    public Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { get; init; }

    public Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { get; init; }

    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// Each call creates a new MigrationEngine instance and passes the logger and token straight
    /// through.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(
        Framework.ILogger Logger,
        CancellationToken Token)
    {
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
