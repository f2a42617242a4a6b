using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using UniversalMigrator;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Caching;

/// <summary>
/// A data structure containing all of the <see cref="ProjectJson"/> loaded through the API. For efficient storage, this
/// loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through the API when
/// needed).
/// </summary>
public class ProjectApiCache : AsyncDictionary<string, ProjectJson, ProjectJson>.FromQuery<ProjectApiQuery>
{
}
/// <summary>
/// A data structure containing all of the <see cref="ProjectJson"/> loaded through the API. For efficient storage, this
/// loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through the API when
/// needed).
/// </summary>
public class ProjectApiCache_ByRootFolderId : AsyncLookup<string, ProjectJson, ProjectJson>.FromQuery<ProjectApiCache>
{
	/// <inheritdoc/>
	protected override string GetId(ProjectJson Input)
		=> Input.RootFolderId;
}
/// <summary>
/// A data structure containing all of the <see cref="ProjectJson"/> loaded through the API. For efficient storage, this
/// loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through the API when
/// needed).
/// </summary>
public class ProjectApiCache_ByCustomerName : AsyncLookup<string, ProjectJson, ProjectJson>.FromQuery<ProjectApiCache>
{
	/// <inheritdoc/>
	protected override IEqualityComparer<string> GetIdsComparer()
		=> StringComparer.InvariantCultureIgnoreCase;
	/// <inheritdoc/>
	protected override string GetId(ProjectJson Input)
		=> Input.CustomerName.Coalesce().ToUpperInvariant();
}
/// <summary>
/// A data structure containing the <see cref="CustomFieldGroupJson"/> loaded through the API. For efficient storage,
/// loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through the API
/// when needed).
/// </summary>
public class CustomFieldGroupApiCache : AsyncDictionary<string, CustomFieldGroupJson, CustomFieldGroupJson>.FromQuery<CustomFieldGroupApiQuery>
{
}
/// <summary>
/// A data structure containing the <see cref="CustomFieldDefinitionJson"/> loaded through the API. For efficient
/// storage, loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through
/// the API when needed).
/// </summary>
public class CustomFieldDefinitionApiCache : AsyncDictionary<(string GroupId, string Id), CustomFieldDefinitionJson, (CustomFieldGroupJson Group, CustomFieldDefinitionJson Definition)>
{
	/// <summary>
	/// The group cache.
	/// </summary>
	public required CustomFieldGroupApiCache Cache { protected get; init; }
	/// <inheritdoc/>
	protected override async IAsyncEnumerable<(CustomFieldGroupJson Group, CustomFieldDefinitionJson Definition)> GetValuesAsync()
	{
		// Each group's definitions are yielded with their group, so the key becomes (group id,
		// definition id); a definition id repeated across groups stays distinct.
		foreach (var Governance in Cache.Values)
		{
			// A group with no keys contributes no definitions instead of failing; the key part of
			// each pair is ignored because the definition carries its own id.
			foreach (var (_, Definition) in Governance.Keys.EmptyIfNull())
			{
				// Enumeration is lazy: the group cache loads through the API only as far as this
				// sequence is consumed.
				yield return (Governance, Definition);
			}
		}
	}
	/// <inheritdoc/>
	protected override (string GroupId, string Id) GetId((CustomFieldGroupJson Group, CustomFieldDefinitionJson Definition) Input)
		=> (Input.Group.Id, Input.Definition.Id);
	/// <inheritdoc/>
	protected override CustomFieldDefinitionJson GetValue((CustomFieldGroupJson Group, CustomFieldDefinitionJson Definition) Input)
		=> Input.Definition;
}
