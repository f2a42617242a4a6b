/*
 * Links contacts to the clerk contact category. GetItemsAsync supplies the clerk contact
 * references from the injected cache. ConvertItemAsync turns each reference into one
 * participating-entity packet when the switch is on, and into none when it is off.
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

internal class ContactCategoryParticipatingContact_Clerk : Agent<ContactReference_Clerk, Include_Any>
{
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required ClerkContactReferenceCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactReference_Clerk Input, QueryExtractorInputContext InputContext)
    {
        String ContactCategoryId = ContactCategory_Clerk;
        // The id passes both the reference id and the category id to Frame.AggregateId, so the
        // court house agent calls it with the same reference id but a different second argument.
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
    /// Items are read straight from the injected cache, which is returned as the async sequence to
    /// convert.
    /// </summary>
    protected override IAsyncEnumerable<ContactReference_Clerk> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
