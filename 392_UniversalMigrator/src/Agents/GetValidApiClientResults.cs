/*
 * Gathers API clients with their users and scopes in immutable arrays, dictionaries and lookups,
 * and Convert narrows them to an ApiClientInfoResults. Every collection property starts empty, so
 * one left unset in an initializer reads as empty rather than null, while the three defaults stay
 * null until set.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Agents
{
	public record GetValidApiClientResults<TUser, TApiClient, TApiClientScope>
		where TUser : class
		where TApiClient : class
		where TApiClientScope : class
	{
		public ImmutableArray<TApiClient> All { get; init; } = ImmutableArray<TApiClient>.Empty;
		public ImmutableArray<TApiClient> Valid { get; init; } = ImmutableArray<TApiClient>.Empty;
		public ImmutableDictionary<TUser, TApiClient> UserToClient { get; init; } = ImmutableDictionary<TUser, TApiClient>.Empty;
		public ImmutableDictionary<TApiClient, TUser> ClientToUser { get; init; } = ImmutableDictionary<TApiClient, TUser>.Empty;
		public ImmutableDictionary<TApiClient, TApiClientScope> ClientToScope { get; init; } = ImmutableDictionary<TApiClient, TApiClientScope>.Empty;
		/// <summary>
		/// Unlike the dictionaries above, which hold one value per key, these lookups can return
		/// several values for a key.
		/// </summary>
		public ILookup<TUser, TApiClient> UserToClients { get; init; } = ILookups<TUser, TApiClient>.Empty;
		public ILookup<TApiClient, TUser> ClientToUsers { get; init; } = ILookups<TApiClient, TUser>.Empty;
		public ILookup<TApiClientScope, TApiClient> ScopeToClients { get; init; } = ILookups<TApiClientScope, TApiClient>.Empty;
		public TApiClient? DefaultClient { get; init; }
		public TUser? DefaultUser { get; init; }
		public TApiClientScope? DefaultScope { get; init; }

		/// <summary>
		/// Only Valid is passed on, not All, and ClientToScope, ScopeToClients and DefaultScope are
		/// left out of the result.
		/// </summary>
		public ApiClientInfoResults<TUser, TApiClient> Convert()
		{
			return new() {
				ApiClients = Valid,
				ByClient = ClientToUser,
				ByClients = ClientToUsers,
				ByUser = UserToClient,
				ByUsers = UserToClients,
				DefaultClient = DefaultClient,
				DefaultUser = DefaultUser,
			};
		}
	}
}
