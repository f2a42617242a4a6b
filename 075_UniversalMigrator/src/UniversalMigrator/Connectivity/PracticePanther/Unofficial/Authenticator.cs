/*
 * Logs in by posting form credentials to the shard's login address and judges success by the URI
 * of the request that produced the final response. On success it returns an ApiClient that keeps
 * using the same HttpClient and handler, so state the handler kept from the login, such as
 * cookies, carries over. Blank credentials or a failed check return null.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public static class Authenticator
{
  public static async Task<ApiClient?> AuthenticateAsync(string UserName, string Password, Shard? Shard = null, CancellationToken Token = default)
  {
    ApiClient? ret = null;

    // A null shard falls back to the default; the check below still rejects the case where that
    // default is null.
    Shard ??= Shards.Default;

    if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
    {
      var HttpClientHandler = new SocketsHttpHandler();
      var HttpClient = System.Net.Http.HttpClientFactory.Create(HttpClientHandler);
      HttpClient.DefaultRequestHeaders.UserAgent.ParseAdd(UserAgents.Chrome);

      var User = new Dictionary<string, string>()
      {
        ["UserId"] = UserName,
        ["Password"] = Password,
        ["Culture"] = "en-US",
        ["ReturnUrl"] = string.Empty,
        ["Persist"] = "true"
      };

      // The URL is built from the base address, the shard's host name and the login path.
      var Message = await HttpClient.PostAsync(Authentication.BaseAddress + Shard.HostName + Authentication.PostPath, User.AsNullable().AsFormUrlEncodedContent()).DefaultAwait();
      var Text = Message?.RequestMessage?.RequestUri.ToStringSafe().AsText();
      var ContainsElement = Authentication.ExpectedRequestUriContainsElement;
      // A null response, request or URI makes Text null, which counts as a failed login.
      if (Text?.Contains(ContainsElement) ?? false)
      {
        // Wraps the logged-in HttpClient with retries on HTTP status errors and then on
        // exceptions.
        var Sender = HttpClient
                                  .SendUsingHttpClient()
                                  .RetryOnHttpStatusErrors()
                                  .RetryOnException();
        ret = new ApiClient(Sender, Shard, UserName);
      }
    }
    return ret;
  }
}
