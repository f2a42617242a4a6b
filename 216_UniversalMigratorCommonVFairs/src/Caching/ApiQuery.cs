/*
 * Lets subclasses stream values from the default API client and user, which the parameterless
 * override reads from ApiClients before calling the subclass overload.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.VFairs.Agents;
using UniversalMigrator.Connectivity.VFairs;
namespace UniversalMigrator.Common.VFairs.Caching;
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients
	{
		protected get;
		init;
	}
	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(
		ApiClient ApiClient,
		GetCurrentUserJson User,
		CancellationToken Token);
	protected override async IAsyncEnumerable<TJson> GetValuesAsync(
		[System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		// If either default is null, nothing is yielded and the sequence ends empty.
		if (ApiClients.DefaultClient is ApiClient ApiClient
			&& ApiClients.DefaultUser is GetCurrentUserJson User)
		{
			await foreach (TJson Value in GetValuesAsync(ApiClient, User, Token).DefaultAwait())
			{
				yield return Value;
			}
		}
	}
}
