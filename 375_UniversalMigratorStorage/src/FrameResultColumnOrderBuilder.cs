/*
 * Orders the columns of a result group, the builder type used for both the Result and Source
 * groups of a frame. Leaf paths fill six named slots by full path. A path whose current segment
 * selects the Started group is forwarded to a child builder created on first use. Unmatched
 * contexts go to the base builder. GetOrderedProperties then lists the slots, the group and the
 * base leftovers in a fixed order.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class FrameResultColumnOrderBuilder : ColumnOrderBuilder
{
    public IMutableProperty Agent { get; set; }
    public ChildColumnOrderBuilder Started { get; set; }
    public IMutableProperty Duration { get; set; }
    public IMutableProperty Content { get; set; }
    public IMutableProperty View_Url { get; set; }
    public IMutableProperty Id { get; set; }
    public IMutableProperty ReferenceCode { get; set; }

    public override void Add(ColumnOrderBuilderContext Context)
    {
        if (Context.NextPathParts.IsEmpty)
        {
            // Each context takes the first branch it equals, and the order of these tests does not
            // set the column order. Only GetOrderedProperties does that: for example, it puts
            // Content before View_Url although View_Url is tested first here.
            if (Context.CurrentPath == b.ih.cti())
            {
                Agent = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.cto())
            {
                Duration = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.ctp())
            {
                View_Url = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.ctq())
            {
                Content = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.bhy())
            {
                Id = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.ctj())
            {
                ReferenceCode = Context.Value;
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
                Started ??= new();
                Started.AddChild(Context);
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
        Keys.Add(Agent);
        Keys.Add(Started);
        Keys.Add(Duration);
        Keys.Add(Content);
        Keys.Add(View_Url);
        Keys.Add(Id);
        Keys.Add(ReferenceCode);
        // Base leftovers are placed after ReferenceCode.
        Keys.Add(base.GetOrderedProperties());
        return Keys;
    }
}
