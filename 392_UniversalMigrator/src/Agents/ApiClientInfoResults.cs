/*
 * Holds the outcome of matching API clients to users. It offers one-to-one dictionaries and
 * one-to-many lookups in both directions, plus an optional default client and user.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Agents;

/// <summary>
/// Results containing API client ↔ user mappings.
/// </summary>
public record ApiClientInfoResults<TUser, TApiClient> : DisplayRecord
	where TUser : class
	where TApiClient : class
{
	public ImmutableArray<TApiClient> ApiClients { get; init; } = ImmutableArray<TApiClient>.Empty;
	public ImmutableDictionary<TApiClient, TUser> ByClient { get; init; } = ImmutableDictionary<TApiClient, TUser>.Empty;
	public ImmutableDictionary<TUser, TApiClient> ByUser { get; init; } = ImmutableDictionary<TUser, TApiClient>.Empty;
	/// <summary>
	/// These lookups allow several users per client or several clients per user. Every collection
	/// starts empty rather than null.
	/// </summary>
	public ILookup<TApiClient, TUser> ByClients { get; init; } = ILookups<TApiClient, TUser>.Empty;
	public ILookup<TUser, TApiClient> ByUsers { get; init; } = ILookups<TUser, TApiClient>.Empty;
	public TApiClient? DefaultClient { get; init; }
	public TUser? DefaultUser { get; init; }

	/// <summary>
	/// The debugger display adds only the count of ApiClients to the base description.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(ApiClients, nameof(ApiClients));
}
