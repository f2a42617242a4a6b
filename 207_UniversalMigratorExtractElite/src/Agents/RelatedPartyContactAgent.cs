/*
 * Converts cached related-party contacts into contact packets, one frame per contact, choosing the
 * individual or company shape from IsCompany.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class RelatedPartyContactAgent : Agent<RelatedPartyContact, Include_Contact>
{
    public required RelatedPartyContactCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(RelatedPartyContact Input,
        QueryExtractorInputContext InputContext)
    {
        var id = GetRelatedPartyContactId(Input.Id);
        var kind = ContactPacketKind.Individual;
        var first_name = Input.FirstName;
        var last_name = Input.LastName;
        // Individuals keep their real first and last names and get a TextHelpers.RandomString
        // value as their full name.
        var full_name = TextHelpers.RandomString();
        // For companies the roles swap: LastName becomes the full name, and both name parts get
        // random strings.
        if (Input.IsCompany)
        {
            kind = ContactPacketKind.Company;
            first_name = TextHelpers.RandomString();
            last_name = TextHelpers.RandomString();
            full_name = Input.LastName;
        }

        yield return new Frame<ContactPacket>
        {
            Original =
            {
                Id = id, Kind = kind,
                FullName = full_name,
                FirstName = first_name,
                LastName = last_name,
                Updated = { At = Input.Updated_At, By = PolymorphicIds.FromUser(Input.Updated_By) }
            }
        }.Create();
    }

    protected override IAsyncEnumerable<RelatedPartyContact> GetItemsAsync(CancellationToken Token) => Cache;
}
