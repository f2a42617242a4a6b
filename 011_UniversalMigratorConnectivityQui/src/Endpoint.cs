/*
 * Gives each record type a common set of REST calls against the company realm. The resource path
 * comes from EndpointUris for TJson, with optional query arguments that subclasses supply by
 * overriding GetEndpointUriArgs, and the same arguments are passed to list queries. Reads GET the
 * endpoint URI plus "/" and the id. Inserts and updates both POST JSON to the endpoint URI, and an
 * update is marked sparse and carries the id. The typed methods throw on an error response and
 * return the first TJson item, or null.
 */
using UniversalMigrator.Connectivity.Quickbooks.Common;
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public abstract class Endpoint<TJson> : Endpoint
{
	/// <summary>
	/// Empty by default, and InvoiceEndpoint overrides it. These args reach both GetEndpointUri and
	/// FilterAsync, so overriding here affects both.
	/// </summary>
	protected virtual ImmutableArray<(string Name, string Value)> GetEndpointUriArgs() =>
		ImmutableArray<(string Name, string Value)>.Empty;

	protected virtual string GetEndpointUri() =>
		ApiClient.Shard.ApiHost.RealmUri(ApiClient.RealmId, EndpointUris.ForType<TJson>(), GetEndpointUriArgs());

	protected virtual string GetSelectUri(string Id) =>
		GetEndpointUri() + "/" + Id;

	protected virtual string GetInsertUri() =>
		GetEndpointUri() ?? "/v3/company/";

	protected virtual string GetUpdatetUri() =>
		GetEndpointUri() ?? "/v3/company/";

	public ConcurrentPageWalker<TJson> FilterAsync(string? Where = null) =>
		ApiClient.Query.FilterAsync<TJson>(Where, GetEndpointUriArgs());

	/// <summary>
	/// A blank id means insert; any other id means a sparse update of that record.
	/// </summary>
	public Task<TJson?> UpsertAsync(string? Id, object? Value, CancellationToken Token = default) =>
		Id.IsNotBlank() ? UpdateAsync(Id, Value, Token) : InsertAsync(Value, Token);

	public async Task<TJson?> InsertAsync(object? Value, CancellationToken Token = default)
	{
		var Response = await InsertResponseAsync(Value, Token);

		Response.ThrowOnError();

		// Takes the first item of type TJson from the response and skips other item types; if
		// there is none, the result is null.
		return Response.AsEnumerable().OfType<TJson>().FirstOrDefault();
	}

	public async Task<TJson?> UpdateAsync(string? Id, object? Value, CancellationToken Token = default)
	{
		var Response = await UpdateResponseAsync(Id, Value, Token);

		Response.ThrowOnError();

		return Response.AsEnumerable().OfType<TJson>().FirstOrDefault();
	}

	public async Task<TJson?> SelectAsync(string? Id, CancellationToken Token = default)
	{
		var Response = await SelectResponseAsync(Id, Token);

		Response.ThrowOnError();

		return Response.AsEnumerable().OfType<TJson>().FirstOrDefault();
	}

	public async Task<ItemResponseJson?> SelectResponseAsync(string? Id, CancellationToken Token = default)
	{
		ItemResponseJson? Response = null;

		// A blank id sends nothing and returns null.
		if (Id.IsNotBlank())
		{
			var Builder =
				ApiClient.DefaultBuilder
					.HttpGet()
					.Uri(GetSelectUri(Id));

			Response = await AcceptJsonAsync<ItemResponseJson>(Builder, Token);
		}

		return Response;
	}

	public Task<ItemResponseJson?> UpsertResponseAsync(string? Id, object? Value, CancellationToken Token = default) =>
		Id.IsNotBlank() ? UpdateResponseAsync(Id, Value, Token) : InsertResponseAsync(Value, Token);

	public async Task<ItemResponseJson?> InsertResponseAsync(object? Data, CancellationToken Token = default)
	{
		ItemResponseJson? Response = null;

		// Null data sends no request and yields a null response.
		if (Data is not null)
		{
			// Custom content wrappers are unwrapped first, so the serialized payload is the
			// wrapped ExpandoObject.
			var Actual = GetData(Data);

			var Content = ApiClientJsonSerializer.Instance.Serialize(Actual);

			var Builder =
				ApiClient.DefaultBuilder
					.HttpPost()
					.Uri(GetInsertUri())
					.StringContent(Content)
					.ContentType(HttpContentTypes.ApplicationJson);

			Response = await AcceptJsonAsync<ItemResponseJson>(Builder, Token);
		}

		return Response;
	}

	public async Task<ItemResponseJson?> UpdateResponseAsync(string? Id, object? Data, CancellationToken Token = default)
	{
		ItemResponseJson? Response = null;

		if (Id.IsNotBlank() && Data is not null)
		{
			var Actual = GetData(Data);

			var Content = ApiClientJsonSerializer.Instance.Serialize(Actual);

			// Re-parses the serialized body so Id and sparse can be set; for example, {"Name":"A"}
			// with id 7 becomes {"Name":"A","Id":"7","sparse":true}.
			var Json = System.Text.Json.Nodes.JsonNode.Parse(Content);

			// If parsing gives null, the body is sent as serialized, without the id or the sparse
			// flag.
			if (Json is not null)
			{
				Json["Id"] = Id;

				Json["sparse"] = true;

				Content = Json.ToJsonString();
			}

			var Builder =
				ApiClient.DefaultBuilder
					.HttpPost()
					.Uri(GetUpdatetUri())
					.StringContent(Content)
					.ContentType(HttpContentTypes.ApplicationJson);

			Response = await AcceptJsonAsync<ItemResponseJson>(Builder, Token);
		}

		return Response;
	}

	/// <summary>
	/// Returns the input unchanged unless it implements ICustomContent&lt;ExpandoObject&gt;.
	/// </summary>
	private object? GetData(object? Input)
	{
		var Result = Input;

		if (Result is ICustomContent<ExpandoObject> Content)
		{
			Result = Content.GetContent();
		}

		return Result;
	}
}
