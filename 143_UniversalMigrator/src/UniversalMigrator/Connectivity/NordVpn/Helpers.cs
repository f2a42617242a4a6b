/*
 * Filters an async stream of proxy candidates, keeping those that pass every supplied check or
 * that answer a public-IP lookup made through the proxy. WhereIsValidAsync runs its checks in
 * order. WhereProxyIsOnlineAsync applies IsProxyOnlineAsync to each item, one at a time, in stream
 * order.
 */
using UniversalMigrator.Connectivity.NordVpn.Authorizations;

namespace UniversalMigrator.Connectivity.NordVpn;

internal static class Helpers
{
	public static async IAsyncEnumerable<ValidateProxyAsyncArgs> WhereIsValidAsync(this IAsyncEnumerable<ValidateProxyAsyncArgs> This, params IEnumerable<Func<ValidateProxyAsyncArgs, Task<bool>>?> Methods)
	{
		await foreach (var proxy in This.DefaultAwait())
		{
			bool ok = true;
			// Null checks are skipped; a null or empty list leaves ok true, so the proxy is
			// yielded.
			foreach (var method in Methods.EmptyIfNull().WhereIsNotNull())
			{
				try
				{
					ok = await method(proxy).DefaultAwait();
				}
				catch (Exception ignore)
				{
					ignore.Ignore();
					// A check that throws counts as a failure and stops the remaining checks for
					// this proxy.
					ok = false;
				}

				if (!ok)
				{
					break;
				}
			}

			if (ok)
			{
				yield return proxy;
			}
		}
	}

	public static async IAsyncEnumerable<ValidateProxyAsyncArgs> WhereProxyIsOnlineAsync(this IAsyncEnumerable<ValidateProxyAsyncArgs> This, CancellationToken Token = default)
	{
		await foreach (var proxy in This.DefaultAwait())
		{
			if (await IsProxyOnlineAsync(proxy).DefaultAwait())
			{
				yield return proxy;
			}
		}
	}

	public static async Task<bool> IsProxyOnlineAsync(ValidateProxyAsyncArgs Input)
	{
		bool ret = false;
		var apiClient = await ApiClient.FromProxyAsync(Input.Shard, Input.Proxy).DefaultAwait();
		// If no client is built, the proxy counts as offline.
		if (apiClient != null)
		{
			try
			{
				var entity = await apiClient.PublicIpAddress.GetAsync(Input.Token).DefaultAwait();

				if (entity is not null)
				{
					string? publicIp = entity.Ip;
					// Only a non-blank reported IP marks the proxy as online.
					if (publicIp is not null && publicIp.IsNotBlank())
					{
						ret = true;
					}
				}
			}
			catch (Exception iignore)
			{
				iignore.Ignore();
			}
		}
		return ret;
	}
}
