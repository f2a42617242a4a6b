using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Represents a <c>GraphQL</c> API endpoint.
/// </summary>
public class GraphqlEndpoint : Endpoint
{
    /// <summary>
    /// Sends a GraphQL query.
    /// </summary>
    /// <typeparam name="TData">The root <c>data</c> type.</typeparam>
    /// <param name="Query">The query.</param>
    /// <param name="Variables">The optional variables.</param>
    /// <param name="OperationName">The optional operation name.</param>
    /// <param name="Token">A token to cancel the asynchronous task.</param>
    /// <returns>The asynchronous task result is the graphql response.</returns>
    public Task<GraphqlResponseJson<TData>> SendAsync<TData>(
        string Query,
        object? Variables = default,
        string? OperationName = default,
        CancellationToken Token = default)
    {
        // Null operation name and variables are left out of the serialized body, so a plain query
        // sends only the query text.
        var Request =
            new GraphqlRequestJson
            {
                Query = Query, OperationName = OperationName, Variables = Variables,
            };

        return SendAsync<TData>(Request, Token);
    }

    /// <summary>
    /// Sends a GraphQL query.
    /// </summary>
    /// <typeparam name="TData">The root <c>data</c> type.</typeparam>
    /// <param name="Request">The request.</param>
    /// <param name="Token">A token to cancel the asynchronous task.</param>
    /// <returns>The asynchronous task result is the graphql response.</returns>
    public Task<GraphqlResponseJson<TData>> SendAsync<TData>(
        GraphqlRequestJson Request,
        CancellationToken Token = default) => InvokeAsync<GraphqlResponseJson<TData>>(Request, Token);

    /// <summary>
    /// Builds and sends a query, throws if the response contains errors.
    /// </summary>
    /// <typeparam name="TResponse">The type of the response to process.</typeparam>
    /// <param name="Request">The request.</param>
    /// <param name="Token">A token to cancel the asynchronous task.</param>
    /// <returns>The asynchronous task result is the response.</returns>
    public async Task<TResponse> InvokeAsync<TResponse>(
        GraphqlRequestJson Request,
        CancellationToken Token = default)
        where TResponse : GraphqlResponseJson
    {
        // DefaultAwait wraps the await so the continuation setting is not chosen by each caller.
        var Response = await InvokeInternalAsync<TResponse>(Request, Token).DefaultAwait();

        // A null response or a null or empty error list counts as success; Data may still be null
        // even then.
        if (Response?.Errors is { } Errors && Errors.Any())
        {
            // Every reported error becomes its own GraphqlApiException, so callers see all of
            // them, not just the first.
            throw AggregateExceptions.Create(
                Errors.Select(x => new GraphqlApiException(x)).ToList());
        }

        // Reached only when no errors were reported, though the response itself may be null.
        return Response;
    }

    /// <exclude />
    [SuppressMessage(
        "ReSharper",
        "MethodOverloadWithOptionalParameter",
        Justification = "We don't want to parameterize the default ConfigureAwait value.")]
    private async Task<TResponse> InvokeInternalAsync<TResponse>(
        GraphqlRequestJson Request,
        CancellationToken Token = default)
        where TResponse : GraphqlResponseJson
    {
        // All GraphQL operations post to the one shared-data resource on the shard's API host;
        // only the request body differs.
        var AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(EndpointResourceProvider.SharedData);

        // Request bodies are written with GraphqlJsonSerializer, so camel-case naming and string
        // enums apply to variables too.
        var Builder =
            ApiClient.AuthenticatedBuilder
                .HttpPost()
                .Uri(AbsoluteUri)
                .AcceptJson()
                .JsonContent(Request, GraphqlJsonSerializer.Instance);

        // The response is read through the endpoint's JSON handling before InvokeAsync checks it
        // for errors.
        return await AcceptJsonAsync<TResponse>(ApiClient.DefaultSender, Builder, Token).DefaultAwait();
    }
}
