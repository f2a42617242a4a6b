using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Represent the Entity Operations with M-Files Users
/// </summary>
public class UserEndpoint : Endpoint
{
    /// <summary>
    ///     Get the user instance for the currently authenticated user in the vault
    /// </summary>
    /// <param name="Token">
    ///     A cancellation token to cancel the operation.
    ///     The default value is <see langword="default" />
    ///     .
    /// </param>
    /// <returns>
    ///     The user instance for the currently authenticated user.
    /// </returns>
    public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
    {
        // The first vault the user can list is used; when none are listed the id is null and
        // passed on as it is.
        var vaultId = (await ApiClient.Vault.ListAsync(Token).DefaultAwait()).FirstOrDefault()?.Id;
        // Costs two requests: one to list vaults and one for the user.
        return await GetCurrentUserAsync(vaultId, Token).DefaultAwait();
    }

    /// <summary>
    ///     Get the user instance for the currently authenticated user in the vault
    /// </summary>
    /// <param name="VaultId">The id of the vault which the request is being made against</param>
    /// <param name="Token">
    ///     A cancellation token to cancel the operation.
    ///     The default value is <see langword="default" />
    ///     .
    /// </param>
    /// <returns>
    ///     The user instance for the currently authenticated user.
    /// </returns>
    public Task<UserJson> GetCurrentUserAsync(string VaultId, CancellationToken Token = default)
    {
        // The current user depends on the vault, so the vault id is sent with the request instead
        // of in the path.
        var uri = Shard.AbsoluteUri(@"/users/current");
        var builder = Builder.HttpGet().Uri(uri).WithVault(VaultId);
        // The task is returned without awaiting, so errors surface when the caller awaits it.
        return AcceptJsonAsync<UserJson>(builder, Token);
    }
}
