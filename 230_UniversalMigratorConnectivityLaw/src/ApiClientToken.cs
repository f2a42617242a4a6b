/*
 * Defines the access token record and two ways to build one: from name/value pairs such as
 * cookies, or from a parsed sign-in reply. Each builder returns null unless every part is present
 * and not blank.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawcus;

public static class ApiClientTokenNames
{
  public static string Cookie_User_Name { get; } = "user_name";
  public static string Cookie_Access_Token { get; } = "access_token";
  public static string Cookie_Device_Token { get; } = "device_token";
  public static string Cookie_Team { get; } = "Team";
}

public record ApiClientToken : DisplayRecord
{
  public required string User_Name { get; init; }
  public required string Access_Token { get; init; }
  public required string Device_Token { get; init; }
  public required ImmutableArray<string> Teams { get; init; }
}

public static class ApiClientTokens
{
  public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>>? Input)
  {
    ApiClientToken? ret = default;
    // Each of the four values is picked by Coalesce from the pairs with its key in
    // ApiClientTokenNames; a null input yields no pairs and so a null token.
    var UserName = Input.EmptyIfNull()
        .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_User_Name))
        .Select(x => x.Value).Coalesce();
    var Access = Input.EmptyIfNull()
        .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_Access_Token))
        .Select(x => x.Value).Coalesce();
    var Device = Input.EmptyIfNull()
        .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_Device_Token))
        .Select(x => x.Value).Coalesce();
    var Team = Input.EmptyIfNull()
        .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_Team))
        .Select(x => x.Value).Coalesce();
    if(UserName.IsNotBlank())
    {
      // The user name may arrive percent-encoded, for example "a%40b" becomes "a@b".
      UserName = Uri.UnescapeDataString(UserName);
    }
    if(UserName.IsNotBlank() && Access.IsNotBlank() && Device.IsNotBlank() && Team.IsNotBlank())
    {
      ret = new()
      {
        Access_Token = Access,
        Device_Token = Device,
        User_Name = UserName,
        Teams = [Team],
      };
    }
    return ret;
  }

  public static ApiClientToken? FromLoginResponseJson(LoginResponseJson? This, string UserName)
  {
    ApiClientToken? ret = default;
    if(This is not null)
    {
      if(This.Access_Token is { } AccessToken && AccessToken.IsNotBlank())
      {
        if(This.Device is { } DeviceToken && DeviceToken.IsNotBlank())
        {
          // Blank team names are dropped; a reply whose team names are all blank yields null.
          var Tms = This.Teams.EmptyIfNull().Select(x => x.Name).WhereIsNotBlank().ToImmutableArray();
          if(Tms.Any() && UserName.IsNotBlank())
          {
            ret = new()
            {
              User_Name = UserName,
              Access_Token = AccessToken,
              Device_Token = DeviceToken,
              Teams = Tms,
            };
          }
        }
      }
    }
    return ret;
  }
}
