/*
 * Reads contacts from the LeadDocket API over HTTP. GetPageAsync builds one authenticated GET for
 * a page of contact summaries, and GetQuery wraps it in a page walker that offsets the requested
 * page. GetAsync fetches a single full contact by id.
 */
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using UniversalMigrator.Content;

namespace UniversalMigrator.Connectivity.LeadDocket;

[PublicAPI]
public class ContactEndpoint : Endpoint<ContactSummaryJson>, IQueryEndpoint<ContactSummaryJson>
{
	public ConcurrentPageWalker<ContactSummaryJson> GetQuery()
		=> GetQuery(new ContactRequestJson());

	public ConcurrentPageWalker<ContactSummaryJson> GetQuery(ContactRequestJson Input)
		=> new ConcurrentPageWalker<long, ContactSummaryJson>
		{
			PageSize = Input.PageSize,
			GetPageAsync = async x =>
			{
				// The walker's page number is added to the starting page, so with Input.Page 1 and
				// walker page 2 the request asks for page 3; the with expression copies the other
				// request settings unchanged.
				ContactRequestJson input = Input with { Page = Input.Page + x.Page };
				RecordResponseJson<ContactSummaryJson>? response = await GetPageAsync(input, x.Token).DefaultAwait();
				// A null response leaves Values null rather than throwing.
				return new GetPageResponse<ContactSummaryJson>
				{
					Values = response?.Records,
				};
			},
		};

	public async Task<ContactJson?> GetAsync(long? Id, CancellationToken Token = default)
	{
		ContactJson? value = null;

		// A null Id returns null without sending any request.
		if (Id.HasValue)
		{
			string uri = ApiClient.Shard.ApiHost.AbsoluteUri($"{LeadDocketClient.Path}contact/{Id}");

			IHttpRequestMessageBuilder builder = ApiClient.AuthenticatedBuilder.HttpGet()
				.Uri(uri);

			value = await AcceptJsonAsync<ContactJson>(ApiClient.DefaultSender, builder, Token).DefaultAwait();
		}

		return value;
	}

	public async Task<RecordResponseJson<ContactSummaryJson>?> GetPageAsync(ContactRequestJson Input, CancellationToken Token = default)
	{
		// Only Descending maps to the Descending name; every other sort value, including the
		// default, sends Ascending.
		string sort = Input.Sort is ContactRequestJsonSort.Descending
			? nameof(JsonSortDirection.Descending)
			: nameof(JsonSortDirection.Ascending);

		string uri = ApiClient.Shard.ApiHost.AbsoluteUri($"{LeadDocketClient.Path}contacts", new[]
		{
			("sortBy", sort),
			("pageSize", $"{Input.PageSize}"),
			("date", Input.Date.Format().AsIso8601()),
			("page", $"{Input.Page}"),
		});

		IHttpRequestMessageBuilder builder = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(uri);

		return await AcceptJsonAsync<RecordResponseJson<ContactSummaryJson>>(ApiClient.DefaultSender, builder, Token).DefaultAwait();
	}
}
