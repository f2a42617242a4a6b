/*
 * Token record holding an auth token, a refresh token and an expiry. Applying it to a request adds
 * an authorization header built from AuthToken, and its text and hash forms cover all three
 * values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
namespace UniversalMigrator.Connectivity.LexWorkplace;

public record OAuthApiClientToken : ApiClientToken
{
    public required string AuthToken { get; init; }

    public required string RefreshToken { get; init; }

    public required DateTimeOffset Expires_At { get; init; }

    public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {
        // The header is set before the base call, which leaves the request unchanged.
        Target.AddAuthorizationHeader(AuthToken);
        return base.ApplyToAsync(Target, Token);
    }

    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append($"{nameof(OAuthApiClientToken)} {Braces.Open}");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Writes a leading separator only when the base printed something, and always returns true, so
    /// ToString adds a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($", ");
        builder.Append($"{nameof(AuthToken)} = {AuthToken}");
        builder.Append($", {nameof(RefreshToken)} = {RefreshToken}");
        builder.Append($", {nameof(Expires_At)} = {Expires_At.ToString()}");
        return true;
    }

    public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), AuthToken, RefreshToken, Expires_At);

    public OAuthApiClientToken() : base()
    {
    }

    [SetsRequiredMembers]
    protected OAuthApiClientToken(OAuthApiClientToken original) : base(original)
    {
        AuthToken = original.AuthToken;
        RefreshToken = original.RefreshToken;
        Expires_At = original.Expires_At;
    }
}
