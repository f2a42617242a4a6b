namespace UniversalMigrator.Connectivity.CloudLex;

public partial class ContactEndpoint : Endpoint<ContactSummaryJson>
{
	/// <summary>
	/// Perform a query that retrieves all Contact Summaries, paginated.
	/// </summary>
	public ConcurrentPageWalker<ContactSummaryJson> GetQueryAsync()
		=> new()
		{
			GetPageAsync = async (x) => new()
			{
				Values = await GetPageAsync(x.Page, x.PageSize, x.Token)
			},

			PageSize = 250,
		};

	/// <summary>
	/// Retrieves the Contact at the given ID.
	/// </summary>
	/// <param name="ContactId">If <see langword="null" />, return <see langword="null" />.</param>
	/// <param name="Type">If <see langword="null" />, return <see langword="null" />.</param>
	/// <returns>If an HTTP 404 response is returned, <see langword="null" />.</returns>
	public async Task<ContactDetailJson?> GetAsync(long? ContactId, string Type, CancellationToken Token = default)
	{
		// Stays null, which is the value returned, when the ID is null or the type is blank; no
		// request is sent in that case.
		ContactDetailJson? ValueResult = null;

		if (ContactId != null && Type.IsNotBlank())
		{
			// The contact type goes to the service as a query filter, so a contact is looked up by
			// ID and type together.
			var values = new[]
			{
				(SearchFilterTypeTag, Type),
			};

			var uri = ApiClient.Shard.ApiHost2.AbsoluteUri($"/v1/contact/{ContactId}", values);
			ValueResult = await GetJsonAsync<ContactDetailJson>(ApiClient.DefaultSender, uri, Token);
		}

		return ValueResult;
	}

	/// <summary>
	/// Retrieves up to the given number of Contacts. If there are fewer total, return them all.
	/// </summary>
	/// <returns><see cref="ImmutableArray.IsDefaultOrEmpty" /> if no contacts were found.</returns>
	public async Task<ImmutableArray<ContactSummaryJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
	{
		// Callers count pages from zero, while the service counts from one: page 0 here requests
		// page 1.
		var pageParam = Page + 1;
		// The search body asks for the given page and size, ordered by name, and filters on the
		// name field.
		Dictionary<string, object> body = new()
		{
			{ PagingPageTag, pageParam },
			{ PagingSizeTag, PageSize },
			{ PagingOrderTag, NameAseTag },
			{ SearchFilterTypeTag, new [] { NameTag } }
		};

		var uri = ApiClient.Shard.ApiHost2.AbsoluteUri($"{PostSearchPath}");

		var request = ApiClient.AuthenticatedBuilder
			.HttpPost()
			.Uri(uri)
			.JsonContent(body);

		var result = await AcceptJsonAsync<ListResponseJson<ContactSummaryJson>>(ApiClient.DefaultSender, request, Token);

		// Null when the response itself came back null; otherwise the page's data, which may be
		// empty.
		return result?.Data;
	}
}
