/*
 * Sets the refresh rules. A new token comes from the Token endpoint. If none arrives or it equals
 * the old one, the old token is kept with its expiry moved an hour ahead. The maximum age is one
 * hour, or one minute in debug builds.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static System.TimeSpans;

namespace UniversalMigrator.Connectivity.Tallerel;

public class ApiClientTokenRefreshService( ApiClient ApiClient, TokenResponseJson AccessToken ) : TokenRefreshService<ApiClient, TokenResponseJson>( ApiClient, AccessToken )
{
	protected override async Task<TokenResponseJson?> GetNewTokenAsync( ApiClient ApiClient, TokenResponseJson? OldToken, CancellationToken Token )
	{
		var newToken = await ApiClient.Token.GetAsync( Token ).DefaultAwait()
			?? OldToken;

		if( newToken == OldToken )
		{
			var UnixTimestampMilliseconds = (long)DateTimeOffset.Now
				.AddHours( 1 )
				.ToUnixTimeMilliseconds();

			// Both fields get now plus one hour in Unix milliseconds, so the next refresh falls
			// due an hour later.
			newToken = newToken! with { ExpiresAt = UnixTimestampMilliseconds, SessionExpires = UnixTimestampMilliseconds };
		}

		return newToken ?? throw new InvalidOperationException();
	}

	protected override TimeSpan GetMaxAge()
	{
		TimeSpan ret = OneHour;

		if( Build.IsDebug )
		{
			ret = OneMinute;
		}

		return ret;
	}

	protected override DateTimeOffset GetRefreshDate( TokenResponseJson Token )
	{
		var ret = DateTimeOffset.MaxValue;

		// A missing or non-positive ExpiresAt gives MaxValue, so no refresh falls due from this
		// date.
		if(
			Token.ExpiresAt is { } ExpiresAt
			&& ExpiresAt > 0
		)
		{
			ret = DateTimeOffset.FromUnixTimeMilliseconds( ExpiresAt );
		}

		return ret;
	}
}
