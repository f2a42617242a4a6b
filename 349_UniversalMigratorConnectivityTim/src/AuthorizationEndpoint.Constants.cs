namespace UniversalMigrator.Connectivity.TimeSolv;

public static partial class AuthorizationEndpoint
{
    // The original values are not in this repository. The scheme is the one the API addresses use
    // (Endpoint<TJson>.EndpointUri); the token path follows the OAuth paths of the other clients
    // and is not known to be the service's; the fallback redirect is the OAuth proxy's, the one the
    // applications list.
    private const string API_SCHEME = "https://";
    private const string API_AUTHORIZATION_PATH = "oauth/token";
    private static string APP_REDIRECT_URI => OAuthProxy.ProxyHosts.Default.RedirectUri;
}
