/*
 * Deletes each document category by its long Id through the uncached DeleteItem endpoint, awaiting
 * the response and discarding its value. The action-plan filter is not overridden here.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Migrate.Clio;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents
{
	internal class DocumentCategoryAgent : Agent<
		DocumentCategoryPacket,
		long,
		Include_DocumentCategory>
	{
		protected override async Task DeleteItemAsync
			( Frame<DocumentCategoryPacket> Input
			, ConcurrentInjectorAgent9Context Context
			, CachedApiClient ApiClient
			, long Id)
			=> (await ApiClient
				.DocumentCategories.WithoutCaching.DeleteItem
				.WithId(Id)
				.InvokeAsync()
				.AsJsonOrExceptionAsync()
				.DefaultAwait()).Ignore();
	}
}
