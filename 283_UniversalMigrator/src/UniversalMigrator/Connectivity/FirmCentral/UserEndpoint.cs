using System.Collections.Immutable;
using System.Linq;
using System.Text.RegularExpressions;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;

namespace UniversalMigrator.Connectivity.FirmCentral;

public partial class UserEndpoint : Endpoint
{
	/// <summary>
	/// The pattern captures the quoted value of the DataRoomPrismGuid field when a comma follows
	/// it. The value may not contain spaces or quotes, and the field name matches in any case.
	/// </summary>
	[GeneratedRegex(@"""DataRoomPrismGuid""\s*:\s*""([^ ""]+)""\s*,", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
	private static partial Regex GetDataRoomPrismGuidRegex { get; }

	/// <summary>
	/// Reads the account profile as raw text, takes the GUID out of it, and picks the user whose
	/// PrismGuid matches from the user list. When no GUID is found, it returns the first user in
	/// the list.
	/// </summary>
	public async Task<ContactToUserJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		ContactToUserJson? Ret = null;
		IDictionary<String, String> Headers = await this.ApiClient.CreateContactHeadersAsync();

		string Uri = this.ApiClient.AbsoluteUri(FC.getAccountProfileUrl());
		IHttpRequestMessageBuilder httpRequest = this.ApiClient.HttpRequestBuilder.HttpGet().Uri(Uri).
			MessageHeaders(Headers: Headers);
		String? stringResponse = await this.ApiClient.GetStringAsync(httpRequest, Token);
		string PrismId = FC.getEmptyString();
		if (stringResponse.IsNotBlank())
		{
			Match? match = GetDataRoomPrismGuidRegex.Match(stringResponse);
			// Group 1 is the captured value, and group 0 is the whole match.
			if (match.Success && match.Groups != null && match.Groups.Count >= 2)
			{
				PrismId = match.Groups[1].Value;
			}
		}

		if (PrismId.IsNotBlank())
		{
			// The string comparison is ordinal and case-sensitive. If no user matches, the result
			// is null.
			Ret = (await this.ListAsync()).Where(x => x.PrismGuid.AsText().Equals(PrismId)).FirstOrDefault();
		}
		else
		{
			Ret = (await this.ListAsync()).FirstOrDefault();
		}

		return Ret;
	}

	/// <summary>
	/// Asks for the user list up to ten times until a non-empty array comes back, and returns an
	/// empty array if none does.
	/// </summary>
	public async Task<ImmutableArray<ContactToUserJson>> ListAsync()
	{
		ImmutableArray<ContactToUserJson> ret = ImmutableArray<ContactToUserJson>.Empty;
		// The headers are built once and reused on every attempt.
		IDictionary<String, String> Headers = await this.ApiClient.CreateContactHeadersAsync();
		int Attempts = 0;
		while (Attempts < 10 && ret.IsEmpty)
		{
			Attempts++;

			IDictionary<String, String> parameters = new Dictionary<String, String>
			{
				[FC.getUserListFilter()] = FC.getIncludeClosedFalse()
			};
			string Uri = this.ApiClient.AbsoluteUri(FC.getUserListContactOurl());
			IHttpRequestMessageBuilder httpRequest = this.ApiClient.HttpRequestBuilder.HttpGet().Uri(Uri).
				FormContent(parameters).
				MessageHeaders(Headers: Headers);
			// A null response keeps the value from before, so the loop still sees an empty array
			// and tries again.
			ret = await this.ApiClient.GetJsonAsync<ImmutableArray<ContactToUserJson>?>(httpRequest) ?? ret;

			// The one-second pause also runs after the request that succeeds, before the loop
			// ends.
			await SafeDelay.DelayAsync(1000);
		}

		return ret;
	}
}
