/*
 * Orders the columns of a task group. Four leaf slots are matched by full path, and two nested
 * groups, Started and Updated, are each forwarded by their current segment to their own child
 * builder. The base leftovers go at the end.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class FrameTaskColumnOrderBuilder : ColumnOrderBuilder
{
    public IMutableProperty IsRunning { get; set; }
    public IMutableProperty Agent { get; set; }
    public IMutableProperty Log { get; set; }
    public ChildColumnOrderBuilder Started { get; set; }
    public ChildColumnOrderBuilder Updated { get; set; }
    public IMutableProperty Duration { get; set; }

    public override void Add(ColumnOrderBuilderContext Context)
    {
        if (Context.NextPathParts.IsEmpty)
        {
            // Agent, Duration and the Started segment are matched with the same names the result
            // group uses, so changing what one of those name calls returns affects both groups.
            if (Context.CurrentPath == b.ih.cts())
            {
                IsRunning = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.cti())
            {
                Agent = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.cto())
            {
                Duration = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.ctl())
            {
                Log = Context.Value;
            }
            else
            {
                base.Add(Context);
            }
        }
        else
        {
            if (Context.CurrentPathPart == b.ih.ctr())
            {
                // Started and Updated each get a separate builder, so paths under one segment
                // never mix their columns into the other group.
                Started ??= new();
                Started.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.ctn())
            {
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
        Keys.Add(IsRunning);
        Keys.Add(Agent);
        Keys.Add(Log);
        // Started and Updated come between Log and Duration, and the base leftovers are added
        // after Duration.
        Keys.Add(Started);
        Keys.Add(Updated);
        Keys.Add(Duration);
        Keys.Add(base.GetOrderedProperties());
        return Keys;
    }
}
