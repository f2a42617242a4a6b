/*
 * Deletes custom field categories through the definition-sets delete endpoint, using each frame's
 * stored long id, bypassing the cache and throwing when the response is an error.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;
internal class CustomFieldGroupAgent : Agent<CustomFieldCategoryPacket, long, Include_CustomFieldCategory>
{
	protected override async Task DeleteItemAsync(Frame<CustomFieldCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
	{
		(await ApiClient.CustomFieldDefinitionSets.WithoutCaching.DeleteItem
			.WithId(Id)
			.InvokeAsync()
			.AsJsonOrExceptionAsync(ThrowOnException: true)
			.DefaultAwait()).Ignore();
	}
}
