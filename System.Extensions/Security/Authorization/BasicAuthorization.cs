namespace System.Security.Authorization;

/// <summary>
/// The value of a Basic authorization header: Base64 of "user:password" (UTF-8).
/// </summary>
public static class BasicAuthorization
{
	public static string GetValue(string UserName, string Password) => Base64Encoding.EncodeStringAsString($"{UserName}:{Password}");

	/// <summary>
	/// Null when no credentials can be formed: a blank user name, one holding ':', or no password.
	/// </summary>
	public static string? TryGetValue(string? UserName, string? Password)
		=> UserName.IsBlank() || UserName.Contains(':') || Password is null
			? null
			: GetValue(UserName, Password);
}
