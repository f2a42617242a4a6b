/*
 * Client for the backend's user resource, built on the generic Endpoint base for listing, posting
 * and insert-then-get. AddAsync decides between a plain insert and an invite followed by an insert
 * by first looking the email up with SearchAsync. GetCurrentUserAsync combines the preference
 * endpoint's correspondence email with the user list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

public class UserEndpoint : Endpoint<UserJson>
{
	/// <summary>
	/// Builds the path "/User/Data/ListInternalAsync/0/1/asc/0.json?record_deleted=False", so
	/// renaming this method changes the request URL.
	/// </summary>
	protected override IAsyncEnumerable<UserJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<UserJson>("/User/Data".Apply(_ => $"{_}/{nameof(ListInternalAsync)}/0").Apply(_ => $"{_}/1/asc/0.json?record_deleted=False"), Token);

	/// <summary>
	/// Posts the email to FindExisting and returns the matched id as GUID text.
	/// </summary>
	public async Task<string> SearchAsync(string Email, CancellationToken Token = default)
	{
		var Dictionary = new Dictionary<string, string>()
		{
			{ "eMail", Email }
		};

		var Found = await PostJsonAsync<FindExistingUserJson>("/User/Data/FindExisting", Dictionary, Token);

		// Returns null when nothing is found, when the id does not parse as a GUID, or when it is
		// Guid.Empty, so callers can treat null as "no existing user".
		return Found is { UserMatches.Id: var Id } && Id.Parse().AsGuid() is var TryId && TryId.TryGetValue(out var UserId) && UserId != Guid.Empty ? $"{UserId}" : null;
	}

	public Task<UserInviteResponseJson> InviteAsync(UserJson Data, CancellationToken Token = default)
		=> PostJsonAsync<UserInviteResponseJson>("/User/Data/SSO_GenerateInvite", Data, Token);

	/// <summary>
	/// An email that is not yet known leads to a plain insert. A known email first gets an invite
	/// carrying the found id, then an insert reusing that id.
	/// </summary>
	public async Task<UserJson> AddAsync(UserJson Data, CancellationToken Token = default)
	{
		var UserId = await SearchAsync(Data.EMail, Token);

		if (UserId is null)
		{
			// AccountsPayableInfo is replaced with an empty object when null, so the insert always
			// carries it.
			var Result = await AddNewAsync(Data with { AccountsPayableInfo = Data.AccountsPayableInfo ?? new() }, Token);

			return Result;
		}
		else
		{
			// The invite is sent with an empty group list; the groups from Data are only sent with
			// the insert that follows.
			var InviteResult = await InviteAsync(Data with { Id = UserId, Groups = ImmutableList<string>.Empty }, Token);

			var Result = await AddNewAsync(Data with { Id = UserId }, Token);

			return Result;
		}
	}

	public Task<string> InsertAsync(UserJson Data, CancellationToken Token = default)
		=> PostJsonAsync<string>("/User/Data/SSO_InsertNewUser", Data, Token);

	/// <summary>
	/// Inserts through SSO_InsertNewUser and then uses the user list to fetch the stored record.
	/// </summary>
	public Task<UserJson> AddNewAsync(UserJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, ListAsync, Token);

	public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
	{
		var Preferences = await ApiClient.Preference.GetAllAsync(Token);

		// The user whose email equals the preferences' correspondence email is taken as the
		// current user; the first match wins.
		return await ListAsync(Token).Where(_ => _.EMail.AsText().Equals(Preferences?.CorrespondenceInfo?.Email)).FirstAsync(Token);
	}
}
