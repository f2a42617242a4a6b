using Framework;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Leap;

/// <inheritdoc cref="ExtractorEngineOptionsBase"/>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	/// <summary>Credentials for authenticating via client applications</summary>
	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients { get; init; }

	/// <summary>Credentials for authenticating via user accounts</summary>
	public Authorization_Users? Authorization_Users { get; init; }

	/// <summary>
	/// Each Include_ switch left null turns that record kind off. Cards and persons are contacts;
	/// matters carry their responsible, originating and participating people; documents are read
	/// from each matter's folders.
	/// </summary>
	public Include_User? Include_User { get; init; }
	public Include_PracticeArea? Include_PracticeArea { get; init; }
	public Include_Contact? Include_Contact { get; init; }
	public Include_ContactPostalAddress? Include_ContactPostalAddress { get; init; }
	public Include_ContactPhoneNumber? Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress? Include_ContactEmailAddress { get; init; }
	public Include_ContactWebAddress? Include_ContactWebAddress { get; init; }
	public Include_Matter? Include_Matter { get; init; }
	public Include_MatterParticipatingUser? Include_MatterParticipatingUser { get; init; }
	public Include_MatterParticipatingContact? Include_MatterParticipatingContact { get; init; }
	public Include_DocumentFile? Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion_Latest? Include_DocumentFileVersion_Latest { get; init; }
	public Include_DocumentContent_CachePath? Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// A fresh engine is created per call, so no state carries over between invocations; results
	/// stream lazily and stop when the token is cancelled.
	/// </summary>
	public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
