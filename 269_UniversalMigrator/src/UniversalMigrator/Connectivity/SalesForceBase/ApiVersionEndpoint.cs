/*
 * Fetches the API versions the service lists at /services/data, caches them for the lifetime of
 * this endpoint instance, and picks the highest version as the current one. ListAsync fetches once
 * under an async lock, and GetCurrentAsync builds on it and keeps its own pick in Current.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ApiVersionEndpoint : InfrastructureEndpoint
{
	protected AsyncLock Lock { get; } = new AsyncLock();

	public ApiVersionEndpoint(ApiClientBase ApiClient) : base(ApiClient)
	{
	}

	protected ImmutableArray<ApiVersionJson>? Cache { get; set; } = null;

	protected ApiVersionJson Current { get; set; } = null;

	public async Task<ApiVersionJson> GetCurrentAsync(CancellationToken Token = default)
		=> Current ??= (await ListAsync(Token).DefaultAwait())
		.OrderByDescending(x => x.Version.Parse().AsDouble().TryGetValue()).First();

	public async Task<ImmutableArray<ApiVersionJson>> ListAsync(CancellationToken Token = default)
	{
		ImmutableArray<ApiVersionJson> Result = ImmutableArray<ApiVersionJson>.Empty;

		// This check skips the lock once data is cached. The second check inside the lock lets
		// callers that waited behind the first fetch reuse its result instead of requesting again.
		if (Cache is { } Cached)
			return Cached;

		using (await Lock.LockAsync(Token).DefaultAwait())
		{
			if (Cache is { } Cached2)
				return Cached2;

			string JsonUri = MyUri("/services/data");

			ImmutableArray<ApiVersionJson>? Json = await ApiClient.GetJsonAsync<ImmutableArray<ApiVersionJson>?>(JsonUri, Token).DefaultAwait();

			// A null body becomes an empty array, which is cached too. An empty answer is
			// therefore never refetched, and GetCurrentAsync would then throw from First.
			Result = Json ?? ImmutableArray<ApiVersionJson>.Empty;

			Cache = Result;
		}

		return Result;
	}
}

public record ApiVersionJson : DisplayRecord
{
	[JsonPropertyName("label")]
	public string Label { get; init; } = null;

	[JsonPropertyName("url")]
	public string Url { get; init; } = null;

	[JsonPropertyName("version")]
	public string Version { get; init; } = null;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id
		.Add(Version)
		.Data
		.Add(Label);
}
