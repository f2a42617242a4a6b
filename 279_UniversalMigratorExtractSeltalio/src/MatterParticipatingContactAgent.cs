/*
 * Turns each role record from the role query into packets that link a contact to each matter or
 * intake parent it references. GetItemsAsync streams the records straight from the injected query.
 * ConvertItemAsync then yields one frame per resolved parent, but only while the
 * participating-contact include is enabled. A record yields nothing when the include is off or no
 * parents resolve.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class MatterParticipatingContactAgent : Agent<RoleJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required RoleApiQuery Cache                                                   { protected get; init; }
    public required TableNameResolver TableNames                                         { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input,
                                                                       QueryExtractorInputContext InputContext,
                                                                       ApiClient ApiClient)
    {
        // The Id is read before the include check, so a role without an Id fails enumeration even
        // when the include is disabled.
        var lookupEntityId = Input.Id ?? throw new ArgumentNullException(nameof(Input.Id));

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // Both the matter and intake references go to the resolver, and the first item of each
            // returned parent becomes the packet's matter id.
            var parents      = TableNames.GetParents([Input.seltalio_pm__Matter__c, Input.seltalio_pm__Intake__c]);
            var packetStatus = GetPacketStatus(Input);
            // Blank role and subtype values are dropped before joining, and the result is shared
            // by every packet built from this record.
            var role = new[]
                {
                    Input.seltalio_pm__Role__c, Input.seltalio_pm__Subtype__c
                }.WhereIsNotBlank()
                 .JoinSeparator(1);

            foreach (var parent in parents)
            {
                var entityId = parent.Item1;
                var Frame    = new Frame<MatterParticipatingEntityPacket>();

                Frame.Original.Status = packetStatus;
                // The packet id combines the role id with the parent id, so a role tied to two
                // parents yields two distinct packets.
                Frame.Original.Id = UniversalMigrator.Storage.Frame.AggregateId(lookupEntityId,
                                                                                entityId);
                Frame.Original.Matter.Id = entityId;
                Frame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                // A missing party throws only when at least one parent was resolved, because this
                // check sits inside the loop.
                Frame.Original.Participant.Id = Input.seltalio_pm__Party__c ?? throw new ArgumentNullException(
                                                    nameof(Input.seltalio_pm__Party__c));
                Frame.Original.Participant.Role = role;

                Frame.Source.Content  = Serialize<RoleJson>(Input);
                Frame.Source.View_Url = GetViewUrl(Input);

                yield return
                    FrameExtensions.Create(Frame.WithMeta<MatterParticipatingEntityPacket>(
                                               Input));
            }
        }
    }

    protected override IAsyncEnumerable<RoleJson> GetItemsAsync(CancellationToken Token) => Cache;
}
