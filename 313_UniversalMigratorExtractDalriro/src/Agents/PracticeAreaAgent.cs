/*
 * Converts one legacy practice area into a single practice-area packet when its include setting is
 * enabled, and yields nothing otherwise.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

//
// Agent for converting legacy PracticeArea to PracticeAreaPacket
//
internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
    //
    // Required
    //
    public required Include_PracticeArea   Include_PracticeArea  { protected get; init; }

    //
    // Convert practice area to category packet
    //
    protected override async IAsyncEnumerable<object> ConvertItemAsync( PracticeArea Input, QueryExtractorInputContext InputContext )
    {
        // Mapped from the legacy id through GetPracticeAreaId, so other packets that reference
        // this practice area can use the same id.
        string Id   = GetPracticeAreaId( Input.Id );

        //
        // If instructed, create practice area packet
        //
        if( Include_PracticeArea.IsEnabled( false ) )
        {
            // Status depends only on IsActive: active areas become Current and inactive ones
            // become Future.
            PacketStatus Status   = Input.IsActive ? PacketStatus.Current : PacketStatus.Future;

            // Display order, reference code and description are copied unchanged. No timestamps or
            // source content are set on this packet.
            var Packet            = new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status         = Status,
                    Id             = Id,
                    DisplayOrder   = Input.DisplayOrder,
                    ReferenceCode  = Input.ReferenceCode,
                    Description    = Input.Description
                },
            }.Create<PracticeAreaPacket>();

            yield return Packet;
        }
    }
}
