/*
 * Holds the options for a Valravik migration run as an immutable record, with one init-only
 * property per migration agent setting. Calling InvokeAsync starts the run by handing this record,
 * along with the logger and cancellation token, to a new MigrationEngine and returning that
 * engine's asynchronous stream of output objects.
 */
using Framework;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.Valravik;

/// <summary>
/// These are the options that are accepted by the migration engine.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	// Below are migration agents' individual options objects.

	public Authorization_Shard<Shard> Authorization_Shard {get;init;}
	public Authorization_BotClicker Authorization_BotClicker {get;init;}
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath {get;init;}
	public Authorization_AccessTokens Authorization_AccessTokens {get;init;}
	public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens {get;init;}
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients {get;init;}
	public Include_PracticeArea Include_PracticeArea {get;init;}
	public Include_DocumentCategory Include_DocumentCategory {get;init;}
	public Include_User Include_User {get;init;}
	public Include_Contact Include_Contact {get;init;}
	public Include_ContactNote Include_ContactNote {get;init;}
	/// <summary>
	/// These three definition switches are plain booleans, unlike the neighbouring Include_
	/// properties, which each carry their own options type.
	/// </summary>
	public bool Include_Contact_Prefixes_Definitions {get;init;}
	public bool Include_Contact_Suffixes_Definitions {get;init;}
	public bool Include_Contact_Roles_Definitions {get;init;}
	public Include_Matter Include_Matter {get;init;}
	public Include_MatterNote Include_MatterNote {get;init;}
	public Include_TaskEntry Include_TaskEntry {get;init;}
	public Include_CalendarEntry Include_CalendarEntry {get;init;}
	public Include_MatterParticipatingContact Include_MatterParticipatingContact {get;init;}
	public bool DeleteEverything {get;init;}

	// Implementation of migration process.
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		// A new engine is built on every call, so separate invocations share no engine instance.
		var Engine = new MigrationEngine();
		// The record passes itself as the engine's options, so the engine sees the values fixed at
		// initialization.
		return Engine.InvokeAsync(this, Logger, Token);
	}
}
