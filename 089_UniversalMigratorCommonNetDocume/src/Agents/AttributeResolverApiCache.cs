/*
 * Fills the same kind of cache from an attribute option resolver built for a single cabinet, and
 * keeps that resolver so callers can use it after loading.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AttributeResolverApiCache : CabinetApiDictionaryCache<long, AttributeDefinitionJson> {

	public AttributeOptionResolver Resolver { get; private set; } = AttributeOptionResolvers.Empty;

	protected override async IAsyncEnumerable<AttributeDefinitionJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet) {
		// Each load replaces Resolver, and until the first load it holds the empty resolver.
		Resolver = await AttributeOptionResolver.CreateAsync(ApiClient, Cabinet.RepositoryId, new string[] { Cabinet.Id });

		foreach(AttributeDefinitionJson item in Resolver.Attributes) {
			yield return item;
		}
	}

}
