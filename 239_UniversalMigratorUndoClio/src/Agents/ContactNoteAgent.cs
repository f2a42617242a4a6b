/*
 * Undoes migrated contact notes: the plan query keeps only note frames whose final parent is a
 * contact packet, and each one is deleted in Clio by id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class ContactNoteAgent : Agent<NotePacket, long, Include_ContactNote>
{
	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
	{
		var query = base.ActionPlanBuilder_ApplyFilter(DbSet);

		return query.Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
	}

	/// <summary>
	/// A failed response is turned into an exception by AsJsonOrExceptionAsync, while a successful
	/// response body is discarded.
	/// </summary>
	protected override async Task DeleteItemAsync(Frame<NotePacket> Input,
		                                       ConcurrentInjectorAgent9Context Context,
											   CachedApiClient ApiClient,
											   long Id)
	{
			(await ApiClient.Notes
			.WithoutCaching
			.DeleteItem.WithId(Id)
			.InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
	}
}
