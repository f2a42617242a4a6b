/*
 * Filter request carrying an optional immutable list of source ids together with one from type and
 * one to type.
 */
using System.Collections.Immutable;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.HubSpot;

public record AssociationValuesFilterRequestJson : FilterRequestJson
{
    public ImmutableArray<string>? FromIds { init; get; }

    public string FromType { init; get; }

    public string ToType { init; get; }
}
