/*
 * Holds the settings of one LinkedIn extraction run and starts it. InvokeAsync passes this record
 * with the logger and the token to a new MigrationEngine, whose phases sign in, read the API
 * client info and then extract the contacts.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.LinkedIn;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_).
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    /// <summary>
    /// Unlike the Aderant Expert options, these properties have no initializer, so any section left
    /// out of the object initializer stays null.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Authorization_BotClicker Authorization_BotClicker { get; init; }
    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Include_Contact Include_Contact { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }

    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
