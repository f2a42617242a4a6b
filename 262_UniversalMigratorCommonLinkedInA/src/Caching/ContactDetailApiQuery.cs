using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LinkedIn.Agents;
using UniversalMigrator.Connectivity.LinkedIn;

namespace UniversalMigrator.Common.LinkedIn.Caching;

/// <summary>
/// The full profile of every contact that the contact search finds, read through the default
/// client, one request per contact; with no default client it yields nothing.
/// </summary>
public class ContactDetailApiQuery : AsyncQuery<ContactJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<ContactJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
    {
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            // A contact whose profile can no longer be read is left out.
            var Values = Client.Contacts.ListAsync().AsItems(Token)
                .ConvertAsync(async x => await Client.Contacts.GetAsync(x.PublicIdentifier, Token), () => AgentConcurrency.WebRequests)
                .WhereIsNotNull();

            await foreach (var Value in Values.DefaultAwait())
            {
                yield return Value;
            }
        }
    }
}
