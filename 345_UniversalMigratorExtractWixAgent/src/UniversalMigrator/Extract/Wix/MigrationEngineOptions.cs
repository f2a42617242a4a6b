using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Wix;

/// <summary>
/// Options of the extraction: how to sign in, and which records the agents of the module make.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
    public Authorization_Browser Authorization_Browser { get; init; }
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Include_Contact Include_Contact { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
    public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; }
    public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
    public Include_Communication Include_Communication { get; init; }
    public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }

    /// <summary>
    /// Each call starts a fresh engine over these options; its results stream as they are
    /// enumerated.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
