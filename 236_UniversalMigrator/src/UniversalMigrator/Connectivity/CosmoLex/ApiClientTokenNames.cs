/*
 * Holds the key names under which the access and refresh tokens are looked up.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public static class ApiClientTokenNames
{
    public static string AccessToken { get; }
        = /*lang=json,strict*/ "access_token";

    public static string RefreshToken { get; }
        = /*lang=json,strict*/ "refresh_token";
}
