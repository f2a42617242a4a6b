/*
 * Wraps invoice API calls: one request returns a project's invoices, while an organization's
 * invoices are streamed by walking pages until a page brings nothing new. PageAsync flattens each
 * page's invoice groups into one array.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Tallerel;

public class InvoiceEndpoint : Endpoint
{
	public async Task<ImmutableArray<InvoiceJson>?> ListByProjectAsync(
		long ProjectId,
		CancellationToken Token)
	{
		return await GetDataListAsync<InvoiceJson>(
			$"invoices/api/accountinginvoice/{ProjectId}/GetInvoicesByProjectId", Token).DefaultAwait();
	}

	public IAsyncEnumerable<InvoiceJson> ListAsync(
		long OrgId,
		CancellationToken Token = default)
	{
		return ListCore();

		async IAsyncEnumerable<InvoiceJson> ListCore()
		{
			HashSet<long> SeenIds = [];
			bool Fetch = true;

			for (int i = 0; Fetch; i++)
			{
				// Fetch is reset on each pass and set again only when this page yields an unseen
				// Id, so an empty page, or one that only repeats earlier invoices, ends the walk.
				Fetch = false;

				foreach (var x in await PageAsync(OrgId, i, Token).DefaultAwait() ?? [])
				{
					if (!SeenIds.Add(x.Id))
						continue;

					Fetch = true;

					yield return x;
				}
			}
		}
	}

	public async Task<ImmutableArray<InvoiceJson>?> PageAsync(
		long OrgId,
		long ZeroBasedIndex,
		CancellationToken Token = default)
	{
		// The API's activePage is one-based, so index 0 requests page 1.
		var PageIndex = ZeroBasedIndex + 1;

		return ((await GetDataItemAsync<InvoiceGroupResponseJson>(
			$"invoices/api/AccountingInvoice/loadInvoices?orgId={OrgId}&activePage={PageIndex}&invoiceType=0", Token).DefaultAwait())?.
			GroupedInvoices).EmptyIfNull().SelectMany(x => x.Invoices.EmptyIfNull(), (x, y) => y).ToImmutableArray();
	}
}
