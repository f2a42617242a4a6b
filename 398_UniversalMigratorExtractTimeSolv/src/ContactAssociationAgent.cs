/*
 * Turns each contact-association record from the cached API query into up to two packets: a
 * contact-to-contact relation and a matter participation. Contact ids are derived from the
 * record's client and contact ids. A record tied to a project takes its client contact from the
 * association's own id instead. Each packet is built only if its include flag is on and its frame
 * passes validation.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ContactAssociationAgent : Agent<ContactAssociationJson, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    /// <summary>
    /// Source of the records; GetItemsAsync hands it back unchanged.
    /// </summary>
    public required Common.TimeSolv.Agents.ContactAssociationApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAssociationJson Input, QueryExtractorInputContext InputContext)
    {
        string Id = $"{Input.Id}";
        string ContactId = ClientContactId(Input.ClientId);
        string OtherContactId = ContactContactId(Input.ContactId);
        // If ZeroIsNull maps the project id to null, interpolation yields an empty string, which
        // the blank check below treats as having no matter.
        string MatterId = $"{Input.ProjectId.ZeroIsNull()}";
        string Kind = Input.ContactType.Coalesce();

        // When a matter is present, the client contact comes from the association's Id rather than
        // ClientId, which also changes the parent of the contact relation built below.
        if (MatterId.IsNotBlank())
            ContactId = ClientContactId_FromProject(Id);

        if (Include_ContactRelatedContact.IsEnabled())
            if (new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = ContactId
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = OtherContactId,
                        Kind = Kind
                    }
                }
            }.CreateIfValid() is { } contact_association)
                yield return contact_association;
        // This runs independently of the first branch, so one record can yield both packets under
        // the same Id; the role repeats the contact relation's Kind.
        if (Include_MatterParticipatingContact.IsEnabled())
            if (new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Matter =
                    {
                        Id = MatterId
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = OtherContactId,
                        Role = Input.ContactType.Coalesce()
                    }
                }
            }.CreateIfValid() is { } matter_association)
                yield return matter_association;
    }

    protected override IAsyncEnumerable<ContactAssociationJson> GetItemsAsync(CancellationToken Token) => Cache;
}
