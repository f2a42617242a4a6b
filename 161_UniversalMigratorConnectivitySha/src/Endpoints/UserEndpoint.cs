/*
 * Reads user data in three ways: it lists all users, fetches the signed-in user from the Describe
 * path, and looks up a user profile by login name, which is passed as a quoted query parameter.
 */
namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;
public class UserEndpoint : Endpoint<UserJson>
{
    protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
    {
        string Uri = AbsoluteUri(EndpointPath.List);
        return ListInternalAsync<T>(Uri, Token);
    }

    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        string Uri = AbsoluteUri(EndpointPath.Describe);
        var Result = await AcceptJsonAsync<UserJson>(Uri, Token);
        return Result;
    }

    public Task<UserProfileJson?> GetProfileAsync(UserJson? User, CancellationToken Token = default)
        => GetProfileAsync(User?.LoginName, Token);

    protected static string QuoteEncode(string Value)
    {
#pragma warning disable CA1305 // Specify IFormatProvider
        // Each quote inside the value is replaced by its escaped form before the whole value is
        // wrapped in quotes, so a login name containing quotes stays one quoted literal.
        string Result = Value.Replace(TokenValue.Quote, TokenValue.QuoteEscaped, StringComparison.InvariantCultureIgnoreCase);
        return $"{TokenValue.Quote}{Result}{TokenValue.Quote}";
#pragma warning restore CA1305 // Specify IFormatProvider
    }

    public async Task<UserProfileJson?> GetProfileAsync(string? LoginName, CancellationToken Token = default)
    {
        UserProfileJson? Output = null;
        // A null or blank login name returns null without any request, and so does a null user
        // passed to the overload above.
        if (LoginName.IsNotBlank()) {
            string DecodedLoginName = QuoteEncode(LoginName);
            string Uri = AbsoluteUriBuilder(EndpointPath.UserProfile)
                .WithParameter((TokenName.LoginName, DecodedLoginName))
                .ToString();
            Output = await AcceptJsonAsync<UserProfileJson>(Uri, Token);
        }
        return Output;
    }
}
