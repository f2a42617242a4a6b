namespace Framework.Authentication.Proxy.Local;

/// <summary>
/// The address on this machine where a browser sign-in ends: the sign-in queue listens here, so a
/// service can register it as its redirect address.
/// </summary>
public static class LocalHost
{
	public const string Uri = "http://localhost:48127/";
}
