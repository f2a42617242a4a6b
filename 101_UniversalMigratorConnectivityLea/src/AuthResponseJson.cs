namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// The answer of a sign-in: the tokens, or the reason it failed; the cookies and the code verifier
/// that went with the request are kept beside it for later sign-ins.
/// </summary>
public record AuthResponseJson : JsonRecord
{
	public string? Access_Token { get; init; }

	public string? Refresh_Token { get; init; }

	public string? Token_Type { get; init; }

	public string? Expires_In { get; init; }

	/// <summary>
	/// When the access token runs out; the end of time when the answer names no lifetime.
	/// </summary>
	[JsonIgnore]
	public DateTimeOffset Expires_At { get; init; } = DateTimeOffset.MaxValue;

	public string? Message { get; init; }

	public string? Error { get; init; }

	public string? Error_Description { get; init; }

	[JsonIgnore]
	public string? Code_Verifier { get; init; }

	[JsonIgnore]
	public string? Cookie_DeviceId { get; init; }

	[JsonIgnore]
	public string? Cookie_LeapAuth { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Token_Type)
			.Data.Add(Error, Message)
			.Postfix.Add(Expires_At);
}

public static class AuthResponseJsons
{
	/// <summary>
	/// The answer read from its JSON text; Expires_At is Now plus Expires_In seconds when Expires_In
	/// is a whole number, e.g. "3600" at 12:00 gives 13:00. The code verifier of the request is
	/// kept with it. Null for a blank or null text.
	/// </summary>
	public static AuthResponseJson? Deserialize(string? Input, DateTimeOffset Now, string? Code_Verifier = null)
	{
		AuthResponseJson? ret = null;

		if (Input.IsNotBlank() && ConfiguredJsonSerializers.Default.Deserialize<AuthResponseJson>(Input!) is { } Response)
		{
			ret = Response with { Code_Verifier = Code_Verifier };
			if (Response.Expires_In.Parse().AsLong().TryGetValue() is long Seconds)
				ret = ret with { Expires_At = Now.AddSeconds(Seconds) };
		}

		return ret;
	}

	/// <summary>
	/// An answer that carries an access token and no error.
	/// </summary>
	public static bool IsValid(AuthResponseJson? Input)
		=> Input is not null && Input.Access_Token.IsNotBlank() && Input.Error.IsBlank();
}
