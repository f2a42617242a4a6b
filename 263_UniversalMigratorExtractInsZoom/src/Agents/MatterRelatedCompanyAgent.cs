/*
 * Converts each source MatterRelatedCompany row into at most one MatterParticipatingEntityPacket
 * frame that ties a company to a matter as a participant. Nothing is yielded unless the
 * Include_MatterParticipatingContact flag is enabled and the mapped row id is non-empty. The frame
 * is passed through WithMeta and CreateIfValid, and whatever comes back is yielded.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class MatterRelatedCompanyAgent
    : Agent<MatterRelatedCompany, Include_Any>
{
    /// <summary>
    /// Required at initialization, and read on every call to ConvertItemAsync to decide whether the
    /// row yields anything.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedCompany Input, QueryExtractorInputContext InputContext)
    {
        // This mapped id becomes the packet id, so a null or empty result ends the iterator with
        // nothing yielded.
        var id_source_matter_related_company = GetMatterRelatedCompanyId(Input.Id);

        if (
            FlagOptions.IsEnabled(Include_MatterParticipatingContact, false)
            //Nullability
            && id_source_matter_related_company.IsNotNullOrEmpty()
        )
        {
            // Companies get the ContactPacket table as their participant type, so they appear as
            // contact participants.
            var type = MigrationDbContextTables.ContactPacket;

            yield return new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id_source_matter_related_company,
                    Matter =
                    {
                        Id = GetMatterId(Input.Matter_Id),
                    },
                    Participant =
                    {
                        Type = type,
                        Id = GetCompanyId(Input.Company_Id),
                        Role = Matter_Related_Contact_Company,
                    },
                },
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
