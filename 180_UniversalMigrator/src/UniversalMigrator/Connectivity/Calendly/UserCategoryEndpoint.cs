/*
 * Streams user categories from the path in UserCategoryUri, reading each page as a
 * CollectionResponseJson so that items come from its collection property.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public class UserCategoryEndpoint : Endpoint<UserCategoryJson>
{
    public override IAsyncEnumerable<UserCategoryJson> ListAsync(CancellationToken Token)
    {
        string ListUri = AbsoluteUri(UserCategoryUri);

        return GetPagesAsync<long, UserCategoryJson,
            CollectionResponseJson<UserCategoryJson>>(ListUri, Token);
    }
}
