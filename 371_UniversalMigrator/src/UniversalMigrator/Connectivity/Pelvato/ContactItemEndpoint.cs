/*
 * Fetches one contact by id from the firm's contacts area and unwraps it from the payload
 * envelope.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;

public class ContactItemEndpoint : ItemEndpoint<ContactItemJson>
{
    protected override async Task<ContactItemJson> GetInternalAsync(string Id, CancellationToken Token)
    {
        var uriString = FirmUri(Strings.ContactsArea(), Strings.PathSeparator() + Id);
        // A null response yields null here rather than throwing.
        return (await this.AcceptJsonAsync<PayloadResponseJson<ContactItemJson>>(ApiClient.DefaultSender, uriString, Token).DefaultAwait())
            ?.Payload;
    }
}
