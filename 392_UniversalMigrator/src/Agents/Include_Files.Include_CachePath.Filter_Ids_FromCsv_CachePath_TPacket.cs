/*
 * Shorthand that passes typeof(TPacket) to the non-generic path record.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Filter_Ids_FromCsv_CachePath<TPacket> : Filter_Ids_FromCsv_CachePath
    where TPacket : Packet, new()
{

    public Filter_Ids_FromCsv_CachePath() : base(typeof(TPacket))
    {
    }

}
