/*
 * Extension methods that write partner headers onto any HttpHeaders collection, one with a fixed
 * fallback value and one only when a value is present.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace UniversalMigrator.Connectivity.Galnonix;

public static class HttpHeadersExtensions
{
	public static void SetChallengeToken(this HttpHeaders This, string ChallengeToken = null)
	{
		// A null argument falls back to the built-in token, so this header is set on every call.
		var ChallengeTokenValue = ChallengeToken ?? "2c3f7d87-4f16-448a-9724-7ceb915de911";

		This.Set(new Dictionary<string, string>()
		{
			{ "X-PartnerChallengeToken", ChallengeTokenValue }
		}, true);
	}

	public static void SetPartnerId(this HttpHeaders This, string Value = null)
	{
		// Blank or null values leave the headers untouched, so no empty partner id header is sent.
		if (Value.IsNotBlank())
		{
			This.Set(new Dictionary<string, string>()
			{
				{ "X-PartnerId", Value }
			}, true);
		}
	}
}
