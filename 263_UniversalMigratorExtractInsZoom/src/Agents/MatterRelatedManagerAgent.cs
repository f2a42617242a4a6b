/*
 * Converts each source MatterRelatedManager row into at most one MatterParticipatingEntityPacket
 * frame that links a user to a matter. A frame is produced only when the
 * Include_MatterParticipatingUser flag is enabled. It is passed through WithMeta with the row and
 * TargetTimeZone, then through CreateIfValid.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class MatterRelatedManagerAgent
    : Agent<MatterRelatedManager, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedManager Input, QueryExtractorInputContext InputContext)
    {
        // Computed before the flag check and placed into the packet as is, with no emptiness test
        // here.
        var id_source_matter_related_manager = GetMatterRelatedManagerId(Input.Id);

        if (
            FlagOptions.IsEnabled(Include_MatterParticipatingUser, false)
        )
        {
            // Managers are users, so the participant type is UserPacket and the id comes from
            // AgentExtensions.GetUserId.
            var type = MigrationDbContextTables.UserPacket;

            // Every manager row is given the ResponsibleAttorney role, whatever the row contains.
            yield return new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = id_source_matter_related_manager,
                    Matter =
                    {
                        Id = GetMatterId(Input.Matter_Id),
                    },
                    Participant =
                    {
                        Type = type,
                        Id = AgentExtensions.GetUserId(Input.User_Id),
                        Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    },
                },
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
