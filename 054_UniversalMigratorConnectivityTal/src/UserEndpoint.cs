using System.Collections.Immutable;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.Tallerel;
/// <summary>
/// Provides access to the user list of external users in the system (people).
/// </summary>
public class UserEndpoint : Endpoint
{
    #region Functions

    /// <summary>
    /// Returns the list of all <see cref="UserJson"/> objects in this system.
    /// </summary>
    public Task<ImmutableArray<UserJson>> ListAsync(CancellationToken Token = default) =>
        GetDataListAsync<UserJson>("/fv-client-service/user/getCoAUsers", Token);

    /// <summary>
    /// Retrieves the current user signed in to the Tallerel SaaS application, and scoped to their current company.
    /// </summary>
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var ret = default(UserJson);
        var UserId = await GetCurrentUserIdAsync(Token);

        // Without a user id from the page no user list is fetched and null is returned. A user id
        // missing from the list also yields null.
        if(UserId.HasValue)
            ret = (await ListAsync(Token)).Where(x => x.Id == UserId.Value).FirstOrDefault();

        return ret;            
    }

    /// <summary>
    /// Matches a "CurrentUserId": 123, pair in the page text, needing digits followed by a comma.
    /// Case is ignored, and only the named Value group is captured. A new Regex is built on each
    /// read of this property.
    /// </summary>
    private static Regex GetCurrentUserIdRegex =>
		#region RegularExpression
		new(
			pattern: @"""CurrentUserId""\s*:\s*(?<Value>[0-9]+)\s*,",
			options: RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
		#endregion

	/// <summary>
	/// Retrieves the id of the current user signed in to the Tallerel SaaS application.
	/// </summary>
	public async Task<long?> GetCurrentUserIdAsync(CancellationToken Token = default)
    {
        var ret = default(long?);
        // The signed-in user id is read from the app page text, not from a JSON endpoint.
        var respTxt = await GetStringAsync("/fv-app/", Token);

        // Null is returned when no match is found or the captured digits do not parse as a long.
        if(respTxt.Parse().AsValues(GetCurrentUserIdRegex).GetValue().Coalesce() is string Value)
            if (Value.Parse().AsLong().TryGetValue() is long UserId)
                ret = UserId;

        return ret;
    }
    #endregion
}
