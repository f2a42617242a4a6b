/*
 * Extension helpers that build InsZoom-prefixed user ids and copy a legacy record's created and
 * updated times and authors onto a frame's Original metadata.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;
using Packet = UniversalMigrator.Storage.Packet;

namespace UniversalMigrator.Extract.InsZoom.Agents;

static class AgentExtensions
{
    public static string GetUserId(this string? Id)
    {
        return Frame.PrefixId(nameof(InsZoom), Id);
    }

    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, ILegacyBase? Input, Target_TimeZone_Resolved TargetTimeZone) where TPacket : Packet, new()
    {
        Frame<TPacket> x = This;
        // A null Input leaves the frame's metadata untouched and the frame is still returned.
        if (Input != null)
        {
            // Times are shifted into the resolved target time zone. Authors go through GetUserId,
            // so they carry the same InsZoom prefix as other user ids.
            This.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
            This.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.Created_By));
            This.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
            This.Original.Updated.By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By));
        }
        return x;
    }
}
