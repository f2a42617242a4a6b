using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Calendly;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Credentials for authenticating via the session cookies of a signed-in browser</summary>
	public Authorization_SessionTokens? Authorization_SessionTokens { get; init; }

	/// <summary>The shard that the session cookies belong to; the service's default one when unset</summary>
	public Authorization_Shard<Shard>? Authorization_Shard { get; init; }

	/// <summary>
	/// Each Include_ switch left null turns that record kind off. Users and their groups are users
	/// and user categories; event types and routing forms are calendar entry categories with their
	/// questions as custom fields; scheduled events and routing form submissions are calendar
	/// entries.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_UserCategory? Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser? Include_UserCategoryParticipatingUser { get; init; }
	public Include_CalendarEntryCategory? Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry? Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_CalendarEntryCustomFieldDefinition? Include_CalendarEntryCustomFieldDefinition { get; init; }
	public Include_CalendarEntryCustomFieldPreset? Include_CalendarEntryCustomFieldPreset { get; init; }
	public Include_CalendarEntryCustomFieldValue? Include_CalendarEntryCustomFieldValue { get; init; }
	public Include_CalendarEntry? Include_CalendarEntry { get; init; }
	public Include_CalendarEntryParticipatingUser? Include_CalendarEntryParticipatingUser { get; init; }
	public Include_CalendarEntryParticipatingEmailAddress? Include_CalendarEntryParticipatingEmailAddress { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
