using System;
using System.Net.Http;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// Endpoint base.
/// </summary>
public abstract class Endpoint : DisplayClass
{
    /// <summary>
    /// Backlink to the Client.
    /// </summary>
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Send a request to a URI and expect a JSON response. Returns a type mapped to the JSON object result.
    /// </summary>
    /// <typeparam name="T">Deserialized type.</typeparam>
    /// <param name="Sender"></param>
    /// <param name="Uri"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    protected Task<T> GetJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, CancellationToken Token)
    {
        // The request starts from the client's authenticated builder, so every call made through
        // here carries the session.
        IHttpRequestMessageBuilder builder = this.ApiClient.AuthenticatedBuilder.AcceptOnlyJson().Uri(Uri);

        return this.AcceptJsonAsync<T>(Sender, builder, Token);
    }

    /// <summary>
    /// Send a request to a URI and expect a JSON response. Returns a type mapped to the JSON object result.
    /// </summary>
    /// <typeparam name="T">Deserialized type.</typeparam>
    /// <param name="Sender"></param>
    /// <param name="Input"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T ret = default;

        // The body is read as text whatever the status code, so an error reply reaches the
        // deserializer and fails or maps there.
        string json = await (await this.GetResponseAsync(Sender, Input, Token)).Content.ReadAsStringAsync(Token);

        bool success = false;
        Exception? ex = null;

        try
        {
            // The deserialized value is returned as it is, so a JSON null yields the default of T.
            ret = ((ConfiguredJsonSerializer)CustomJsonSerializer.Instance).Deserialize<T>(json);
            success = true;
        }
        catch (Exception o)
        {
            o.Ignore();
            ex = o;
        }

        if (!success && ex is not null)
        {
            throw ex;
        }

        return ret;
    }

    /// <summary>
    /// Send a request to a URI and expect a string response.
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="Builder"></param>
    /// <param name="Uri"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
    {
        // Forces GET and sets the URI on the given builder before sending.
        return this.GetResponseAsync(Sender, Builder.HttpGet().Uri(Uri), Token);
    }

    /// <summary>
    /// Send a request to a URI and expect a string response.
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="Message"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token);
    }
}

/// <summary>
/// Endpoint base.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint
{
}
