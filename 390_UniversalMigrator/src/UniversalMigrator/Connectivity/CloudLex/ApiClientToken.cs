/*
 * Request credentials are attached by a token record hierarchy. The base token adds nothing to a
 * request. OAuthApiClientToken adds a subscription-key header, a bearer token and, if present, a
 * cookie. Both types override ToString to print the type name and its members.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.CloudLex;

public abstract record ApiClientToken : DisplayRecord
{
	/// <summary>
	/// The base does nothing, so a derived token that does not override this sends requests without
	/// credentials.
	/// </summary>
	public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }

	public override string ToString()
	{
		StringBuilder builder = new();

		builder.Append(nameof(ApiClientToken));
		builder.Append(" {");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');

		return builder.ToString();
	}
}

public record OAuthApiClientToken : ApiClientToken
{
	public required string AccessToken { get; init; }
	public required string RefreshToken { get; init; }
	public required DateTimeOffset Expires_At { get; init; }

	public required string CookieName { get; init; }
	public required string CookieValue { get; init; }

	public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
	{
		Target.Headers.Add(ApiClientTokenNames.SubscriptionKey, "aec21c1f5cd24b3b8c0bb43ece2af117");
		Target.AddAuthorizationBearer(AccessToken);

		// The cookie is added only when both the name and the value are non-blank.
		if (CookieName.IsNotBlank() && CookieValue.IsNotBlank())
		{
			Target.AddCookie([(CookieName, CookieValue)]);
		}

		return base.ApplyToAsync(Target, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new();

		builder.Append(nameof(OAuthApiClientToken));
		builder.Append(" {");

		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// Writes all five members, including the token and cookie values, as they are. A comma goes
	/// before them only if the base wrote members. Returning true makes ToString add a space before
	/// the closing brace, for example "OAuthApiClientToken { AccessToken = a, …, CookieValue = v
	/// }".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append($"{nameof(AccessToken)} = ");
		builder.Append(AccessToken);
		builder.Append(", ");

		builder.Append($"{nameof(RefreshToken)} = ");
		builder.Append(RefreshToken);
		builder.Append(", ");

		builder.Append($"{nameof(Expires_At)} = ");
		builder.Append(Expires_At.ToString());
		builder.Append(", ");

		builder.Append($"{nameof(CookieName)} = ");
		builder.Append(CookieName);
		builder.Append(", ");

		builder.Append($"{nameof(CookieValue)} = ");
		builder.Append(CookieValue);

		return true;
	}
}

#region Token Names

/// <summary>
/// AccessToken and RefreshToken hold the same name string, so LocalStorage contains that one name
/// twice.
/// </summary>
public static class ApiClientTokenNames
{
	public static string SubscriptionKey { get; } =
		"Ocp-Apim-Subscription-Key";

	public static string AccessToken { get; } =
		"tokenValue";

	public static string RefreshToken { get; } =
		"tokenValue";

	public static string SessionCookiePrefix { get; } =
		"SessionCookie-";

	public static ImmutableArray<string> LocalStorage { get; } =
		[AccessToken, RefreshToken];
}

#endregion
