using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Cookie and header names used when applying client tokens to the API.
/// </summary>
public static class ApiClientTokenNames
{
  #region Public

  /// <summary>
  /// The web-client user session token. Stored in the <c>imToken</c> cookie.
  /// </summary>
  /// <example>"imToken" = "{00000000-0000-0000-0000-000000000000}"</example>
  public static string imToken { get; } = @"imToken";

  /// <summary>
  /// The authenticated username. Stored in the <c>imUserIdentity</c> cookie.
  /// </summary>
  public static string imUserIdentity { get; } = @"imUserIdentity";

  /// <summary>
  /// The username and internal user identifier associated with session key <see cref="imToken"/>. Stored in the <c>imUserInfo</c> cookie.
  /// </summary>
  public static string imUserInfo { get; } = @"imUserInfo";

  /// <summary>
  /// The imCC session key associated with session key <see cref="imToken"/>. Stored in the <c>imccSessionToken</c> cookie.
  /// </summary>
  public static string imccToken { get; } = @"imccSessionToken";

  /// <summary>
  /// The cross-site request forgery token used when the <see cref="imToken" /> is authenticated via a cookie header. Stored in the <c>imAuth</c> cookie.
  /// </summary>
  public static string XsrfToken_Cookie { get; } = @"imAuth";

  /// <summary>
  /// The cross-site request forgery token used when the <see cref="imToken" /> is authenticated via a request header.
  /// </summary>
  public static string XsrfToken_Header { get; } = @"X-SessionToken";

  /// <summary>
  /// The legacy iLPA API cookie token. Stored in the <c>AuthToken</c> cookie. (!)
  /// </summary>
  public static string AuthToken { get; } = @"AuthToken";

  /// <summary>
  /// Names of cookies normally associated with a webclient.
  /// </summary>
  public static ImmutableHashSet<string> Cookies { get; } = new string[]
  {
    imToken,
    imUserIdentity,
    imUserInfo,
    imccToken,
    XsrfToken_Cookie,
    AuthToken
  }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
  #endregion Public
}
