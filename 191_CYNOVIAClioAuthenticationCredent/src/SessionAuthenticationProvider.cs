/*
 * Helpers for a session-based login: a composed request sender, and parsing of HTML meta tags to
 * find the CSRF parameter name and its token.
 */
using HtmlAgilityPack;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using System.Net.Http.Headers;
using System.Net.Http.Json;

namespace CYNOVIA.Clio.Authentication.Credentials;

public static class SessionAuthenticationProvider
{
    /// <summary>
    /// The HttpClient send is wrapped first to follow redirects, then to retry on exceptions.
    /// </summary>
    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> CreateMessageSender(HttpClient HttpClient) =>
        HttpClient.SendUsingHttpClient().FollowRedirects().RetryOnException<IHttpRequestMessageBuilder, HttpResponseMessage>();
    public static Dictionary<string, string> ExtractMetaNodes(string Html)
    {
        Dictionary<string, string> ret = new(StringComparer.InvariantCultureIgnoreCase);
        HtmlDocument Doc = new ();
        Doc.LoadHtml(Html);

        // SelectNodes returns null when there is no match, so a page without meta tags gives an
        // empty dictionary.
        foreach (var Node in Doc.DocumentNode.SelectNodes("//meta") ?? Enumerable.Empty<HtmlNode>())
        {
            if (Node.Attributes["Name"]?.Value is { } name && Node.Attributes["Content"]?.Value is { } Content)
            {
                // With duplicate names, the last tag wins.
                ret[name] = Content;
            }
        }

        return ret;
    }
    public static Dictionary<string, string> ExtractCsrfToken(string Html)
    {
        Dictionary<string, string> ret = new(StringComparer.InvariantCultureIgnoreCase);
        var ext = ExtractMetaNodes(Html);
        // For example, csrf-param "authenticity_token" and csrf-token "xyz" give
        // {authenticity_token: xyz}. If either tag is missing, the result is empty.
        if (ext.TryGetValue("csrf-param", out var Param) && ext.TryGetValue("csrf-token", out var Value))
        {
            ret[Param] = Value;
        }

        return ret;
    }
}
