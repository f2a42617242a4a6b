namespace CYNOVIA.FenviRex;

/// <summary>
/// Users, keyed by long ids.
/// </summary>
public class UserEndpoint : Endpoint<UserRequest, long, UserJson>
{
	public override string Fragment => "rest/users";

	/// <summary>
	/// The user the token belongs to: the service flags it with isCurrent = "T". Null when no
	/// listed user carries the flag.
	/// </summary>
	public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
	{
		SearchCondition IsCurrent = new()
		{
			Property = ["isCurrent"],
			Operator = SearchOperator.Equals,
			Value = "T",
		};

		var Page = await GetPageAsync([IsCurrent], Token: Token).DefaultAwait();
		return Page.Data.FirstOrDefault(x => x.IsCurrent);
	}
}
