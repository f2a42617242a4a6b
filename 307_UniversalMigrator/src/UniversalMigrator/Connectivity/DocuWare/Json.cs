namespace UniversalMigrator.Connectivity.DocuWare;

/// <summary>
/// Field names and values of the token request form; each gives its own name.
/// </summary>
internal static class Json
{
	internal static class Properties
	{
		public static string client_id() => nameof(client_id);
		public static string client_secret() => nameof(client_secret);
		public static string redirect_uri() => nameof(redirect_uri);
		public static string grant_type() => nameof(grant_type);
		public static string code() => nameof(code);
	}

	internal static class Values
	{
		public static string authorization_code() => nameof(authorization_code);
		public static string refresh_token() => nameof(refresh_token);
	}
}
