/*
 * Base for API endpoints. Each instance reaches its owning ApiClient for the shard host, the
 * shared request builder and the sender. A request combines the client's builder, which adds the
 * bearer header, with a URI built from the shard host, a path fragment and optional query pairs.
 * It is sent through the client's sender, and JSON bodies are deserialized. Deserialization
 * failures are rethrown as ApiException carrying only the original message. Endpoint<TJson> adds
 * no members and marks a subclass with a JSON type so ApiClient.GetEndpoint can find it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.VFairs;

public abstract partial class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Returns the ExpandoObject from CustomContent.GetContent when that is non-null. Otherwise it
    /// returns the input unchanged.
    /// </summary>
    protected static object? GetJsonContent(object? Content)
    {
        var ret = Content;

        if (CustomContent.GetContent<global::System.Dynamic.ExpandoObject>(ret) is { } Result)
        {
            ret = Result;
        }

        return ret;
    }

    /// <summary>
    /// Starts from the client's builder, so the request carries the bearer header, and limits
    /// Accept to JSON.
    /// </summary>
    protected global::System.Threading.Tasks.Task<T?> GetJsonAsync<T>(string Fragment, IEnumerable<(string? Key, string? Value)>? Query, global::System.Threading.CancellationToken Token)
    {
        var request = ApiClient.DefaultBuilder
            .AcceptOnlyJson()
            .Uri(AbsoluteUri(Fragment, Query));
        return AcceptJsonAsync<T>(request, Token);
    }

    /// <summary>
    /// The body is read as a string whatever the status code, so an error response surfaces only if
    /// it fails to deserialize. Exceptions from sending are not wrapped. A parse failure is
    /// replaced by an ApiException that keeps the message but not the original exception.
    /// </summary>
    protected async global::System.Threading.Tasks.Task<T?> AcceptJsonAsync<T>(global::System.Net.Http.IHttpRequestMessageBuilder Input, global::System.Threading.CancellationToken Token)
    {
        T? ret = default;

        var Response = await GetResponseAsync(ApiClient.DefaultSender, Input, Token);
        var Stream = await Response.Content.ReadAsStringAsync(Token);

        global::System.Exception? Exception = default;

        try
        {
            ret = global::System.Text.Json.ConfiguredJsonSerializers.Default
                .Deserialize<T>(Stream);
        }
        catch (global::System.Exception e)
        {
            e.Ignore();
            Exception = e;
        }

        if (Exception is not null)
        {
            throw new global::UniversalMigrator.Connectivity.VFairs.ApiException(Exception.Message);
        }

        return ret;
    }

    /// <summary>
    /// The fragment is appended straight after the host, so it needs its leading '/'. Pairs with a
    /// blank key or value are dropped, and a repeated key makes ToDictionary throw. Fragment
    /// "/users" with [("page","2"),("q","")] yields only page=2 in the query.
    /// </summary>
    protected string AbsoluteUri(string Fragment, IEnumerable<(string? Key, string? Value)>? Query = null)
    {
        UriBuilder ub = new UriBuilder($"https://{ApiClient.Shard.HostName}{Fragment}");
        global::System.Collections.Generic.Dictionary<string, string> query = Query.EmptyIfNull()
            .Where(x => x.Key.IsNotBlank() && x.Value.IsNotBlank())
            .ToDictionary(x => x.Key!, x => x.Value!);
        return ub.WithParameter(query).Uri.ToString();
    }

    protected async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetResponseAsync(string Fragment, IEnumerable<(string? Key, string? Value)>? Query, global::System.Threading.CancellationToken Token)
    {
        var request = ApiClient.DefaultBuilder
            .Uri(AbsoluteUri(Fragment, Query));
        return await GetResponseAsync(ApiClient.DefaultSender, request, Token);
    }

    /// <summary>
    /// Forces GET on the supplied builder before setting the URI.
    /// </summary>
    protected global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetResponseAsync(global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder Builder, string Uri, global::System.Threading.CancellationToken Token)
    {
        var request = Builder
            .HttpGet()
            .Uri(Uri);
        return GetResponseAsync(Sender, request, Token);
    }

    protected async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetResponseAsync(global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder Message, global::System.Threading.CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token);
    }
}

/// <summary>
/// Has no members of its own and only ties an endpoint to its JSON type for GetEndpoint.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint;
