/*
 * Maps a one-letter reference code, in any case, to a matter-user relationship; any other code
 * gives Unknown.
 */
using System;

#nullable disable

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal static class MatterUserRelationships
{
    public static MatterUserRelationship Parse(string ReferenceCode)
    {
        // A null ReferenceCode throws NullReferenceException at this call.
        return ReferenceCode.ToUpperInvariant() switch
        {
            "O" => MatterUserRelationship.Originator,
            "B" => MatterUserRelationship.Billing,
            "R" => MatterUserRelationship.Responsible,
            _ => MatterUserRelationship.Unknown,
        };
    }
}
