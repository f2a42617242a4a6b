using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;
/// <summary>
/// Reads the definitions of tags associated with projects, and their responses.
/// </summary>
public class TagDefinitionEndpoint : Endpoint
{
	#region Types

	/// <summary>
	/// Wraps the search reply, whose matching tag definitions arrive under Documents.
	/// </summary>
	private record TagDefinitionContainerJson : JsonRecord
	{
		public ImmutableArray<TagDefinitionJson>? Documents { get; init; }
	}

	#endregion
	#region Functions

	/// <summary>
	/// Posts a search body carrying the org id twice, in the path and in the body, with a null
	/// filter and skip/take paging. Returns null when the reply or its Documents list is absent.
	/// </summary>
	private async Task<ImmutableArray<TagDefinitionJson>?> GetPageAsync(long OrgId, long Skip, long Take, CancellationToken Token) =>
		(await GetDataItemAsync<TagDefinitionContainerJson>(ApiClient.Builder.HttpPost().Uri(AbsoluteUri($"/Api/Workflow/Tag/{OrgId}/Search")).JsonContent(new
		{
			type = "Tag",
			orgId = OrgId,
			filter = (object?)null,
			pagination = new
			{
				skip = Skip,
				take = Take,
			},
		}), Token))?.Documents;

	/// <summary>
	/// Returns an async enumerator of all <see cref="TagDefinitionJson"/> associated with <paramref name="OrgId"/>
	/// </summary>
	public ConcurrentPageWalker<TagDefinitionJson> List(long OrgId) =>
		new ConcurrentPageWalker<long, TagDefinitionJson>()
		{
			GetPageAsync = async x => new() { Values = await GetPageAsync(OrgId, x.Page * x.PageSize, x.PageSize, x.Token) },
		};

	/// <summary>
	/// Returns an async enumerator of all <see cref="TagDefinitionJson"/> associated with <paramref name="OrgId"/>
	/// </summary>
	public IAsyncEnumerable<TagDefinitionJson> ListAsync(long OrgId, CancellationToken Token = default) =>
		List(OrgId).AsItems(Token);

	#endregion
}
