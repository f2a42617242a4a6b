/*
 * Groups the area schemas of one tab under its property and tab numbers. Its column list lazily
 * joins each area's columns in area order, and it is re-evaluated on every enumeration.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record TabSchema :
    DisplayRecord,
    IHasColumns
{
    public long PropertyId { get; init; }

    public long TabNumber { get; init; }

    public ImmutableArray<AreaSchema> Areas { get; init; } = [];

    public IEnumerable<CustomColumnSchema> GetColumns()
    {
        var Result =
            Areas
            .SelectMany(x => x.GetColumns());

        return Result;
    }
}
