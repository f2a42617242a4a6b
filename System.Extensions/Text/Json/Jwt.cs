using System.Buffers.Text;

namespace System.Text.Json;

/// <summary>
/// The claims of a JSON Web Token, read from its payload (the base64url JSON between the first and
/// second dot) without checking the signature. A token that cannot be read has no claims.
/// </summary>
public sealed class Jwt
{
	private JsonElement? Payload { get; }

	private Jwt(JsonElement? Payload) => this.Payload = Payload;

	public static Jwt Parse(string? Token)
	{
		JsonElement? Payload = null;

		if (Token?.Split('.') is { Length: >= 2 } Parts)
		{
			try
			{
				using var Document = JsonDocument.Parse(Base64Url.DecodeFromChars(Parts[1]));
				if (Document.RootElement.ValueKind == JsonValueKind.Object)
					Payload = Document.RootElement.Clone();
			}
			catch (FormatException)
			{
			}
			catch (JsonException)
			{
			}
		}

		return new(Payload);
	}

	/// <summary>
	/// The expiry (the "exp" claim, seconds since 1970-01-01 UTC), or null when the token has none.
	/// </summary>
	public DateTimeOffset? TryGetExp()
		=> Payload is { } Claims && Claims.TryGetProperty("exp", out var Exp) && Exp.ValueKind == JsonValueKind.Number && Exp.TryGetInt64(out var Seconds)
			? DateTimeOffset.FromUnixTimeSeconds(Seconds)
			: null;
}
