/*
 * Sorts the error group's properties into five named slots by their full path and returns them in
 * a fixed order, followed by anything the base builder collected.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class FrameErrorColumnOrderBuilder : ColumnOrderBuilder
{
    public IMutableProperty Agent { get; set; }
    public IMutableProperty Date { get; set; }
    public IMutableProperty ReferenceCode { get; set; }
    public IMutableProperty Subject { get; set; }
    public IMutableProperty Description { get; set; }

    public override void Add(ColumnOrderBuilderContext Context)
    {
        // Unlike the sibling builders, this one never checks NextPathParts, so a context is
        // matched only on its full path, and deeper paths that equal no name go straight to the
        // base builder.
        if (Context.CurrentPath == b.ih.cti())
        {
            Agent = Context.Value;
        }
        else if (Context.CurrentPath == b.ih.cbf())
        {
            Date = Context.Value;
        }
        else if (Context.CurrentPath == b.ih.ctj())
        {
            ReferenceCode = Context.Value;
        }
        else if (Context.CurrentPath == b.ih.cmp())
        {
            Subject = Context.Value;
        }
        else if (Context.CurrentPath == b.ih.ctk())
        {
            Description = Context.Value;
        }
        else
        {
            base.Add(Context);
        }
    }

    public override IEnumerable<IMutableProperty> GetOrderedProperties()
    {
        List<IMutableProperty> Keys = [];
        Keys.Add(Agent);
        Keys.Add(Date);
        Keys.Add(ReferenceCode);
        Keys.Add(Subject);
        Keys.Add(Description);
        // Base leftovers come last, after the five named columns.
        Keys.Add(base.GetOrderedProperties());
        return Keys;
    }
}
