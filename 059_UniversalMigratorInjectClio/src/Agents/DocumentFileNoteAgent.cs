/*
 * Sends migrated notes that belong to document files to the API as document comments. The filter
 * narrows the note frames to those whose parent is a document file packet. For each remaining
 * frame, the agent looks up the parent document's injected id in the Documents map, builds the
 * comment text, then creates or updates the comment depending on the frame's existing result id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using CsvHelper;
using CsvHelper.Configuration;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.CacheObjectExtensions;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Data;

using Framework;
using Framework.Storage;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Inject.Clio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using C = UniversalMigrator.Agents.Include_DocumentFileNote;
using D = CYNOVIA.Clio.Entities.Json.DocumentCommentJson;
using S = UniversalMigrator.Storage.NotePacket;
using T = UniversalMigrator.Storage.DocumentFilePacket;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class DocumentFileNoteAgent : Agent<S, D, C>
{
	protected override System.Linq.IQueryable<UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.NotePacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.NotePacket>> DbSet)
	{
		var Result = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// This runs after the base filter, so the base rules still apply; only notes whose final
		// parent is a document file packet pass.
		return Result.Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket);
	}

	protected override async Task<D?> InjectItemAsync(Frame<S> Input, ConcurrentInjectorAgent9Context Context)
	{
		var Result = (D?)null;

		if (ApiClients.BestOrAny([Input]) is { } ApiClient)
		{
			// The comment is attached to the id that the parent document received on injection,
			// found through the note's parent id.
			var DataParentId = StorageAccess.GetOrThrow(Input, Documents, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

			// The date is added to the message only when the note has one.
			var Data = new DocumentCommentRequest
			{
				Item_Id = DataParentId,
				Message = Input.Final.Date is { } ? Input.Final.DateSubjectAndDescription_Computed() : Input.Final.SubjectAndDescription_Computed(),
			};

			// A blank result id means the note has no comment yet, so one is added. A numeric id
			// such as "123" updates comment 123. Any other id throws.
			switch (true)
			{
				case true when Input.Result.Id.IsBlank():
					Result ??= await ApiClient.WithoutCaching.DocumentComments.AddItem.ByData(Data).AsDataOrExceptionAsync();
					break;

				case true when Input.Result.Id.Parse().AsLong().TryGetValue() is { } Parsed:
					Result ??= await ApiClient.WithoutCaching.DocumentComments.UpdateItem.WithId(Parsed).ByData(Data).AsDataOrExceptionAsync();
					break;

				default:
					throw new UnparsableResultIdException();
			};
		}
		else
		{
			throw new NoValidApiClientException();
		}

		return Result;
	}

	/// <summary>
	/// This map goes from a document packet to its long result id, and it must be set at
	/// construction.
	/// </summary>
	public required Map_Id_To_Result<T, long> Documents { protected get; init; }
}
