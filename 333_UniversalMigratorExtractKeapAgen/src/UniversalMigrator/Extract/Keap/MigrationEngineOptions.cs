/*
 * Options record for the Keap extraction engine. It holds the optional API client, browser and
 * shard authorization settings, plus one nullable Include setting for each Keap entity type or
 * relation. Every property is init-only, so a built record is fixed and changed copies come from
 * with-expressions. Running it passes the whole record to a new MigrationEngine.
 */
using Framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Keap;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    /// <summary>Credentials for authenticating via client applications</summary>
    public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

    /// <summary>Optional credentials for authenticating via a browser</summary>
    public Authorization_Browser? Authorization_Browser { get; init; }

    /// <summary>Credentials for authenticating to the correct shard</summary>
    /// <remarks>
    /// NOTE:
    /// 1. This is optional, but almost always required by Keap
    /// </remarks>
    public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

    /// <summary>
    /// Each Include property is nullable, and leaving it null leaves that setting unset in the
    /// record.
    /// </summary>
    public Include_User? Include_User { get; init; }
    public Include_Contact? Include_Contact { get; init; }
    /// <summary>
    /// The Contact-prefixed settings that follow belong with Include_Contact and cover its phone,
    /// email, postal and web data, related contacts and notes.
    /// </summary>
    public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
    public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
    public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
    public Include_ContactWebAddress? Include_ContactWebAddress { get; init; }
    public Include_ContactRelatedContact? Include_ContactRelatedContact { get; init; }
    public Include_ContactNote? Include_ContactNote { get; init; }
    /// <summary>
    /// The matter, calendar entry and task entry groups follow the same pattern: the base type
    /// first, then its relation settings.
    /// </summary>
    public Include_Matter? Include_Matter { get; init; }
    public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
    public Include_MatterStage? Include_MatterStage { get; init; }
    public Include_CalendarEntry? Include_CalendarEntry { get; init; }
    public Include_CalendarEntryRelatedContact? Include_CalendarEntryRelatedContact { get; init; }
    public Include_CalendarEntryParticipatingContact? Include_CalendarEntryParticipatingContact { get; init; }
    public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
    public Include_TaskEntry? Include_TaskEntry { get; init; }
    public Include_TaskEntryRelatedContact? Include_TaskEntryRelatedContact { get; init; }
    public Include_TaskEntryRelatedMatter? Include_TaskEntryRelatedMatter { get; init; }
    public Include_TaskEntryAssignedToUser? Include_TaskEntryAssignedToUser { get; init; }
    /// <summary>
    /// A new engine is built on every call, so no engine state carries over between runs. The
    /// logger and token pass straight through, and results stream back as objects.
    /// </summary>
    public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
