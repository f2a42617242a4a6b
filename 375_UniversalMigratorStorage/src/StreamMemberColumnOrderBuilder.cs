/*
 * Collects the properties of a stream source by matching a final path part against FromPath or
 * FromText and passing every other path to the base class. It then returns FromPath, FromText and
 * FromBytes ahead of whatever the base orders.
 */
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class StreamMemberColumnOrderBuilder : ColumnOrderBuilder
{
    public IMutableProperty? FromPath { get; set; }
    public IMutableProperty? FromText { get; set; }
    public IMutableProperty? FromBytes { get; set; }

    /// <summary>
    /// Matches on CurrentPathPart, the leading part, but only when no parts follow it.
    /// </summary>
    public override void Add(ColumnOrderBuilderContext Context)
    {
        if (Context.NextPathParts.IsEmpty)
        {
            // Add class properties

            if (Context.CurrentPathPart == nameof(FromPath))
            {
                FromPath = Context.Value;
                return;
            }

            if (Context.CurrentPathPart == nameof(FromText))
            {
                FromText = Context.Value;
                return;
            }
        }

        // Add unmapped properties

        base.Add(Context);
    }

    public override IEnumerable<IMutableProperty> GetOrderedProperties()
    {
        var results = new List<IMutableProperty>();

        results.Add(FromPath);
        results.Add(FromText);
        results.Add(FromBytes);

        results.Add(base.GetOrderedProperties());

        return results;
    }
}
