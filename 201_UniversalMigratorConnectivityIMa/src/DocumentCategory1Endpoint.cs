/*
 * Reads, adds and pages top-level document categories of a library. Each record returned by get or
 * list passes through Modify, which marks it as category level 1. AddAsync posts the command and
 * then fetches the new category by its id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentCategory1Endpoint : Endpoint
{
	public async Task<DocumentCategoryJson?> GetAsync(long CustomerId, string Library, string Id, CancellationToken Token = default)
	{
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/document_categories/{Id}");

		// A missing response or missing data yields null, which is returned without marking.
		var Output = (await GetResponseItemAsync<DocumentCategoryJson>(ApiClient.DefaultSender, aUrl, Token))?.Data;
		if (Output is not null)
			Output = Modify(Output);
		return Output;
	}

	public async Task<DocumentCategoryJson?> AddAsync(long CustomerId, string Library, AddDocumentCategoryCommand Content, CancellationToken Token = default)
	{
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/document_categories");

		await InsertAsync<ResponseJson>(ApiClient.DefaultSender, aUrl, Content, Token);
		// The insert response is discarded; the returned record comes from a fresh GET, so it
		// carries the level-1 marking.
		return await GetAsync(CustomerId, Library, Content.Id.Value, Token);
	}

	public DocumentCategory1ListQuery GetQuery(long CustomerId, string Library)
	{
		return new DocumentCategory1ListQuery()
		{
			Endpoint = this,
			CustomerId = CustomerId,
			Library = Library,
		};
	}

	internal Task<ImmutableArray<DocumentCategoryJson>> GetPageAsync(long CustomerId, string Library, PageFilter Filter, CancellationToken Token = default)
	{
		var SkipArg = Filter.ToSkipFilter();
		return GetPageAsync(CustomerId, Library, SkipArg, Token);
	}

	internal async Task<ImmutableArray<DocumentCategoryJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, CancellationToken Token = default)
	{
		var args = new[]
		{
			("skip", ArgRequests.GetOffset(Filter.Skip)),
			("limit", ArgRequests.GetLimit(Filter.Take)),
			("total", Total(Filter.Skip)),
		};

		var Url = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/document_categories", args);
		var Output = await GetListAsync<DocumentCategoryJson>(ApiClient.DefaultSender, Url, Token);
		return Output.Select(Modify).ToImmutableArray();
	}

	/// <summary>
	/// Makes a modified copy with the `with` expression, so the deserialized record itself is not
	/// changed.
	/// </summary>
	DocumentCategoryJson Modify(DocumentCategoryJson Input)
	{
		return Input with
		{
			DocumentCategoryIndex = 1,
		};
	}
}
