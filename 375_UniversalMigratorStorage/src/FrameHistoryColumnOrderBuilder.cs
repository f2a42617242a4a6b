/*
 * Orders the history group's columns in a fixed way: two leaf slots matched by full path, one
 * nested group forwarded by its current segment to a child builder created on first use, and the
 * base leftovers at the end.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class FrameHistoryColumnOrderBuilder : ColumnOrderBuilder
{
    public IMutableProperty Log { get; set; }
    public ChildColumnOrderBuilder Updated { get; set; }
    public IMutableProperty Duration_Total { get; set; }

    public override void Add(ColumnOrderBuilderContext Context)
    {
        if (Context.NextPathParts.IsEmpty)
        {
            if (Context.CurrentPath == b.ih.ctl())
            {
                Log = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.ctm())
            {
                Duration_Total = Context.Value;
            }
            else
            {
                base.Add(Context);
            }
        }
        else
        {
            if (Context.CurrentPathPart == b.ih.ctn())
            {
                // The child builder is created once and reused, so every path under this segment
                // lands in the same Updated group.
                Updated ??= new();
                Updated.AddChild(Context);
            }
            else
            {
                base.Add(Context);
            }
        }
    }

    public override IEnumerable<IMutableProperty> GetOrderedProperties()
    {
        List<IMutableProperty> Keys = [];
        Keys.Add(Log);
        // Updated's columns sit between Log and Duration_Total, whatever order the paths arrived
        // in through Add.
        Keys.Add(Updated);
        Keys.Add(Duration_Total);
        Keys.Add(base.GetOrderedProperties());
        return Keys;
    }
}
