/*
 * Sends add and update requests over HTTP for an endpoint whose payload type differs from its JSON
 * result type. The single-item methods wrap their argument in a one-entry collection, call the
 * many-item method and take the first result. The many-item methods call the raw response methods,
 * turn a returned error into an exception and extract the values. The raw methods wrap the body
 * under a node name looked up by JSON type, then send a PUT or a POST. They return null when no
 * API endpoint is configured.
 */
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public abstract class Endpoint<TAdd, TKey, TJson>: Endpoint<TKey,TJson>
	where TAdd: RequestBase
	where TJson: JsonBase<TKey>
{
	public virtual string AddFragment => Fragment;

	protected virtual ExpandoObject WrapAddRequest(object Content) => WrapRequest(Content, NodeNames.TypeToAddRequest);

	/// <summary>
	/// Update bodies take their node name from the list-request table, not the add table.
	/// </summary>
	protected virtual ExpandoObject WrapUpdateRequest(object Content) => WrapRequest(Content, NodeNames.TypeToListRequest);

	private ExpandoObject WrapRequest(object Content, ImmutableDictionary<Type, string> NodeNames)
	{
		// A missing or blank node name for the JSON type ends in NotImplementedException, so no
		// request is sent.
		if (NodeNames.TryGetValue(typeof(TJson)) is var name && name.IsNotBlank())
			return RequestBase.Wrap(name, Content);
		else
			throw new NotImplementedException();
	}

	public async Task<TJson> UpdateAsync(TKey Id, TAdd Data)
		=> (await UpdateManyAsync(ImmutableDictionary.ToImmutableDictionary(
			[ (Id, Data) ],
			x => x.Item1,
			x => x.Item2))).First();

	public virtual async Task<ImmutableArray<TJson>> UpdateManyAsync(ImmutableDictionary<TKey, TAdd> Data)
	{
		var response = await UpdateResponseAsync(Data);

		if (response?.Error is { } error)
			throw error.ToException();
			
		return GetValues(response);
	}

	public virtual async Task<RawResponseJson?> UpdateResponseAsync(ImmutableDictionary<TKey,TAdd> Data, CancellationToken Token = default)
	{
		RawResponseJson? output = null;

		if (ApiClient.ApiEndpoint is { } endPoint) 
		{
			var include = IncludeLinksFieldExtractor<TJson>.Instance.FieldString;
			// Keys are joined into the URL path, e.g. keys 5 and 7 give ".../5,7".
			var ids = Data.Keys.Select(x => $"{x}").JoinComma();

			var items = new List<ExpandoObject>();
			foreach (var (key, value) in Data)
			{
				var item = new ExpandoObject();
				// Each item starts with the key text as "id", then takes on the payload's content.
				item.AddProperty($"{key}", "id");
				items.Add(item.Merge(value.GetContent()));
			}

			var updateRequest = WrapUpdateRequest(items);

			var request =
				ApiClient.DefaultMessage!
				.HttpPut()
				.Uri($"{endPoint}{AddFragment}/{ids}?include=all&fields={include}")
				.JsonContent(updateRequest)
				.FenviRexJsonHeader();

			output = await GetJsonAsync<RawResponseJson>(request, Token);
		}

		return output;
	}

	public async Task<TJson> AddAsync(TAdd Data)
		=> (await AddManyAsync([Data])).First();

	public virtual async Task<ImmutableArray<TJson>> AddManyAsync(ImmutableArray<TAdd> Data)
	{
		var response = await AddResponseAsync(Data);

		if (response?.Error is { } error)
			throw error.ToException();
			
		return GetValues(response);
	}

	public virtual async Task<RawResponseJson?> AddResponseAsync(ImmutableArray<TAdd> Data, CancellationToken Token = default)
	{
		RawResponseJson? output = null;

		if (ApiClient.ApiEndpoint is { } endPoint) {
			var include = IncludeLinksFieldExtractor<TJson>.Instance.FieldString;
			// POST carries no ids; the body lists each payload's content in input order.
			var addRequest = WrapAddRequest(Data.Select(x => x.GetContent()).ToList());

			var request =
				ApiClient.DefaultMessage!
				.HttpPost()
				.Uri($"{endPoint}{AddFragment}?include=all&fields={include}")
				.JsonContent(addRequest)
				.FenviRexJsonHeader();

			output = await GetJsonAsync<RawResponseJson>(request, Token);
		}

		return output;
	}
}
