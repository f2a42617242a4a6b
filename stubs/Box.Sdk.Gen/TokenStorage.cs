// Stands in for Box.Sdk.Gen's ITokenStorage and InMemoryTokenStorage (Box.Sdk.Gen, not served): where
// an authentication keeps its current token.
using Box.Sdk.Gen.Schemas;

namespace Box.Sdk.Gen;

public interface ITokenStorage
{
	Task StoreAsync(AccessToken token);

	Task<AccessToken?> GetAsync();

	Task ClearAsync();
}

/// <summary>
/// Keeps the token in memory, starting with the one given.
/// </summary>
public class InMemoryTokenStorage : ITokenStorage
{
	private AccessToken? Token;

	public InMemoryTokenStorage(AccessToken? value = null)
	{
		Token = value;
	}

	public Task StoreAsync(AccessToken token)
	{
		Token = token;
		return Task.CompletedTask;
	}

	public Task<AccessToken?> GetAsync() => Task.FromResult(Token);

	public Task ClearAsync()
	{
		Token = null;
		return Task.CompletedTask;
	}
}
