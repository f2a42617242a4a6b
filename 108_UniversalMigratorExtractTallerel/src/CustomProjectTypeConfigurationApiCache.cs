/*
 * Chains caches of custom project type metadata. Configurations are fetched for each custom
 * project type, sections are flattened out of those configurations, and field definitions are
 * flattened out of the sections. Two lookups group sections by project type id and field
 * definitions by section id. Each cache draws its values from the cache it is given, so building
 * one pulls on the layers before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class CustomProjectTypeConfigurationApiCache
	: ApiCache<long, CustomProjectTypeConfigurationJson>
{
	public required CustomProjectTypeApiCache Cache
	{
		protected get; init;
	}

	/// <summary>
	/// Each custom project type becomes its own GetAsync call, run up to the WebRequests
	/// concurrency level. Calls that return null are dropped.
	/// </summary>
	protected override IAsyncEnumerable<CustomProjectTypeConfigurationJson> GetValuesAsync(ApiClient ApiClient)
		=> Cache
			.SafeValues
			.ToAsyncEnumerable()
			.ConvertAsync(
				async x => await ApiClient
					.CustomProjectType.GetAsync(x),
				() => AgentConcurrency.WebRequests)
			.WhereIsNotNull();
}

internal class CustomSectionCache
	: ApiCache<long, CustomSectionJson>
{
	public required CustomProjectTypeConfigurationApiCache Cache
	{
		protected get; init;
	}

	/// <summary>
	/// A null CustomSections list counts as empty, so a configuration with no sections adds
	/// nothing. The flattened list is fully built before it is streamed.
	/// </summary>
	protected override IAsyncEnumerable<CustomSectionJson> GetValuesAsync(ApiClient ApiClient)
		=> Cache
			.SafeValues
			.SelectMany(x => x.CustomSections.EmptyIfNull(), (x, y) => y)
			.ToList()
			.ToAsyncEnumerable();
}

internal class CustomSectionCache_ByProjectType
	: AsyncLookup<long, CustomSectionJson>
{
	protected override long GetId(CustomSectionJson Input)
		=> Input.CustomProjectTypeId;

	public required CustomSectionCache Cache
	{
		protected get; init;
	}

	protected override IAsyncEnumerable<CustomSectionJson> GetValuesAsync()
		=> Cache;
}

internal class CustomFieldDefinitionCache
	: ApiCache<long, CustomFieldDefinitionJson>
{
	public required CustomSectionCache Cache
	{
		protected get; init;
	}

	/// <summary>
	/// Same flattening as the sections, one level down. A section whose CustomFields is null
	/// contributes no definitions.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync(ApiClient ApiClient)
		=> Cache
			.SafeValues
			.SelectMany(x => x.CustomFields.EmptyIfNull(), (x, y) => y)
			.ToList()
			.ToAsyncEnumerable();
}

internal class CustomFieldDefinitionCache_ByCustomSectionId
	: AsyncLookup<long, CustomFieldDefinitionJson>
{
	protected override long GetId(CustomFieldDefinitionJson Input)
		=> Input.CustomSectionId;

	public required CustomFieldDefinitionCache Cache
	{
		protected get; init;
	}

	protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetValuesAsync()
		=> Cache;
}
