/*
 * Caches NetDocuments API results: single values (system and repository info) and id-keyed
 * collections such as cabinet attributes. Each cache reads the default API client and gives null
 * or an empty sequence when no client is set. Repository info also needs a resolved cabinet with a
 * repository id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class CabinetAttributesApiCache : CabinetApiDictionaryCache<long, CabinetAttributeDefinitionJson>
{
	protected override async IAsyncEnumerable<CabinetAttributeDefinitionJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson? Cabinet)
	{
		// ListAsync returns a dictionary, and only its values are yielded.
		var NetDocumentsCabinetAttributesById = await ApiClient.CabinetAttribute.ListAsync(CabinetId);

		foreach (var NetDocumentsCabinetAttribute in NetDocumentsCabinetAttributesById.Values)
		{
			yield return NetDocumentsCabinetAttribute;
		}
	}
}

public class SystemInfoApiCache : ApiValueCache<SystemInfoJson>
{
	protected override async Task<SystemInfoJson?> GetValueAsync()
	{
		SystemInfoJson? Result = null;

		var ApiClient = ApiClients.DefaultClient;

		if (ApiClient != null)
		{
			Result = await ApiClient.SystemInfo.GetAsync();
		}

		return Result;
	}
}

public class RepositoryInfoApiCache : ApiValueCache<RepositoryInfoJson>
{
	protected override async Task<RepositoryInfoJson?> GetValueAsync()
	{
		RepositoryInfoJson? Result = null;

		var ApiClient = ApiClients.DefaultClient;

		if (ApiClient != null)
		{
			// If no cabinet has been resolved, the null-conditional gives a null id, so no request
			// is made and the result stays null.
			var RepositoryId = ResolvedCabinet.Value?.RepositoryId;

			if (RepositoryId != null && RepositoryId.IsNotBlank())
			{
				Result = await ApiClient.Repository.GetAsync(RepositoryId);
			}
		}

		return Result;
	}
}

public abstract class ApiDictionaryCache<TKey, TJson> : AsyncDictionary<TKey, TJson> where TJson : IHasId<TKey>
{
	/// <summary>
	/// Required and init-only, so it must be set in the object initializer; subclasses can read it
	/// but not change it.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync()
	{
		var ApiClient = ApiClients.DefaultClient;

		// Without a default client the sequence simply ends empty instead of throwing.
		if (ApiClient != null)
		{
			await foreach (var NetDocumentsItem in GetValuesAsync(ApiClient))
			{
				yield return NetDocumentsItem;
			}
		}
	}

	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient);
}
