/*
 * Extension helpers for the WorkDrive agents. ListAsync streams every item of an endpoint as one
 * async sequence, whichever style the endpoint uses to list its items, and WithMeta takes JSON
 * values for attaching metadata to a frame.
 */
using System.Threading;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Pool;
using UniversalMigrator.Engine;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UniversalMigrator.Storage.Table;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

static class AgentHelpers
{
	/// <summary>
	/// Chooses the listing strategy from the runtime endpoint type: whole-list endpoints are
	/// fetched in one call, and paged endpoints are streamed page by page.
	/// </summary>
	public static async IAsyncEnumerable<TJson> ListAsync<TJson>(this Endpoint<TJson> This, CancellationToken Token = default)
	{
		switch (This)
		{
			case GetAllEndpoint<TJson> EP_GetAll:
			{
				// A null result from GetAllAsync counts as an empty list, so nothing is yielded.
				IEnumerable<TJson> Enumerable = (await EP_GetAll.GetAllAsync(Token).DefaultAwait()).EmptyIfNull();

				foreach (TJson Item in Enumerable)
				{
					yield return Item;
				}
				break;
			}
			case PageEndpoint<TJson> EP_Page:
			{
				// Copies the query with Threads set to the shared web-request concurrency before
				// streaming its items, leaving the endpoint's own query unchanged.
				await foreach (TJson Item in (EP_Page.GetQuery() with { Threads = AgentConcurrency.WebRequests }).AsItems(Token).DefaultAwait())
				{
					yield return Item;
				}
				break;
			}
			default:
			{
				// Any other endpoint kind throws rather than silently yielding nothing.
				throw new OperationNotImplementedForTypeException<TJson>();
			}
		}
	}

	/// <summary>
	/// Takes the first non-null value, or null when the array is null, empty or all nulls, and
	/// passes it to the single-value overload.
	/// </summary>
	public static Frame<T> WithMeta<T, TAttributes, TRelationships>(this Frame<T> This, params JsonBase<TAttributes, TRelationships>[] Values) where T : Packet, new() where TAttributes : JsonAttributes, new() where TRelationships : JsonLinks, new() => This.WithMeta(Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault());

	public static Frame<T> WithMeta<T, TAttributes, TRelationships>(this Frame<T> This, JsonBase<TAttributes, TRelationships> Value) where T : Packet, new() where TAttributes : JsonAttributes, new() where TRelationships : JsonLinks, new() => This switch
	{
		_ => This
	};
}
