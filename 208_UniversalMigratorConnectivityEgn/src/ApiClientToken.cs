/*
 * Credential records that a client applies at two points: once to seed a handler's cookie
 * container, and once for each outgoing request. The base hooks do nothing, so a subtype acts only
 * where it overrides one. The username token overrides neither; the login code reads its fields
 * directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.Egnyte;

public abstract record ApiClientToken : DisplayRecord
{

	public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }
	public virtual async Task ApplyToAsync(Shard Shard, CookieContainer Target) { }

}

public record UserApiClientToken : ApiClientToken
{

	public required string UserName
	{
		get => field;
		init => field = value;
	}

	public required string Password
	{
		get => field;
		init => field = value;
	}

	/// <summary>
	/// The debugger display lists UserName but never Password.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base
					.GetDebuggerDisplayBuilder(Builder)
					.Data
					.AddNameValue(nameof(UserName), UserName);
}

public record PartialSessionApiClientToken : ApiClientToken
{

	public required string JSessionId
	{
		get => field;
		init => field = value;
	}

	public override async Task ApplyToAsync(Shard Shard, CookieContainer Target)
	{
		await base.ApplyToAsync(Shard, Target).DefaultAwait();

		// The cookie is scoped to the shard host and marked Secure, so it is sent only over HTTPS
		// to that host.
		Target.Add(new Cookie
		{
			Domain = Shard.HostName,
			Secure = true,
			Name = ApiClientTokenNames.Cookie_JSessionId,
			Value = JSessionId,
		});
	}
}
