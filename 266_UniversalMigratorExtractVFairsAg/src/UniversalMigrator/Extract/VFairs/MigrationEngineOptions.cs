using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.VFairs;

/// <summary>
/// Options of the extraction: how to sign in, and which records the agents of the module make.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	public Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
	public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }

	/// <summary>
	/// Each call starts a fresh engine over these options; its results stream as they are
	/// enumerated.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
