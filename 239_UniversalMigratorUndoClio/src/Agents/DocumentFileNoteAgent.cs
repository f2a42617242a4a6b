/*
 * Deletes notes attached to document files by calling the uncached DocumentComments DeleteItem
 * endpoint with the note's long Id and discarding the awaited response.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Migrate.Clio;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents
{
	internal class DocumentFileNoteAgent : Agent<
		NotePacket,
		long,
		Include_DocumentFileNote>
	{
		/// <summary>
		/// Note packets can have other parent types, so only notes whose Final.Parent type is
		/// DocumentFilePacket enter this plan, matching the document comment endpoint used for
		/// deletion.
		/// </summary>
		protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter
			(IQueryable<Frame<NotePacket>> DbSet)
			=> base.ActionPlanBuilder_ApplyFilter(DbSet)
				.Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket);

		protected override async Task DeleteItemAsync
			( Frame<NotePacket> Input
			, ConcurrentInjectorAgent9Context Context
			, CachedApiClient ApiClient
			, long Id)
			=> (await ApiClient.DocumentComments.WithoutCaching.DeleteItem
				.WithId(Id)
				.InvokeAsync()
				.AsJsonOrExceptionAsync()
				.DefaultAwait()).Ignore();
	}
}
