using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;


internal static class AgentHelpers
{
    public static Frame<T> WithMeta<T>(this Frame<T> This, ResolvedTimeZone Target_TimeZone, BaseRecord Value)
        where T:Packet, new()
        => This.WithMeta(Target_TimeZone.Value, Value);

    /// <summary>
    /// The same, for an agent that has awaited its target time zone already.
    /// </summary>
    public static Frame<T> WithMeta<T>(this Frame<T> This, TimeZoneInfo Target_TimeZone, BaseRecord Value)
        where T:Packet, new()
    {
        // Mutates and returns the same frame, so callers can chain it; a null frame or record
        // leaves it unchanged.
        var @out = This;
        if (This != null && Value != null)
        {
            // Source times are UTC and are shifted into the target time zone.
            @out.Original.Created.At =  Value.Created_At_Utc.WithTimeZone(Target_TimeZone); 
            @out.Original.Updated.At =  Value.Updated_At_Utc.WithTimeZone(Target_TimeZone);
            @out.Original.Created.By = $"{Value.Created_By}".FromUser();
            @out.Original.Updated.By = $"{Value.Updated_By}".FromUser();
        }
        return @out;
    }

    /// <summary>
    /// The kind's name, as the phone ids carry it beside the contact id and the priority.
    /// </summary>
    public static string ToKind(this PhoneAddressPacketKind This) => $"{This}";
}
