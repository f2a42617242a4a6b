/*
 * Turns each cached name whose type is a contact into one record linking that contact to a
 * category named after its type. Names come straight from the injected cache, and nothing is
 * produced when the include option is off.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class ContactCategoryParticipatingContactAgent : Agent<Name, Include_Any>
{
    required public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected  get; init; }
    required public NameCache                                   Cache                                      { protected  get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Name Input, QueryExtractorInputContext InputContext)
    {
        // The converted id is used both as the link's own id and as the participant id, so each
        // contact yields at most one link, keyed by that contact.
        String By = NameId(Input.Id);

        // A name fails this test when the option is disabled or its type is not a contact, and
        // then produces no output.
        if (Include_ContactCategoryParticipatingContact.IsEnabled() && Input.Type.IsContact())
        {
            Frame<ContactCategoryParticipatingEntityPacket>? ToYield = new Frame<ContactCategoryParticipatingEntityPacket> { Original = { Id           = By,
                                                                                            ContactCategory = { Id = $"{Input.Type}" },
                                                                                            Participant     = { Type = MigrationDbContextTables.ContactPacket, 
                                                                                                                Id   = By } } }.CreateIfValid();

            yield return ToYield!;
        }

        yield break;
    }

    /// <summary>
    /// Every name in the cache is enumerated as is, with no filtering; the type check happens per
    /// item in ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<Name> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
