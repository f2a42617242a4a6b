/*
 * Indexes the custom field definitions in Cache by a key built from each definition's parent type,
 * parent category and field. Cache itself is returned as the async source of values.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class CustomFieldDefinitionCache_ByLookup: AsyncLookup<CustomFieldDefinitionCacheKey, CustomFieldDefinition>
{
	public required CustomFieldDefinitionCache Cache { protected get; init; }

	protected override CustomFieldDefinitionCacheKey GetId(CustomFieldDefinition Input)
	{
		return new CustomFieldDefinitionCacheKey
		       {
			       ParentType = Input.ParentType,
			       ParentCategory = Input.ParentCategory,
			       Field = Input.Field
		       };
	}
	protected override IAsyncEnumerable<CustomFieldDefinition> GetValuesAsync() => Cache;
}
