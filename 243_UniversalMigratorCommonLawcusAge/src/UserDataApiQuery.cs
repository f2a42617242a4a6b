/*
 * Yields the user data record from the API client, at most once.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;

public class UserDataApiQuery : 
	ApiQuery<UserDataJson>
{
	/// <summary>
	/// EnumeratorCancellation lets a token given through WithCancellation reach Token.
	/// </summary>
	protected override async IAsyncEnumerable<UserDataJson> GetValuesAsync(
		ApiClientScope ApiClient,
		[EnumeratorCancellation]
		CancellationToken Token)
	{
		// A null response ends the sequence without items, so consumers see it as empty.
		if(await ApiClient.UserData.GetAsync(Token) is { } Model)
		{
			yield return Model;
		}
	}
}
