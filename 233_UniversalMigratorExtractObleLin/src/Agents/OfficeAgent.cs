/*
 * Turns each Office record into at most one office packet, and only when the office include switch
 * is enabled. The packet Id comes from GetOfficeId, the same helper KeyFieldAgent uses for its
 * office participation links.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents
{
    internal class OfficeAgent : Agent<Office, Include_Any>
    {
        public required Include_Office Include_Office { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
        {
            // The Id is computed from the source Id before the include check.
            string Id = GetOfficeId(Input.Id);

            if (Include_Office.IsEnabled())
            {
                Frame<OfficePacket> OfficeFrame = new Frame<OfficePacket>();
                OfficePacket Packet = OfficeFrame.Original;

                Packet.Id = Id;
                Packet.ReferenceCode = Input.ReferenceCode;
                Packet.Description = Input.Description;
                // Only the creation time is carried over, shifted into the target time zone, and
                // the frame is created without WithMeta.
                Packet.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);

                yield return OfficeFrame
                    .Create();
            }
        }
    }
}
