/*
 * Fetches contact relationship records from the default API client and turns each into at most one
 * packet. A record with a positive project id becomes a matter participant entry, and one without
 * becomes an employer-to-employee link between the client's contact and the related contact. Two
 * include switches decide whether each kind is emitted.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents;

using System.Runtime.CompilerServices;
using Connectivity.Bill4Time;
using Storage;
using UniversalMigrator.Agents;

internal class ContactRelationshipAgent : Agent<ContactRelationshipJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelationshipJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The id is built from the client, contact and project values, so the same contact linked
        // to two projects gets two separate ids.
        var Id = Frame.AggregateId($"{Input.ClientId}", $"{Input.ContactId}", $"{Input.ProjectId}");
        var ClientContactId = Agent<ContactRelationshipJson, Include_Any>.ClientContactId(Input.ClientId);
        var ContactContactId = Agent<ContactRelationshipJson, Include_Any>.ContactContactId(Input.ContactId);

        // A project id of zero or below counts as no matter. For example, ProjectId 0 gives null
        // here and sends the record to the contact-link branch.
        var Matterid = Input.ProjectId > 0 ? $"{Input.ProjectId}" : null;

        // If a matter is present but this include is disabled, the else branch is skipped too,
        // because its blank test fails and nothing is yielded.
        if (Include_MatterParticipatingContact.IsEnabled(false) && Matterid.IsNotBlank())
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Matter = { Id = Matterid! },
                    Participant = { Type = MigrationDbContextTables.ContactPacket, Id = ContactContactId }
                }
            }.CreateIfValid();
        else if (Include_ContactRelatedContact.IsEnabled(false) && Matterid.IsBlank())
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Parent = { Type = MigrationDbContextTables.ContactPacket, Id = ClientContactId, Kind = ContactRelatedEntityPacketKind.Employer },
                    Child = { Type = MigrationDbContextTables.ContactPacket, Id = ContactContactId, Kind = ContactRelatedEntityPacketKind.Employee }
                }
            }.CreateIfValid();
    }

    protected override async IAsyncEnumerable<ContactRelationshipJson> GetItemsAsync(
        [EnumeratorCancellation] CancellationToken Token)
    {
        // Starts empty, so with no default client or a null page response, no items are
        // enumerated.
        IEnumerable<ContactRelationshipJson> ResponseItems = [];
        // Makes one unfiltered page request and yields each record from its Data.
        if (ApiClients.DefaultClient is { } CurrentApiClient)
            ResponseItems = (await CurrentApiClient.ContactRelationships
                .GetPageAsync(FilterRequests.None(), Token).DefaultAwait())?.Data ?? ResponseItems;
        foreach (var Item in ResponseItems)
            yield return Item;
    }
}
