/*
 * Reads and writes entries of a numbered custom field list in a library. Add and update send the
 * command to the CC-style URL, then re-read the entry through the paged search so the caller gets
 * the stored record. Paged search filters by parent id and alias.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class CustomEndpoint : Endpoint
{
	/// <summary>
	/// ParentId is optional; GetPageAsync sends it as the parent_id filter.
	/// </summary>
	public CustomListQuery List(long CustomerId, string Library, int CustomIndex, string? ParentId = null)
	{
		return new CustomListQuery()
		{
			Endpoint = this,
			CustomerId = CustomerId,
			Library = Library,
			CustomIndex = CustomIndex,
			ParentId = ParentId,
		};
	}

	public async Task<CustomJson> AddAsync(long CustomerId, string Library, int CustomIndex, AddCustomCommand Content, CancellationToken Token = default)
	{
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/custom/{CustomIndex}");

		await InsertAsync<ResponseJson>(ApiClient.DefaultSender, aUrl, Content, Token);
		// The insert response is not used. The new entry is found by searching under the command's
		// parent for an entry whose id equals the command's id, and the result is null if no match
		// is returned.
		return await List(CustomerId, Library, CustomIndex, Content.Parent_Id.Value)
			.Where(x => x.Id.AsText().Equals(Content.Id.Value))
			.FirstOrDefaultAsync(Token)
			;
	}

	/// <summary>
	/// The type field sent is the list number as text, so list 3 is sent as "3"; the result is
	/// re-read the same way as in AddAsync.
	/// </summary>
	public async Task<CustomJson> UpdateAsync(long CustomerId, string Library, int CustomIndex, AddCustomCommand Content, CancellationToken Token = default)
	{
		var aUrl = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/custom/{CustomIndex}");
		//Database & Type are required for updates ¯\_(ツ)_/¯
		var aInput = new UpdateCustomCommand()
		{
			Id = Content.Id,
			Parent_Id = Content.Parent_Id,

			Description = Content.Description,
			Hipaa = Content.Hipaa,
			Database = Library,
			WsType = $"{CustomIndex}",
			Enabled = Content.Enabled,
		};
		await PutAsync<ResponseJson>(ApiClient.DefaultSender, aUrl, aInput, Token);

		return await List(CustomerId, Library, CustomIndex, Content.Parent_Id.Value)
			.Where(x => x.Id.AsText().Equals(Content.Id.Value))
			.FirstOrDefaultAsync(Token)
			;
	}

	internal Task<ImmutableArray<CustomJson>> GetPageAsync(CustomListQuery Input, PageFilter Filter, CancellationToken Token)
	{
		var SkipArg = Filter.ToSkipFilter();
		return GetPageAsync(Input, SkipArg, Token);
	}

	internal async Task<ImmutableArray<CustomJson>> GetPageAsync(CustomListQuery Input, SkipFilter Filter, CancellationToken Token)
	{
		// Missing parent id or alias values go through Coalesce before being sent as query
		// arguments.
		var args = new[]
		{
			("skip", ArgRequests.GetOffset(Filter.Skip)),
			("limit", ArgRequests.GetLimit(Filter.Take)),
			("parent_id", Input.ParentId.Coalesce()),
			("alias", Input.Alias.Coalesce()),
			("total", Total(Filter.Skip)),
		};

		var Url = WorkOrWebUri($"customers/{Input.CustomerId}/libraries/{Input.Library}/custom/{Input.CustomIndex}/search", args);
		return await GetListAsync<CustomJson>(ApiClient.DefaultSender, Url, Token);
	}
}
