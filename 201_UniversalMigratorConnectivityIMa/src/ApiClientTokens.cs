/*
 * Builds ApiClientToken instances from a raw OAuth access token, an authentication response, or
 * cookie-style name/value pairs. Each factory returns null when the essential value is blank.
 * FromDictionary builds in layers: it first needs the base user cookies, then upgrades that result
 * when an imcc or AuthToken value is also present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Factory methods for <see cref="ApiClientToken"/> values.
/// </summary>
public static class ApiClientTokens
{
  /// <summary>
  /// A missing expiry becomes DateTimeOffset.MaxValue, which the refresh service treats as never
  /// due.
  /// </summary>
  public static OAuthApiClientToken? FromAccessToken(string? AccessToken, string? RefreshToken = null, DateTimeOffset? ExpiresAt = null)
  {
    var result = default(OAuthApiClientToken);

    if (StringExtensions_NullAndEmpty.IsNotBlank(AccessToken))
    {
      result = new OAuthApiClientToken
      {
        AuthToken = AccessToken,
        RefreshToken = RefreshToken,
        Expires_At = ExpiresAt ?? DateTimeOffset.MaxValue
      };
    }

    return result;
  }

  /// <summary>
  /// Creates a new instance of the <see cref="OAuthApiClientToken"/> object populated with values from a <see cref="AuthResponseJson"/> object.
  /// </summary>
  public static OAuthApiClientToken? Create(AuthResponseJson? Input)    
  {
    var result = default(OAuthApiClientToken);

    // Same null-on-blank rule as FromAccessToken, and a missing Expires_At also maps to MaxValue.
    if (Input?.Access_Token is string access && access.IsNotBlank())
    {
      result = new OAuthApiClientToken
      {
        AuthToken = access,
        RefreshToken = Input.Refresh_Token,
        Expires_At = Input.Expires_At ?? DateTimeOffset.MaxValue
      };
    }

    return result;
  }
  /// <summary>
  /// Creates a new instance of the <see cref="ApiClientToken"/> object from name-value pairs.
  /// </summary>
  public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
  {
    var result = default(ApiClientToken);

    // string.Equals compares ordinally and case-sensitively, unlike the case-insensitive Cookies
    // set. Each lookup rescans the whole sequence.
    var imToken = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.imToken)).Select(x => x.Value).Coalesce();
    var imUserInfo = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.imUserInfo)).Select(x => x.Value).Coalesce();
    var imUserIdentity = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.imUserIdentity)).Select(x => x.Value).Coalesce();
    var XsrfToken = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.XsrfToken_Cookie)).Select(x => x.Value).Coalesce();
    var imccToken = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.imccToken)).Select(x => x.Value).Coalesce();
    var AuthToken = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.AuthToken)).Select(x => x.Value).Coalesce();

    // Cookie tokens
    {
      // imToken, imUserInfo and XsrfToken must all be non-blank, but imUserIdentity may be blank.
      // Otherwise result stays null, the later steps do nothing and the method returns null.
      if (result is null
        && imToken.IsNotBlank()
        && imUserInfo.IsNotBlank()
        && XsrfToken.IsNotBlank())
      {
        result = new UserApiClientToken
        {
          imToken = imToken,
          imUserIdentity = imUserIdentity,
          imUserInfo = imUserInfo,
          XsrfToken = XsrfToken
        };
      }
    }

    // imccToken
    {
      if (result is UserApiClientToken cook1
        && imccToken.IsNotBlank())
      {
        result = new ImccApiClientToken
        {
          imToken = cook1.imToken,
          imUserIdentity = cook1.imUserIdentity,
          imUserInfo = cook1.imUserInfo,
          XsrfToken = cook1.XsrfToken,

          imccToken = imccToken
        };
      }
    }

    // AuthToken
    {
      // An ImccApiClientToken also matches this pattern, so with both imccToken and AuthToken
      // present the result is an AuthApiClientToken without the imcc value.
      if (result is UserApiClientToken cook2
        && AuthToken.IsNotBlank())
      {
        result = new AuthApiClientToken
        {
          imToken = cook2.imToken,
          imUserIdentity = cook2.imUserIdentity,
          imUserInfo = cook2.imUserInfo,
          XsrfToken = cook2.XsrfToken,

          AuthToken = AuthToken
        };
      }
    }

    return result;
  }
}
