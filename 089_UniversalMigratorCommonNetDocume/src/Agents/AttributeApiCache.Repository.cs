/*
 * Streams the attribute definitions of a cabinet's repository to the base cache: the whole list is
 * fetched in one API call, then each definition is yielded in turn.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AttributeApiCache : CabinetApiDictionaryCache<long, AttributeDefinitionJson> {

	protected override async IAsyncEnumerable<AttributeDefinitionJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet) {

		// A cabinet with no repository id yields nothing, so no API call is made for it.
		if(Cabinet.RepositoryId is not null) {
            var items =
                (await ApiClient
                    .AttributeDefinition
                    .ListAsync(Cabinet.RepositoryId)
                );

            foreach (AttributeDefinitionJson item in items) {
                yield return item;
            }
		}

	}

}
