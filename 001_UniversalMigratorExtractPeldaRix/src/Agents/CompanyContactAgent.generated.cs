/*
 * Converts each cached company contact into a single contact packet of the legal-entity kind.
 * Records are read straight from the injected cache by GetItemsAsync and handed one by one to
 * ConvertItemAsync. That method yields nothing for contacts in the promoted-to-company set, and
 * otherwise yields one packet only while contact inclusion is switched on. All three dependencies
 * are required init-only properties, so they must be supplied when the agent is built.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Records;
using UniversalMigrator.Storage;
using System.Linq;
using UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

// This file was generated automatically.
// Direct modifications will be lost.
#nullable enable                                                                                                                                                                                                                                                                                                                        

#pragma warning disable CS0219                                                                                                                                                                                                                                                                                                          

#pragma warning disable CA1507
#pragma warning disable CA1861

internal class CompanyContactAgent : Agent<CompanyContact, Include_Any>
{
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(CompanyContact Input, QueryExtractorInputContext InputContext)
    {
        // Contacts found among the promoted values are skipped entirely, before the include check,
        // so no contact packet is ever produced for them.
        if (PromotedContacts.ByValues.Contains(Input)) yield break;

        if (Include_Contact)
        {
            var In = new Frame<ContactPacket>();

            // The packet id is derived from the record id through CompanyContactId rather than
            // copied unchanged.
            In.Original.Id = CompanyContactId(Input.Id);
            In.Original.Kind = ContactPacketKind.LegalEntity;
            In.Original.FullName = Input.Name;
            In.Original.Created.At = GetCreatedAt(Input);
            In.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            In.Original.Updated.At = GetUpdatedAt(Input);
            In.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return In.Create();
        }
    }

    /// <summary>
    /// The cache itself serves as the item sequence; the cancellation token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<CompanyContact> GetItemsAsync(CancellationToken Token) => Cache;



    /// <summary>
    /// Used as a condition in ConvertItemAsync to decide whether any packet is emitted.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required CompanyContactCache Cache { protected get; init; }
    public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }
}
