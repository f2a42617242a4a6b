namespace Framework.Authentication.Proxy.Local;

/// <summary>
/// A sign-in callback that the local host received: the query values of its address, among them
/// the authorization code and the state the sign-in was started with.
/// </summary>
public class AuthAcceptanceEventArgs : EventArgs
{
	public required ILookup<string, string> QueryValues { get; init; }

	public string? Code => QueryValues["code"].FirstOrDefault();

	public string? State => QueryValues["state"].FirstOrDefault();
}
