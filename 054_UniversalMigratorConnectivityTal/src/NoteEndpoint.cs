using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Tallerel;

public class NoteEndpoint : Endpoint
{
	/// <summary>
	/// Returns the specified note.
	/// </summary>
	/// <param name="NoteId"></param>
	/// <param name="Token"></param>
	public Task<NoteJson> GetAsync(long NoteId, CancellationToken Token = default)
	{
		return GetDataItemAsync<NoteJson>($"/core/notes/{NoteId}", Token);
	}

	/// <summary>
	/// Enumerates all notes for the given project
	/// </summary>
	/// <param name="ProjectId">Project Id for the notes to list</param>
	/// <param name="Token"></param>
	public async IAsyncEnumerable<NoteJson> ListAsync(long ProjectId, CancellationToken Token = default)
	{
		// Ids track notes already yielded, so a note returned on more than one page is yielded
		// once.
		var Ids = new HashSet<long>();
		var HasMorePages = true;
		var PageIndex = 0;
		var Request = new NoteSearchRequest();

		for (; HasMorePages; PageIndex++)
		{
			// Paging stops after the first page that adds no new note, whether it came back empty,
			// null or held only notes already seen.
			HasMorePages = false;

			foreach (var i in (await PageAsync(ProjectId, PageIndex, Request, Token).DefaultAwait()).EmptyIfNull())
			{
				if (!Ids.Add(i.Id))
					continue;

				HasMorePages = true;
				yield return i;
			}
		}
	}

	/// <summary>
	/// Returns one page of notes for the given project.
	/// </summary>
	/// <param name="ProjectId"></param>
	/// <param name="Page"></param>
	/// <param name="Data"></param>
	/// <param name="Token"></param>
	public async Task<ImmutableArray<NoteJson>?> PageAsync(long ProjectId, long Page, NoteSearchRequest Data, CancellationToken Token = default)
	{
		int PageSize = 25;

		// Offsets step by the page size, e.g. page 2 gives offset 50.
		long Offset = Page * PageSize;

		IHttpRequestMessageBuilder request = ApiClient.Builder
			.HttpPost()
			.Uri($"https://{ApiClient.Shard.HostName}/core/projects/{ProjectId}/notes?offset={Offset}")
			.JsonContent(Data);

		NoteDataJson? response = await GetDataItemAsync<NoteDataJson>(request, Token).DefaultAwait();

		return response?.Notes;
	}
}
