/*
 * Deletes each document file by its long Id with an uncached DeleteItem call on the Documents
 * endpoint; the awaited response is dropped, and neither the Input frame nor Context is read.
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
	internal class DocumentFileAgent : Agent<
		DocumentFilePacket,
		long,
		Include_DocumentFile>
	{
		protected override async Task DeleteItemAsync
			( Frame<DocumentFilePacket> Input
			, ConcurrentInjectorAgent9Context Context
			, CachedApiClient ApiClient
			, long Id)
			=> (await ApiClient.Documents.WithoutCaching.DeleteItem
				.WithId(Id)
				.InvokeAsync()
				.AsJsonOrExceptionAsync()
				.DefaultAwait()).Ignore();
	}
}
