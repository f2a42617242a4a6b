/*
 * Defines the token records that attach credentials to an outgoing HttpRequestMessage. OAuth
 * tokens send one header, and user tokens send session cookies plus an XSRF header. The imcc and
 * AuthToken variants add one more cookie before delegating to the user token. Each ApplyToAsync
 * ends by calling its base implementation, so a derived token's additions come before the
 * inherited ones.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// OAuth-based token for Work API clients. ("iManage OAuth 2.0 Token")
/// </summary>
public record OAuthApiClientToken
  : ApiClientToken
 ,IEquatable<OAuthApiClientToken>
{
  #region Members

  public required string AuthToken { get; init; }
  public required string RefreshToken { get; init; }
  public required DateTimeOffset Expires_At { get; init; }
  public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
  {
    // The OAuth access token goes in a request header named AuthToken, not in a cookie.
    Target.Headers.Add(ApiClientTokenNames.AuthToken, AuthToken);

    return base.ApplyToAsync(Target, Token);
  }

  #endregion Members
}

public record UserApiClientToken
  : ApiClientToken
 ,IEquatable<UserApiClientToken>
{
  #region Members
  public required string imToken { get; init; }
  public required string imUserIdentity { get; init; }
  public required string imUserInfo { get; init; }
  public required string XsrfToken { get; init; }
  public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
  {
    Target.AddCookie(new[]
    {
      (ApiClientTokenNames.imToken, this.imToken),
      (ApiClientTokenNames.imUserIdentity, this.imUserIdentity),
      (ApiClientTokenNames.imUserInfo, this.imUserInfo),

      (ApiClientTokenNames.XsrfToken_Cookie, this.XsrfToken)
    },
      Encode: true);

    // The XSRF value is sent twice: as the imAuth cookie and as the X-SessionToken header.
    Target.Headers.Add(ApiClientTokenNames.XsrfToken_Header, this.XsrfToken);

    return base.ApplyToAsync(Target, Token);
  }
  #endregion Members
}

public record AuthApiClientToken
  : UserApiClientToken
,IEquatable<AuthApiClientToken>
{
  #region Members

  public required string AuthToken { get; init; }
  public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
  {
    // Only the AuthToken cookie is added here. The base call then adds the four user cookies and
    // the XSRF header.
    Target.AddCookie(new[]
    {
      (ApiClientTokenNames.AuthToken, this.AuthToken)
    },
      Encode: true);

    return base.ApplyToAsync(Target, Token);
  }

  #endregion Members
}

public record ImccApiClientToken
  : UserApiClientToken
  , IEquatable<ImccApiClientToken>
{
  #region Members

  public required string imccToken { get; init; }
  public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
  {
    // As in AuthApiClientToken, the imcc cookie is added before the inherited user cookies.
    Target.AddCookie(new[]
    {
      (ApiClientTokenNames.imccToken, this.imccToken)
    }, Encode: true);

    return base.ApplyToAsync(Target, Token);
  }

  #endregion Members
}
