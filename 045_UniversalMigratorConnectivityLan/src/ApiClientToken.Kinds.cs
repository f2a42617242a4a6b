/*
 * Defines two token records that put an access token on outgoing requests through
 * AddAuthorizationBearer, and a factory that picks which record to build from an authentication
 * response. RefreshApiClientToken also carries the refresh token next to the access token, while
 * BearerApiClientToken holds only the access token. Both records write their own ToString and
 * PrintMembers, so their text form chains onto whatever ApiClientToken prints.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;
/// <summary>LandeDex API Authorization token using OAuth2 bearer format.</summary>
public record BearerApiClientToken : ApiClientToken
{
    /// <summary>
    /// Produces "BearerApiClientToken { ... }", with a space before the closing brace only when
    /// PrintMembers wrote something.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(BearerApiClientToken));
        sb.Append(" {");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base record's members come first, and the comma is added only when the base reports
        // that it printed any, so with none the body starts directly with Value.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Value)); builder.Append(" = "); builder.Append($"{Value}");
        return true;
    }

    [Required]
    public required string Value { get; init; }

    /// <param name="Target">the request object this authorization class should configure</param>
    [SuppressMessage("Code Analysis", "RSEXPERIMENTAL002", Justification = ".AddAuthorizationBearer()")]
    public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) =>
        Target.AddAuthorizationBearer(Value);

    /// <summary>
    /// Copy constructor used by with-expressions; SetsRequiredMembers tells the compiler that Value
    /// is set here, so clones need no object initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected BearerApiClientToken(BearerApiClientToken original) : base(original)
    {
        Value = original.Value;
    }
    /// <summary>
    /// Because Value is required, callers of this constructor must set it in an object initializer,
    /// as FromAccessToken does.
    /// </summary>
    public BearerApiClientToken()
    { }
}

/// <summary>LandeDex API Authorization token using OAuth2 with refresh tokens.</summary>
public record RefreshApiClientToken : ApiClientToken
{
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(RefreshApiClientToken));
        sb.Append(" {");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

		const string key_Value = "Value";
        builder.Append(nameof(RefreshToken)); builder.Append(" = "); builder.Append($"{RefreshToken}");
        builder.Append(", "); builder.Append(key_Value); builder.Append(" = "); builder.Append($"{Value}");
        return true;
    }

    [Required]
    public required string RefreshToken { get; init; }
    [Required]
    public required string Value { get; init; }

    /// <param name="Target">the request object this authorization class should configure</param>
    [SuppressMessage("Code Analysis", "RSEXPERIMENTAL002", Justification = ".AddAuthorizationBearer()")]
    public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) =>
        Target.AddAuthorizationBearer(Value);

    /// <summary>
    /// Copies both required strings, so a with-clone keeps the refresh and access tokens together.
    /// </summary>
    [SetsRequiredMembers]
    protected RefreshApiClientToken(RefreshApiClientToken original) : base(original)
    {
        RefreshToken = original.RefreshToken;
        Value = original.Value;
    }
    public RefreshApiClientToken() : base()
    { }
}

public static class ApiClientTokens
{
    /// <summary>Conversion method from an OAuth authentication response to token instance.</summary>
    public static ApiClientToken? Create(AuthResponseJson? Input)
    {
        // Prefers the refresh form: both tokens must pass IsNotBlank for a RefreshApiClientToken.
        // Otherwise an access token alone gives a BearerApiClientToken, and a null input or a
        // failing access token gives null. For example, an empty Refresh_Token with a non-blank
        // Access_Token yields a bearer token.
        ApiClientToken? ret = null;
        if ((Input?.Refresh_Token is {} refresh_token) &&
            (Input?.Access_Token is {} access_token) &&
            refresh_token.IsNotBlank() && access_token.IsNotBlank())
        {
            ret = FromRefreshToken(refresh_token, access_token);
        }
        else if ((Input?.Access_Token is {} acccess_token) &&
                 acccess_token.IsNotBlank())
        {
            ret = FromAccessToken(acccess_token);
        }
        return ret;
    }

    public static BearerApiClientToken? FromAccessToken(string AccessToken)
    {
        BearerApiClientToken? ret = null;
        // Returns null rather than build a token whose required Value fails IsNotBlank.
        if (AccessToken.IsNotBlank())
            ret = new BearerApiClientToken() { Value = AccessToken };
        return ret;
    }
    public static RefreshApiClientToken? FromRefreshToken(string RefreshToken, string AccessToken)
    {
        RefreshApiClientToken? ret = null;
        // Both values must pass IsNotBlank, otherwise the result is null.
        if (RefreshToken.IsNotBlank() && AccessToken.IsNotBlank())
            ret = new RefreshApiClientToken()
            {
                RefreshToken = RefreshToken,
                Value = AccessToken,
            };
        return ret;
    }
}
