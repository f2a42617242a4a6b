/*
 * Signs in to an OAuth authorization server by driving its HTML login and consent pages, then
 * exchanges the authorization code it gets back for an API token. LoginAsync tries the request's
 * applications in order and stops at the first one that yields a token, and GetApiClientAsync
 * wraps that token in an ApiClient. For one application, the steps run in a fixed order on one
 * HTTP client created together with a cookie container. They fetch the authorization URL, post the
 * credentials, scrape the consent page for installations, let a selector pick one, post the grant,
 * and read the code from the resulting URL. Each step returns null when its input is null, so an
 * early failure turns the later steps into no-ops and that application yields no token.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;
using HtmlAgilityPack;
using CYNOVIA.FenviRex.Authentication.Session;
using System.Collections.Immutable;
using static CYNOVIA.FenviRex.Authentication.Session.SessionAuthenticationProvider;

namespace CYNOVIA.FenviRex.Authentication.OAuth;

public static class OAuthAuthenticationProvider
{
    public static async Task<ApiClient?> GetApiClientAsync(OAuthLoginRequest Request)
    {
        ApiClient? ret = null;

        // The pattern only matches a non-null tuple, so a failed login leaves the result null
        // without building a client.
        if(await LoginAsync(Request) is (ApiClientToken Token, Application App)) ret = await ApiClient.FromTokenAsync(App, Token, true);

        return ret;
    }

    public static async Task<(ApiClientToken ApiClientToken, Application Application)?> LoginAsync(OAuthLoginRequest Request)
    {
        (ApiClientToken ApiClientToken, Application Application)? ret = default;

        // A null request skips everything and returns null.
        if(Request is not null) 
        {
            var UserName = Request.UserName;
            var Password = Request.Password;
            var State = Request.State?.ConvertToString().Coalesce();
            // Without a caller-supplied selector, the last installation found on the consent page
            // is used.
            var SelectInstallation = Request.SelectInstallation ?? SelectInstallation_Last;
            var Token = Request.Token;

            // A null application list behaves like an empty one, giving a null result; the loop
            // breaks on the first application that returns a token.
            foreach (var Application in Request.Applications.EmptyIfNull())
            {
                if (await LoginAsyncInternal(Application, UserName, Password, State, SelectInstallation, Token) is ApiClientToken APIToken)
                {
                    ret = (APIToken, Application);
                    break;
                }
            }
        }

        return ret;
    }
    /// <summary>
    /// Requests the application's authorization URL and returns the request URI attached to the
    /// response, which reflects any redirects the client followed; step 2 posts the login form to
    /// that URI. The response status is not checked.
    /// </summary>
    private static async Task<Uri?> Step1_MainUrl(Application App, String? State, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        String MainUrl = AuthorizationUrl.ForApplication(App, State);
        IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders.Default.HttpGet().Uri(MainUrl);
        HttpResponseMessage Response = await Sender.SendAsync(Request, Token);
        return Response.RequestMessage?.RequestUri;
    }
    private static async Task<Uri?> Step2_Login(Uri? MainUri, String UserName, String Password, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        Uri? ret = null;

        if (MainUri is not null)
        {
            // Credentials go as form fields to the page reached in step 1, with an Origin header
            // made from that page's host and an https scheme.
            IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri(MainUri)
                .MessageHeaders("Origin", "https://" + MainUri.Host)
                .FormContent(new Dictionary<String, String>() { ["email_address"] = UserName, ["password"] = Password, ["submitButton"] = "Log in" });

            HttpResponseMessage Response = await Sender.SendAsync(Request, Token);
            // The URI the login post ended on is treated as the consent page; ParseInstall and
            // Step3_Authorize both use it.
            ret = Response.RequestMessage?.RequestUri;
        }

        return ret;
    }
    /// <summary>
    /// Posts the chosen installation's Id under the same field name that ParseInstallOne reads, and
    /// returns the URI reached, whose query is expected to hold the authorization code. Null URI or
    /// null installation gives null without sending anything.
    /// </summary>
    public static async Task<Uri?> Step3_Authorize(Uri? AuthorizeUri, FenviRexInstallation? Install, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        Uri? ret = null;

        if (AuthorizeUri is not null && Install is not null)
        {
            IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri(AuthorizeUri)
                .FormContent(new Dictionary<String, String>() { ["system_login_link_id"] = $"{Install.Id}", ["authbutton"] = "Grant access" });

            HttpResponseMessage Response = await Sender.SendAsync(Request, Token);
            ret = Response.RequestMessage?.RequestUri;
        }

        return ret;
    }
    private static async Task<ApiClientToken?> LoginAsyncInternal(Application Application, String UserName, String Password, String? State, Func<ImmutableArray<FenviRexInstallation>, Task<FenviRexInstallation?>> SelectInstallation, CancellationToken Token = default)
    {
        ApiClientToken? ret = null;

        if (Application is not null)
        {
            Application App = Application;
            HttpClient Client;
            CookieContainer Cookies;

            CreateHttpClient(out Client, out Cookies);

            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender = CreateMessageSender(Client);

            Uri? MainUrl = await Step1_MainUrl(App, State, Sender, Token);

            Uri? AuthorizeUrl = await Step2_Login(MainUrl, UserName, Password, Sender, Token);

            ImmutableArray<FenviRexInstallation> Installations = await ParseInstall(AuthorizeUrl, Sender, Token);

            // The selector runs even on an empty list; the default one then returns null, so step
            // 3 sends nothing and no token is requested.
            FenviRexInstallation? UserInstallation = await SelectInstallation(Installations);

            Uri? ApprovalUrl = await Step3_Authorize(AuthorizeUrl, UserInstallation, Sender, Token);

            if (ApprovalUrl is not null)
            {
                // If the query has no code parameter, an empty string is still passed to the token
                // exchange.
                String? Code = HttpUtility.ParseQueryString(ApprovalUrl?.Query ?? "")["code"] ?? "";

                ret = await AuthenticationEndpoint.GetTokenAsync(App, Code, Token);
            }
        }

        return ret;
    }
    /// <summary>
    /// Fetches the consent page and parses it into installations; a null URL or a page with neither
    /// layout gives an empty array, never null.
    /// </summary>
    private static async Task<ImmutableArray<FenviRexInstallation>> ParseInstall(Uri? AuthorizeUrl, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        ImmutableArray<FenviRexInstallation>? ret = null;

        if (AuthorizeUrl is not null)
        {
            IHttpRequestMessageBuilder Request = HttpRequestMessageBuilders.Default.HttpGet().Uri(AuthorizeUrl);
            HttpResponseMessage Response = await Sender.SendAsync(Request, Token);
            // Reading the body uses CancellationToken.None, so only the request itself honours the
            // caller's token.
            String Html = await Response.Content.ReadAsStringAsync(CancellationToken.None);

            HtmlDocument Doc = new();
            Doc.LoadHtml(Html);

            ret = ParseInstall(Doc);
        }

        return ret ?? [];
    }
    private static ImmutableArray<FenviRexInstallation>? ParseInstall(HtmlDocument Doc)
    {
        // The single-installation form is tried first; the list of choices is only parsed when no
        // numeric hidden id is found.
        return ParseInstallOne(Doc) ?? ParseInstallMany(Doc);
    }
    private static ImmutableArray<FenviRexInstallation>? ParseInstallOne(HtmlDocument Doc)
    {
        ImmutableArray<FenviRexInstallation>? ret = null;

        HtmlNode? DataIdNode = Doc.DocumentNode.SelectSingleNode("//input[@name='system_login_link_id']");

        if (DataIdNode is not null)
        {
            HtmlNode DataId = DataIdNode;

            var InstalledId = DataId.GetAttributeValue("value", "");

            // A missing or non-numeric value returns null, which sends ParseInstall on to
            // ParseInstallMany.
            if (InstalledId is not null && InstalledId.Parse().AsLong().TryGetValue(out Int64 DataIdValue))
            {
                ret =
                [
                    new FenviRexInstallation()
                        {
                            Id = DataIdValue,
                            Description = "Default",
                        },
                ];
            }
        }

        return ret;
    }
    private static ImmutableArray<FenviRexInstallation>? ParseInstallMany(HtmlDocument Doc)
    {
        ImmutableArray<FenviRexInstallation>? ret = null;

        // The XPath compares the whole class attribute, so a div with extra classes besides
        // choices is not matched.
        HtmlNode? ChoicesNode = Doc.DocumentNode.SelectSingleNode("//div[@class='choices']");

        // Splits text such as 'Firm (K1)' into Key 'Firm ' and Value 'K1'; the greedy key means
        // that in 'A (b) (c)' the last parenthesised group, 'c', becomes the value.
        Regex KeyValuePairParser = new Regex("(?<Key>.*)\\((?<Value>.*)\\)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        if (ChoicesNode is not null)
        {
            List<FenviRexInstallation> Data = [];
            // HtmlAgilityPack returns null rather than an empty collection when nothing matches,
            // hence the empty fallback.
            foreach (var Choice in ChoicesNode.SelectNodes("div[@data-id]") ?? Enumerable.Empty<HtmlNode>())
            {
                var Id = Choice.GetAttributeValue("data-id", "").Parse().AsLong().TryGetValue();
                // Choices whose data-id is not a number are skipped rather than added with a
                // default Id.
                if (Id is Int64 NonNullId)
                {
                    String OrgAndRole = Choice.SelectSingleNode("div/div")?.InnerText.Coalesce();
                    String UserAndName = Choice.SelectSingleNode("div/b")?.InnerText.Coalesce();

                    FenviRexInstallation Item = new()
                    {
                        Id = NonNullId,
                    };

                    // The first div/div line supplies Description and OrgKey; when it doesn't
                    // match the pattern those fields keep their defaults.
                    if (OrgAndRole.Parse().AsKeyValues(KeyValuePairParser).GetValue() is ImmutableList<KeyValuePair<String, String>> OrgPair && OrgPair.Count > 0)
                    {
                        KeyValuePair<String, String> KV = OrgPair.FirstOrDefault();
                        Item = Item with
                        {
                            Description = KV.Key,
                            OrgKey = KV.Value,
                        };
                    }

                    // The bold line is split the same way into User and Role.
                    if (UserAndName.Parse().AsKeyValues(KeyValuePairParser).GetValue() is ImmutableList<KeyValuePair<String, String>> OrgRolePair && OrgRolePair.Count > 0)
                    {
                        KeyValuePair<String, String> KV = OrgRolePair.FirstOrDefault();
                        Item = Item with
                        {
                            User = KV.Key,
                            Role = KV.Value,
                        };
                    }

                    Data.Add(Item);
                }
            }

            // A choices container with no usable entries yields an empty array, so ParseInstall
            // does not treat it as a missing layout.
            ret = Data.ToImmutableArray();
        }

        return ret;
    }
    public static Task<FenviRexInstallation?> SelectInstallation_Last(ImmutableArray<FenviRexInstallation> Items)
    {
        // An empty list gives a null result.
        return Task.FromResult(Items.LastOrDefault());
    }
    public static Func<ImmutableArray<FenviRexInstallation>, Task<FenviRexInstallation?>> SelectInstallationById(Int64 Id)
    {
        // Returns the first installation whose Id is equal; no match gives null.
        return (Items) => Task.FromResult(Items.Where(x => x.Id == Id).FirstOrDefault());
    }
    public static Func<ImmutableArray<FenviRexInstallation>, Task<FenviRexInstallation?>> SelectInstallationByOrgKey(String OrgKey, Boolean AllowDefault = true)
    {
        return (Items) =>
        {
            // The stored OrgKey is trimmed before the comparison, but the OrgKey argument is not.
            var ret = Items.Where(x => x.OrgKey.Trim().AsText().Equals(OrgKey)).FirstOrDefault();

            // With no match and exactly one installation, AllowDefault picks that one; for
            // example, OrgKey 'X' against a single entry keyed 'Y' still selects it.
            if (ret == default && AllowDefault && Items.Length == 1)
            {
                ret = Items.FirstOrDefault();
            }

            return Task.FromResult(ret);
        };
    }

}
