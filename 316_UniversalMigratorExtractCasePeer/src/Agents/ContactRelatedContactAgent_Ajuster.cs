/*
 * Turns each ContactRelatedContact_Adjuster row into at most one ContactRelatedEntityPacket, with
 * the company contact as a Client-kind parent, the person contact as a Provider-kind child with a
 * default role, and the row's id and timestamps kept.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

using IdReference = UniversalMigrator.Storage.ContactRelatedEntityPacketKind;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactRelatedContactAgent_Ajuster : Agent<ContactRelatedContact_Adjuster, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// Ids are written as text through interpolation, so a numeric key 42 becomes "42".
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact_Adjuster Input, QueryExtractorInputContext InputContext)
    {
        // When the include is disabled, the iterator ends without yielding, so the row produces
        // nothing.
        if (Include_ContactRelatedContact.IsEnabled())
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = $"{Input.Id}",
                    Parent =
                    {
                        Id = $"{Input.CompanyContactId}",
                        Kind = IdReference.Client
                    },
                    Child =
                    {
                        Id = $"{Input.PersonContactId}",
                        Kind = IdReference.Provider,
                        Role = RawData.DataRelationship("default")
                    },
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                }
            }.Create();
    }
}
