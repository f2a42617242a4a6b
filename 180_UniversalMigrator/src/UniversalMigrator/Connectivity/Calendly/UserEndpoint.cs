using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Url = System.Uri;

namespace UniversalMigrator.Connectivity.Calendly;

public class UserEndpoint : Endpoint<UserJson>
{
    /// <summary>
    /// Metadata about the user associated with the authenticated token.
    /// </summary>
    public Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
    {
        // Resolves to the account that owns the token in use, not to a chosen user.
        string MeUri = AbsoluteUri($"users/me");

        return GetJsonAsync<UserJson>(MeUri, Token);
    }

    /// <summary>
    /// A collection of Users.
    /// </summary>
    public override IAsyncEnumerable<UserJson> ListAsync(CancellationToken Token)
    {
        string MeUri = AbsoluteUri($"users");

        // Pages of users are read from a results container, unlike the collection container used
        // for other resources.
        return GetPagesAsync<long, UserJson,
            ResultsResponseJson<UserJson>>(MeUri, Token);
    }
}
