/*
 * Posts JSON requests to a list of licensing shards in turn and moves on to the next shard when
 * sending or reading a reply throws. The constructors fix the shard list, an HTTP sender and a
 * request builder. GetLicenseAsync wraps a request string in a LicenseRequestJson, and PostAsync
 * sends it to the license path and deserializes a ResponseJson. The string overload then reduces
 * the reply to a distinct list of entries. An Error in a reply that was read successfully is
 * raised as InvalidOperationException and is not retried on another shard.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Licensing.Connectivity;

public class ApiClient : DisplayClass
{
    /// <summary>
    /// Yields Shards.Production as the only default server in both debug and release builds.
    /// </summary>
    private static IEnumerable<Shard> DefaultShards()
    {
        if (Build.IsDebug)
            yield return Shards.Production;
        else
            yield return Shards.Production;
    }

    public ApiClient() : this(DefaultShards()) { }

    public ApiClient(params Shard[] Shards) : this(Shards.AsEnumerable()) { }

    public ApiClient(IEnumerable<Shard> Shards)
    {
        Servers = Shards.ToImmutableList();

        // An empty shard list is rejected here, so PostAsync always has at least one shard to try.
        if (Servers.Count <= 0) throw new InvalidOperationException(Strings.UrisCountInvalid);

        HttpClient = HttpRequestMessageSenders.SendUsingHttpClient();

        HttpRequestBuilder = HttpRequestMessageBuilders.Default;
    }

    public ImmutableList<Shard> Servers { get; }

    protected IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient { get; private set; }

    protected IHttpRequestMessageBuilder HttpRequestBuilder { get; private set; }

    public async Task<ImmutableList<string>> GetLicenseAsync(string Request, CancellationToken Token = default)
    {
        LicenseRequestJson SendRequestJson = new LicenseRequestJson { Request = Request };

        ResponseJson<LicenseResponseDataJson>? Response = await GetLicenseAsync(SendRequestJson, Token).DefaultAwait();

        List<string?> Results = [];

        // Response and Data may each be null, and the null-conditional access passes that on
        // instead of throwing.
        Results.Add(Response?.Data?.Responses);

        // Blank and repeated entries are filtered out before the result is frozen into an
        // immutable list.
        return Results.WhereIsNotBlank().Distinct().ToImmutableList();
    }



    /// <summary>Requests a list of available licenses from the server.</summary>
    /// <param name="Request">The request, which should be a GUID.</param>
    /// <param name="Token">The cancellation token.</param>
    /// <returns>A list of licenses from this request (if successful).</returns>
    public Task<ResponseJson<LicenseResponseDataJson>?> GetLicenseAsync(LicenseRequestJson Request, CancellationToken Token = default) => PostAsync<LicenseResponseDataJson>(Strings.LicensePath, Request, Token);

    private async Task<ResponseJson<TJson>?> PostAsync<TJson>(string Fragment, object Content, CancellationToken Token)
    {
        // Shards are tried in list order, and the Index from WithCounts is compared with
        // Servers.Count below to decide whether a failure is rethrown.
        foreach ((int Index, Shard Current) in Servers.WithCounts())
        {
            // Success becomes true only after both the send and the deserialization finish without
            // an exception.
            bool Success = false;

            ResponseJson<TJson>? Result = null;

            try
            {
                string Uri = Current.ApiHost.AbsoluteUri(Fragment);

                using HttpResponseMessage Response = await this.HttpClient.SendAsync(HttpRequestBuilder.HttpPost()
                                                                                                       .Uri(Uri)
                                                                                                       .JsonContent(Content), Token)
                                                                          .DefaultAwait();

                Result = await Response.ReadAsJsonAsync<ResponseJson<TJson>>(ConfiguredJsonSerializers.NamedEnums, Token)
                                       .DefaultAwait();

                Success = true;
            }
            catch (Exception Ex)
            {
                Ex.Ignore();

                // A failure on the shard whose Index equals Servers.Count goes to the caller. Any
                // other failure is swallowed, and the loop moves to the next shard.
                if (Index == Servers.Count) throw;
            }

            if (Success)
            {
                // A reply that was read but carries an Error ends the loop at once with that
                // message, and the remaining shards are not tried.
                if (Result?.Error is { } Error)
                    throw new InvalidOperationException(Error.Message);
                else
                    return Result;
            }

            Result = null;
        }

        // Reached only if the loop finishes without returning or throwing.
        throw new UnreachableException();
    }
}
