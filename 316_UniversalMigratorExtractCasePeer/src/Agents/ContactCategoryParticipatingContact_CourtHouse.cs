/*
 * Links contacts to the court contact category. Court house contact references come from their own
 * cache. Each reference becomes one participating-entity packet when the participating-contact
 * switch is on. The packet records the contact's id and the reference's created and updated times.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactCategoryParticipatingContact_CourtHouse : Agent<ContactReference_CourtHouse, Include_Any>
{
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required CourtHouseContactReferenceCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactReference_CourtHouse Input, QueryExtractorInputContext InputContext)
    {
        // The category id comes from ContactCategoryPacketNames.Court rather than the clerk
        // agent's ContactCategory_Clerk. The participant is always typed as a contact packet, and
        // its id is the reference's ContactId.
        String ContactCategoryId = ContactCategoryPacketNames.Court;
        String Id = Frame.AggregateId($"{Input.Id}", ContactCategoryId);

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            Frame<ContactCategoryParticipatingEntityPacket> On = new Frame<ContactCategoryParticipatingEntityPacket>();
            On.Original.Id = Id;
            On.Original.ContactCategory.Id = ContactCategoryId;
            On.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
            On.Original.Participant.Id = $"{Input.ContactId}";
            On.Original.Created.At = Input.Created_At;
            On.Original.Updated.At = Input.Updated_At;

            yield return On.Create();
        }
    }

    /// <summary>
    /// Items are read from the court house reference cache instead of a query.
    /// </summary>
    protected override IAsyncEnumerable<ContactReference_CourtHouse> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
