/*
 * Filter request naming one source id and a from/to type pair; its debugger display adds the id
 * and maps FromType to ToType.
 */
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.HubSpot;

public record AssociationValueFilterRequestJson : FilterRequestJson
{
    public string FromId { init; get; }

    public string FromType { init; get; }

    public string ToType { init; get; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(FromId)
            .Data.AddMapping(FromType, ToType);
    }
}
