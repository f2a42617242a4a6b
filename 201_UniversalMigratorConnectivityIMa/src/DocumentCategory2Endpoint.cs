/*
 * Reads, adds and pages second-level document categories, which sit under a top-level category
 * given by its id. Every record returned by get or list is stamped by Modify as level 2, with its
 * parent at level 1. AddAsync posts under the parent and then re-reads the new entry.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentCategory2Endpoint : Endpoint
{
	public async Task<DocumentCategoryJson?> GetAsync(long CustomerId, string Library, string ParentId, string Id, CancellationToken Token = default)
	{
		// Both the parent category id and the sub-category id are needed in the URL; a null
		// response or data yields null.
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/document_categories/{ParentId}/sub/{Id}");

		var Output = (await GetResponseItemAsync<DocumentCategoryJson>(ApiClient.DefaultSender, aUrl, Token))?.Data;
		if (Output is not null)
			Output = Modify(Output);
		return Output;
	}

	public async Task<DocumentCategoryJson?> AddAsync(long CustomerId, string Library, string ParentId, AddDocumentCategoryCommand Content, CancellationToken Token = default)
	{
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/document_categories/{ParentId}/sub");

		await InsertAsync<ResponseJson>(ApiClient.DefaultSender, aUrl, Content, Token);
		return await GetAsync(CustomerId, Library, ParentId, Content.Id.Value, Token);
	}

	/// <summary>
	/// ParentClass is the top-level category id inserted into the sub-category list URL.
	/// </summary>
	public DocumentCategory2ListQuery GetQuery(long CustomerId, string Library, string ParentClass)
	{
		return new DocumentCategory2ListQuery()
		{
			Endpoint = this,
			CustomerId = CustomerId,
			Library = Library,
			ParentClass = ParentClass,
		};
	}

	internal Task<ImmutableArray<DocumentCategoryJson>> GetPageAsync(long CustomerId, string Library, string ParentClass, PageFilter Filter, CancellationToken Token = default)
	{
		var SkipArg = Filter.ToSkipFilter();
		return GetPageAsync(CustomerId, Library, ParentClass, SkipArg, Token);
	}

	internal async Task<ImmutableArray<DocumentCategoryJson>> GetPageAsync(long CustomerId, string Library, string ParentClass, SkipFilter Filter, CancellationToken Token = default)
	{
		var args = new[]
		{
			("skip", ArgRequests.GetOffset(Filter.Skip)),
			("limit", ArgRequests.GetLimit(Filter.Take)),
			("total", Total(Filter.Skip)),
		};

		var Url = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/document_categories/{ParentClass}/sub", args);
		var Output = await GetListAsync<DocumentCategoryJson>(ApiClient.DefaultSender, Url, Token);
		return Output.Select(Modify).ToImmutableArray();
	}

	/// <summary>
	/// Sets both levels on a copy, so callers can tell the record belongs under a level-1 parent.
	/// </summary>
	DocumentCategoryJson Modify(DocumentCategoryJson Input)
	{
		return Input with
		{
			DocumentCategoryIndex = 2,
			ParentDocumentCategoryIndex = 1,
		};
	}
}
