using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Store = SimpleLaw.Externally.API;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public static class AuthorizationEndpoint
{
    /// <summary>
    /// Returns null when either argument is null or the response body deserializes to null; no
    /// request is sent in the first case.
    /// </summary>
    public async static Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(
        Application? App,
        AuthorizationRequest? Input,
        CancellationToken Token = default)
    {
        AuthorizationResponseJson? Result = null;
        if (App is not null && Input is not null)
        {
            IDictionary<string, string> ToPost = Input.ToDictionary();

            using HttpClient Client = HttpClientFactory.Create();
            IHttpRequestMessageBuilder RequestMaker = HttpRequestMessageBuilders.Default //creates a new instance
                .HttpPost() //specify the method of http post/get etc
                .Uri(App.Shard.AuthenticationHostName + Store.Ouath.Token) //specify where we are going
                .FormContent(ToPost); //specify what it is we want to post

            // The status code is not checked, so an error body is still handed to the
            // deserializer.
            string Body = await (await Client.SendAsync(RequestMaker, Token).DefaultAwait())
                .Content.ReadAsStringAsync(Token)
                .DefaultAwait(); //load the text of the response

            // Parsing uses the shared options, so snake-case names like access_token match
            // case-insensitively.
            Result = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(Body);
        }
        return Result;
    }
}
