/*
 * Two extension methods on Shard log a user in with a user name and password, and the records
 * below hold the JSON they read or return. AuthorizeUser1Async posts the two values as a form to
 * ApiHost1, catches the response cookies in a CookieContainer, and uses the body only to check for
 * a non-blank user.uid. After that check it returns the first cookie whose name starts with the
 * session prefix. AuthorizeUser2Async posts the same values as JSON to ApiHost2 and returns the
 * deserialized body, which holds the user id, the user name and the access and refresh tokens. The
 * internal Raw records serve only the uid check. Both methods return null when the shard is null
 * or either credential is blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// Authorizes users at a shard.
/// </summary>
public static class AuthenticationEndpoint
{
    /// <summary>
    /// Get an authorized session, using the cookie session method.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="UserName"></param>
    /// <param name="Password"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static async Task<AuthResponse1Json?> AuthorizeUser1Async([CanBeNull] this Shard Shard, [CanBeNull] string UserName, [CanBeNull] string Password, CancellationToken Token = default)
    {
        AuthResponse1Json? ret = null;

        // If the shard is null or a credential is blank, no request is sent and the method returns
        // null without throwing.
        if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            Dictionary<string, string> formvalues = new()
            {
                { WwwFormUrlEncodedNames.UserName, UserName },
                { WwwFormUrlEncodedNames.Password, Password }
            };

            DateTimeOffset timeoffset = DateTimeOffset.Now;
            // A new container is made on each call, so sessions never carry over between calls.
            // The handler stores Set-Cookie headers here, and the cookie lookup below reads them.
            CookieContainer cookies = new();

            // The handler is disposed at the end of this block, so the request, the body read and
            // the cookie lookup must all happen inside it.
            using (SocketsHttpHandler httpclient = HttpClientHandlers.Create())
            {
                httpclient.CookieContainer = cookies;

                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> sender = httpclient.SendUsingHttpClient();

                Dictionary<string, string> values = formvalues.ToDictionary();

                // The URI string is kept because the cookie lookup below asks the container for
                // cookies that match this same address.
                string uri = Shard.ApiHost1.AbsoluteUri(AuthControllerActions.AuthorizeUser);

                IHttpRequestMessageBuilder builder = HttpRequestMessageBuilders.Default.HttpPost().Uri(uri).FormContent(values);

                // The status code is not checked. Any body is parsed, and a failed login yields
                // null only because its body lacks user.uid.
                string json = await (await sender.SendAsync(builder, Token)).Content.ReadAsStringAsync(Token);

                // The cast throws InvalidCastException if the shared serializer instance is
                // another type. A missing "user" object or "uid" ends the chain as null.
                string? uid = ((ConfiguredJsonSerializer)CustomJsonSerializer.Instance).Deserialize<AuthResponse1JsonRaw>(json)?.User?.Uid;

                // The uid acts only as a success marker and is not part of the result.
                if (uid is not null && uid.IsNotBlank())
                {
                    // GetCookies returns the cookies that apply to this URI, and the first one
                    // whose name has the prefix wins. For example, with cookies "a" and
                    // "<prefix>X", the method picks "<prefix>X".
                    Cookie? cookie = cookies.GetCookies(new Uri(uri)).Where(x => x.Name.AsText().StartsWith(ApiClientTokenNames.SessionCookiePrefix)).FirstOrDefault();

                    string? name = cookie?.Name;

                    // Both a name and a value are needed, because the result record marks both
                    // members as required.
                    if (name is not null)
                    {
                        string? value = cookie?.Value;

                        if (value is not null)
                        {
                            ret = new AuthResponse1Json { CookieName = name, CookieValue = value };
                        }
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Get an authorized session, using the tokens method.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="UserName"></param>
    /// <param name="Password"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static async Task<AuthResponse2Json?> AuthorizeUser2Async([CanBeNull] this Shard Shard, [CanBeNull] string UserName, [CanBeNull] string Password, CancellationToken Token = default)
    {
        AuthResponse2Json? ret = null;

        if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            Dictionary<string, string> formvalues = new()
            {
                { WwwFormUrlEncodedNames.UserName, UserName },
                { WwwFormUrlEncodedNames.Password, Password }
            };

            DateTimeOffset timeoffset = DateTimeOffset.Now;

            // Unlike the first method, no cookie container is attached and no handler is created
            // or disposed here.
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> sender = HttpRequestMessageSenders.SendUsingHttpClient();

            Dictionary<string, string> values = formvalues.ToDictionary();

            string uri = Shard.ApiHost2.AbsoluteUri(AuthControllerActions.AuthenticateUser);

            // The same credentials are sent as a JSON body instead of form fields.
            IHttpRequestMessageBuilder builder = HttpRequestMessageBuilders.Default.HttpPost().Uri(uri).JsonContent(values);

            string json = await (await sender.SendAsync(builder, Token)).Content.ReadAsStringAsync(Token);

            // Whatever the serializer returns is passed straight back, so a non-null result can
            // still carry null members.
            ret = ((ConfiguredJsonSerializer)CustomJsonSerializer.Instance).Deserialize<AuthResponse2Json>(json);
        }

        return ret;
    }
}

/// <summary>
/// This is the result of AuthorizeUser1Async, the name and value of the session cookie. Both are
/// required at construction.
/// </summary>
public record AuthResponse1Json : JsonRecord
{
    #region Instance values

#pragma warning disable CA5394
    [JsonPropertyName("CookieName")]
    public required string            CookieName { get; init; }
    [JsonPropertyName("CookieValue")]
    public required string            CookieValue { get; init; }
#pragma warning restore CA5394

    #endregion
    #region DisplayRecord

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();

        stringBuilder.Append(nameof(AuthResponse1Json));
        stringBuilder.Append(" { ");

        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // Name and value are joined by ", ". For example, "s1" and "abc" give "AuthResponse1Json {
        // <base>, s1, abc }".
        builder.Append(this.CookieName);
        builder.Append(", ");
        builder.Append(this.CookieValue);
        return true;
    }

    #endregion
}

/// <summary>
/// This is the internal shape of the cookie-login body. AuthorizeUser1Async uses it only to reach
/// user.uid.
/// </summary>
internal record AuthResponse1JsonRaw : JsonRecord
{
    #region Instance values

#pragma warning disable CA5394
    [JsonPropertyName("user")]
    public AuthResponse1JsonRawUser? User { get; init; }
#pragma warning restore CA5394

    #endregion
    #region DisplayRecord

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(AuthResponse1JsonRaw));
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // StringBuilder.Append(object) adds nothing for a null User, so the text ends right after
        // the separator.
        builder.Append(this.User);
        return true;
    }

    #endregion
}

/// <summary>
/// This is the nested "user" object. Only its "uid" is mapped.
/// </summary>
internal record AuthResponse1JsonRawUser : JsonRecord
{
#pragma warning disable CA5394
    [JsonPropertyName("uid")]
    public string? Uid { get; init; }
#pragma warning restore CA5394

    #region DisplayObject

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display uses Uid as the identifier.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Id.Add(this.Uid);
    }

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(AuthResponse1JsonRawUser));
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(this.Uid);
        return true;
    }

    #endregion
}

/// <summary>
/// This is the token-login body mapped by AuthorizeUser2Async. It derives from DisplayRecord rather
/// than JsonRecord, and the JSON names come from the attributes.
/// </summary>
public record AuthResponse2Json : DisplayRecord
{
    #region Instance values

#pragma warning disable CA5394
    [JsonPropertyName("userId")]
    public long?                  User_Id            { get; init; }
    [JsonPropertyName("username")]
    public string?                User_Name          { get; init; }
    [JsonPropertyName("token")]
    public AuthResponseJsonToken? Token              { get; init; }
#pragma warning restore CA5394

    #endregion
    #region DisplayObject

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows the user id and name but not the token.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Id.Add(this.User_Id)
                   .Data.Add(this.User_Name);
    }

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(AuthResponse2Json));
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // The nullable id is boxed to object, so null adds nothing. An empty body prints as
        // "AuthResponse2Json { <base>, , ,  }".
        builder.Append(this.User_Id);
        builder.Append(", ");
        builder.Append(this.User_Name);
        builder.Append(", ");
        builder.Append(this.Token);
        return true;
    }

    #endregion
}

/// <summary>
/// This holds the pair of tokens inside the "token" object of the token-login body.
/// </summary>
public record AuthResponseJsonToken : DisplayRecord
{
    #region Instance values

#pragma warning disable CA5394
    [JsonPropertyName("accessToken")]
    public string? AccessToken { get; init; }
    [JsonPropertyName("refreshToken")]
    public string? RefreshToken { get; init; }
#pragma warning restore CA5394

    #endregion
    #region DisplayObject

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only AccessToken appears in the debugger display. RefreshToken appears only in ToString.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(this.AccessToken);
    }

    // <inheritdoc />
    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(nameof(AuthResponseJsonToken));
        stringBuilder.Append(" { ");
        if (this.PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // Both tokens are appended as they are, separated by ", ", and a null token adds nothing.
        builder.Append(this.AccessToken);
        builder.Append(", ");
        builder.Append(this.RefreshToken);
        return true;
    }

    #endregion
}
