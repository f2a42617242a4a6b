/*
 * Copies a legacy audit record's created and updated times and staff ids into a frame's Original
 * metadata. The staff ids are turned into user polymorphic ids, and the frame is returned so calls
 * can be chained.
 */
namespace UniversalMigrator.Extract.LorraVex;

using Storage;
using Legacy;



static class AgentExtensions
{
    public static Frame<TPacket> WithMeta<TPacket>(
        this Frame<TPacket> This,
        AuditRecord Input
        )
        where TPacket : Packet, new()
    {
        var Output = This;

        Output.Original.Created.At = Input.Created_At;
        Output.Original.Updated.At = Input.Updated_At;

        Output.Original.Created.By = PolymorphicIds.FromUser(
            Input.Created_By_StaffId
        );

        Output.Original.Updated.By = PolymorphicIds.FromUser(
            Input.Updated_By_StaffId
        );

        return Output;
    }
}
