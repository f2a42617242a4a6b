/*
 * Builds an authenticated client for a shard's HTTP API, either by signing in with email and
 * password or from an existing access token. Sign-in posts the credentials to the shard's
 * sign_in.json, turns the JSON reply into a token, then passes that token to the token path. The
 * token path builds a client with one scope per team, keyed case-insensitively. It accepts the
 * client only if listing teams through the first team's scope returns something. The overload
 * without a shard tries each shard in Shards.All until one accepts.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public class ApiClient : DisplayClass
{
  public Shard Shard { get; }
  public ApiClientToken AccessToken { get; }

  internal IHttpRequestMessageBuilder MessageBuilder { get; }
  internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender { get; }
  public ImmutableDictionary<string, ApiClientScope> Scopes { get; }

  /// <summary>
  /// The shard's address, as the endpoints join their paths to it.
  /// </summary>
  public string BaseUri => "https://" + Shard.HostName;

  private ApiClient(
    Shard Shard,
    ApiClientToken AccessToken,
    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender)
  {
    this.Shard = Shard;
    this.AccessToken = AccessToken;
    // The shared builder is set to accept JSON once, here, for all requests made through this
    // client.
    MessageBuilder = new HttpRequestMessageBuilder()
      .AcceptJson();
    this.MessageSender = MessageSender;

    // Team names are compared ignoring case, so "Sales" and "sales" collide and the later one
    // overwrites the earlier scope; a null token gives no scopes.
    var ScopesDict = new Dictionary<string, ApiClientScope>(StringComparer.InvariantCultureIgnoreCase);
    foreach(var i in (AccessToken?.Teams).EmptyIfNull())
    {
      var j = new ApiClientScope(this, i);
      ScopesDict[i] = j;
    } 
    Scopes = ScopesDict.ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
  }

  public static async Task<ApiClient?> FromUserAsync(
    string Email,
    string Password,
    Shard Shard,
    CancellationToken Token = default)
  {
    ApiClient? ret = default;
    // With no shard, or a blank email or password, nothing is sent and null is returned.
    if(Shard != default && Email.IsNotBlank() && Password.IsNotBlank())
    {
      // The lowercased email is both what is sent and what becomes the token's user name.
      Email = Email.ToLowerInvariant();
      var Sender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClientFactory.Create());
      var Builder = new HttpRequestMessageBuilder()
        .AcceptJson()
        .HttpPost()
        .Uri($"https://{Shard.HostName}/users/sign_in.json")
        .JsonContent(new { email = Email, password = Password });
      var msg = await Sender.SendAsync(Builder, Token).DefaultAwait();
      var result = await msg.Content.ReadAsStringAsync(Token).DefaultAwait();
      var dto = ApiClientSerializer.Instance.Deserialize<LoginResponseJson>(result);
      if(ApiClientTokens.FromLoginResponseJson(dto, Email) is { } AccessToken)
      {
        ret = await FromAccessTokenAsync(AccessToken, Shard, Token).DefaultAwait();
      }
      else
      {
        // The message is the first non-blank of the server's error text and "Login Failed".
        throw new InvalidCredentialException(new[] { dto?.Error, "Login Failed" }.WhereIsNotBlank().Coalesce());
      }
    }
    return ret;
  }
  public static async Task<ApiClient?> FromAccessTokenAsync(
    ApiClientToken AccessToken,
    CancellationToken Token = default)
  {
    ApiClient? ret = default;
    // The loop keeps going after a success but skips further calls once ret is set, so the first
    // shard in Shards.All order that accepts the token wins.
    foreach(var i in Shards.All)
    {
      if(ret == default)
      {
        ret = await FromAccessTokenAsync(AccessToken, i, Token).DefaultAwait();
      }
    }
    return ret;
  }
  public static async Task<ApiClient?> FromAccessTokenAsync(
    ApiClientToken AccessToken,
    Shard Shard,
    CancellationToken Token = default)
  {
    ApiClient? ret = default;
    if(AccessToken != default && Shard != default)
    {
      var Sender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClientFactory.Create());
      try
      {
        var tret = new ApiClient(
          Shard,
          AccessToken,
          Sender);
        // Only the first team is probed; the other teams are not checked.
        var ky = AccessToken.Teams.EmptyIfNull().FirstOrDefault();
        if(ky != default)
        {
          var sc = tret.Scopes.TryGetValue(ky);
          if(sc != default)
          {
            // Listing teams acts as the credential check, and an empty list counts as failure.
            var lst = await sc.Team.ListAsync(Token).DefaultAwait();
            if(lst.Any())
            {
              ret = tret;
            }
          }
        }
      }
      catch(Exception X)
      {
        // Any exception while probing, such as a network or parsing failure, is swallowed and
        // gives null instead of propagating.
        X.Ignore();
      }
    }
    return ret;
  }
}
