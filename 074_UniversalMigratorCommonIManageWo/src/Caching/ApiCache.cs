/*
 * Lets subclasses load cache entries from one API call that needs a client, a user and a library.
 * The three-parameter form takes the default client and user from ApiClients and the library from
 * Scope, then streams the subclass query into the underlying AsyncDictionary. The two-parameter
 * form is for caches whose input and stored value share one JSON type.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Connectivity.IManageWork;


namespace UniversalMigrator.Common.IManageWork.Caching;


public abstract class ApiCache< TKey, TJson > :
	ApiCache< TKey, TJson, TJson >
{
	protected ApiCache()
	{
	}
}


/// <summary>
/// Retrieves input in the current scope.
/// </summary>
public abstract class ApiCache< TKey, TJson, TInput > :
	AsyncDictionary< TKey, TJson, TInput >
{
	protected abstract IAsyncEnumerable<TInput> GetValuesAsync( ApiClient ApiClient, UserJson User, LibraryJson Library );


	public required ApiClientInfoResults ApiClients
	{
		protected get; init;
	}

	public required ScopeResolverAgentResults Scope
	{
		protected get; init;
	}


	/// <summary>
	/// If there is no default client or default user, or the scope value is not a library, the
	/// sequence ends empty instead of failing.
	/// </summary>
	protected override async IAsyncEnumerable<TInput> GetValuesAsync()
	{
		if( ApiClients.DefaultClient is ApiClient ApiClient &&
			ApiClients.DefaultUser is UserJson User &&
			Scope.Value is LibraryJson Library )
		{
			await foreach( var Value in GetValuesAsync( ApiClient, User, Library ).DefaultAwait() )
			{
				yield return Value;
			}
		}
	}
}
