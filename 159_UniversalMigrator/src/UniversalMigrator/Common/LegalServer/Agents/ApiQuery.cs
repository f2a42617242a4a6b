/*
 * Queries that stream LegalServer records through an API client. GetValuesAsync takes the default
 * client, finds an endpoint for the value type and enumerates it. With no client the result is
 * empty, but a client without a matching endpoint throws. SystemLookupPresetApiQuery replaces the
 * type-based endpoint lookup with a preset table chosen by name.
 */
namespace UniversalMigrator.Common.LegalServer.Agents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LS = UniversalMigrator.Connectivity.LegalServer;

public class SystemLookupPresetApiQuery : ApiQuery<LS.PresetJson>
{
    public String TableName { get; init; }

    public SystemLookupPresetApiQuery(String TableName)
    {
        this.TableName = TableName;
    }

	/// <summary>
	/// Presets come from the named lookup table, not from an endpoint chosen by type.
	/// </summary>
	protected override LS.Endpoint<LS.PresetJson>? TryGetEndpoint(LS.ApiClient ApiClient)
	{
		return ApiClient.GetSystemLookupPresetEndpoint(TableName);
	}
}

public abstract class ApiQuery<TValue> : AsyncQuery<TValue>
{
    /// <summary>
    /// Must be set at initialization; only DefaultClient is read unless GetApiClient is overridden.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }
    
    protected virtual LS.ApiClient? GetApiClient()
    {
        return ApiClients.DefaultClient;
    }

    protected override IAsyncEnumerable<TValue> GetValuesAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TValue> Output = AsyncEnumerable.Empty<TValue>();
        LS.ApiClient? ApiClient = GetApiClient();

        // A missing default client is not an error, and the query simply yields no values.
        if (ApiClient is not null)
        {
            Output = GetValuesAsync(ApiClient, Token);
        }
        
        return Output;
    }

    protected virtual LS.Endpoint<TValue>? TryGetEndpoint(LS.ApiClient ApiClient)
	{
        return ApiClient.TryGetEndpoint<TValue>();
	}

	protected virtual IAsyncEnumerable<TValue> GetValuesAsync(LS.ApiClient ApiClient, CancellationToken Token)
    {
        IAsyncEnumerable<TValue> Output = AsyncEnumerable.Empty<TValue>();
        LS.Endpoint<TValue>? Endpoint = TryGetEndpoint(ApiClient);

        if (Endpoint is not null)
        {
            Output = GetValuesAsync(ApiClient, Endpoint, Token);
        }
        else
        {
            // This method is not an iterator, so a missing endpoint throws as soon as it is
            // called, not when the stream is enumerated.
            throw new OperationNotImplementedForTypeException<TValue>();
        }

        return Output;
    }

	protected virtual IAsyncEnumerable<TValue> GetValuesAsync(LS.ApiClient ApiClient, LS.Endpoint<TValue> Endpoint, CancellationToken Token)
	{
	    // Enumeration is left to the endpoint; the client argument goes unused here but is passed
	    // to overrides.
	    IAsyncEnumerable<TValue> Output = Endpoint.EnumerateAsync(Token);
		return Output;
    }
}
