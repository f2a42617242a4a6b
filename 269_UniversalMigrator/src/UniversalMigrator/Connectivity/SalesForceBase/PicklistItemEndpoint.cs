/*
 * Lists the picklist items of one field of a named entity by fetching the entity's schema through
 * the API client and yielding that field's picklist values one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using System.Threading;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class PicklistItemEndpoint(ApiClientBase ApiClient, String EntityName, String EntityField) : InfrastructureEndpoint(ApiClient: ApiClient)
{
	public String EntityName { get; } = EntityName;

	public String EntityField { get; } = EntityField;

	public async IAsyncEnumerable<PicklistItemJson> ListAsync(CancellationToken Token = default)
	{
		// A null from any step in the chain ends in an empty list, so nothing is yielded; ToList
		// copies the values before the first yield.
		foreach(PicklistItemJson Item in (await ApiClient.Schemas.GetAsync(TableName: EntityName, Token: Token)
			.DefaultAwait())?.Fields?.TryGetValue(Key: EntityField)?.PicklistValues?
			.EmptyIfNull().ToList() ?? [])
		{
			yield return Item;
		}
	}
}
