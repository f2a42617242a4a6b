/*
 * Reads the signed-in user's identity. UserInfoJson holds the fields of the user-info response,
 * and UserEndpointBase fetches that response from the shard's user-info URI. GetCurrentUserAsync
 * then takes its User_Id and loads the full record through FilterAsync.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record UserInfoJson : DisplayRecord
{
	public String? Name { get; init; }
	public String? Email { get; init; }
	public String? Sub { get; init; }
	public String? User_Id { get; init; }
	public String? Organization_Id { get; init; }
	public String? Preferred_Username { get; init; }
	public String? Nickname { get; init; }
	public Boolean Email_Verified { get; init; }
	public String? Given_name { get; init; }
	public String? Family_name { get; init; }
	public String? Zoneinfo { get; init; }
	public ImmutableDictionary<String, String?>? Photos { get; init; }
	public String? Profile { get; init; }
	public String? Picture { get; init; }
	public AddressJson? Address { get; init; }
	public Boolean Is_Salesforce_Integration_User { get; init; }
	public ImmutableDictionary<String, String?>? Urls { get; init; }
	public Boolean Active { get; init; }
	public String? User_Type { get; init; }
	public String? Language { get; init; }
	public String? Locale { get; init; }
	public Int64 UtcOffset { get; init; }
	public DateTimeOffset Updated_At { get; init; }

	/// <summary>
	/// The debugger display shows User_Id as the id, Email as data and Name as postfix, after
	/// whatever the base record adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(User_Id)
			.Data.Add(Email)
			.Postfix.Add(Name);
}

public abstract class UserEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
	where TDefaultJson : Json.JsonBase, new()
	where TApiClient : ApiClientBase
{
	protected UserEndpointBase()
		: base("User")
	{
	}

	public Task<UserInfoJson?> GetCurrentUserInfoAsync(CancellationToken Token = default)
		=> GetCurrentUserInfoAsync<UserInfoJson>(Token);

	/// <summary>
	/// This overload lets callers read the same user-info response into their own type; the
	/// non-generic overload passes UserInfoJson.
	/// </summary>
	public Task<TJson?> GetCurrentUserInfoAsync<TJson>(CancellationToken Token = default)
	{
		var uri = ApiClient.Shard.UserInfoUri();
		return ApiClient.GetJsonAsync<TJson>(uri, Token);
	}

	public async Task<TDefaultJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		TDefaultJson? ret = null;
		var id = (await GetCurrentUserInfoAsync(Token))?.User_Id;
		// A missing user-info response or a null User_Id skips the lookup, so the method returns
		// null.
		if (id is not null)
		{
			// Takes the first record FilterAsync yields for this single id, or null when it yields
			// none.
			ret = await FilterAsync([id], Token: Token).FirstOrDefaultAsync(Token);
		}
		return ret;
	}
}
