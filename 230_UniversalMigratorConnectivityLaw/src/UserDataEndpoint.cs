/*
 * Reads the single user-data object and exposes it both directly and as an async sequence.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class UserDataEndpoint
	: Endpoint<UserDataJson>
{
	public async Task<UserDataJson?> GetAsync(CancellationToken Token = default) => await GetJsonAsync<UserDataJson>($@"/user-data", Token);

	/// <summary>
	/// The one object, when the service gives one.
	/// </summary>
	public override async IAsyncEnumerable<UserDataJson> EnumerateAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
	{
		// A null result yields nothing, so the sequence holds zero or one item.
		if (await GetAsync(Token) is { } Value)
			yield return Value;
	}
}
