using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Yapp;

/// <summary>
/// Options of the extraction: the signed-in clients, and which records the agent of the module
/// makes.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
    public Include_Contact Include_Contact { get; init; }
    public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
    public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
    public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
    public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
    public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
    public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
    public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
    public Include_CalendarEntry Include_CalendarEntry { get; init; }

    /// <summary>
    /// Each call starts a fresh engine over these options; its results stream as they are
    /// enumerated.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
