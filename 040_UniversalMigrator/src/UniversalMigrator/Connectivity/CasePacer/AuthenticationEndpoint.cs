/*
 * Logs in to a shard's API with a user name and password and returns the user record from the
 * reply, or null. The HttpClient overload only wraps the client in a direct sender. The sender
 * overload posts the credentials as JSON and deserializes a successful reply as MeJson.
 */
namespace UniversalMigrator.Connectivity.CasePacer
{

    public static class AuthenticationEndpoint
    {
        /// <summary>
        /// The caller keeps the HttpClient; FromUserAsync passes the same one on to build its
        /// client.
        /// </summary>
        public static async System.Threading.Tasks.Task<MeJson?> AuthenticateAsync(Shard Shard, System.Net.Http.HttpClient HttpClient, System.String UserName, System.String Password, System.Threading.CancellationToken Token = default(System.Threading.CancellationToken))
        {
            System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender = System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
            return await AuthenticateAsync(Shard, QuickSender, UserName, Password, Token).DefaultAwait();
        }

        public static async System.Threading.Tasks.Task<MeJson?> AuthenticateAsync(Shard Shard, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender, System.String UserName, System.String Password, System.Threading.CancellationToken Token = default(System.Threading.CancellationToken))
        {
            MeJson? ret = default(MeJson?);
            // A null shard or a blank credential returns null without sending anything.
            if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
            {
                // The keys come from nameof, so the body carries fields named UserName and
                // Password; renaming these parameters would change the field names the server
                // receives.
                var Json = new Dictionary<System.String, System.String>() { [nameof(UserName)] = UserName, [nameof(Password)] = Password };
                var Uri = Shard.ApiHost.AbsoluteUri($"/v1/Authenticate/Login");
                System.Net.Http.IHttpRequestMessageBuilder MessageBuilder = System.Net.Http.HttpRequestMessageBuilderExtensions.JsonContent(System.Net.Http.HttpRequestMessageBuilders.Default.HttpPost().Uri(Uri).UserAgent(), Json);
                using (System.Net.Http.HttpResponseMessage Response = await QuickSender.SendAsync(MessageBuilder, Token).DefaultAwait())
                {
                    // Any non-success status gives null rather than throwing, and the using block
                    // disposes the response either way.
                    if (Response.IsSuccessStatusCode == true)
                    {
                        System.String s = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
                        ret = ApiClientSerializer.Instance.Deserialize<MeJson>(s);
                    }

                }

            }

            return (MeJson?)ret;
        }

    }

}
