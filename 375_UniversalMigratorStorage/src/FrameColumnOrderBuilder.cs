/*
 * Collects a frame table's entity properties into named slots and nested group builders, then
 * gives them back in a fixed column order. Add routes each context in one of three ways. A leaf
 * path that matches a known name fills a property slot. A path with further parts goes to a child
 * builder, created on first use and chosen by the current segment. Anything unmatched falls
 * through to the base builder. GetOrderedProperties then flattens the slots, the groups and the
 * base leftovers into one sequence, so it reflects only what was added before it is called.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class FrameColumnOrderBuilder : ColumnOrderBuilder
{
    public string TableName { get; set; }
    public IMutableProperty Id { get; set; }
    public IMutableProperty Comment { get; set; }
    public ActionColumnOrderBuilder Action { get; set; }
    public FrameErrorColumnOrderBuilder Error { get; set; }
    public FrameResultColumnOrderBuilder Result { get; set; }
    public PacketColumnOrderBuilder Final { get; set; }
    public PacketColumnOrderBuilder Original { get; set; }
    public FrameResultColumnOrderBuilder Source { get; set; }
    public FrameTaskColumnOrderBuilder Task { get; set; }
    public FrameHistoryColumnOrderBuilder History { get; set; }
    public IMutableProperty Hash { get; set; }
    public IMutableProperty Row { get; set; }

    public override void Add(ColumnOrderBuilderContext Context)
    {
        // An empty remainder means the context names a column on this level, so the full current
        // path is compared; otherwise only the current segment is used, to pick a group.
        if (Context.NextPathParts.IsEmpty)
        {
            if (Context.CurrentPath == b.ih.bwr())
            {
                Row = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.bhy())
            {
                Id = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.csz())
            {
                Comment = Context.Value;
            }
            else if (Context.CurrentPath == b.ih.cta())
            {
                Hash = Context.Value;
            }
            else
            {
                base.Add(Context);
            }
        }
        else
        {
            if (Context.CurrentPathPart == b.ih.ctb())
            {
                // ??= creates the group builder on first use and reuses it afterwards, so every
                // path under the same segment collects in one builder and its columns stay
                // together.
                Action ??= new();
                Action.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.ctc())
            {
                Error ??= new();
                Error.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.ctd())
            {
                Result ??= new();
                Result.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.cte())
            {
                Final ??= new();
                Final.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.cow())
            {
                Original ??= new();
                Original.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.ctf())
            {
                // Source uses the same builder type as Result, so both groups match the same inner
                // names and lay out their columns in the same relative order.
                Source ??= new();
                Source.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.ctg())
            {
                Task ??= new();
                Task.AddChild(Context);
            }
            else if (Context.CurrentPathPart == b.ih.cth())
            {
                History ??= new();
                History.AddChild(Context);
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
        Keys.Add(Id);
        Keys.Add(Comment);
        Keys.Add(Action);
        Keys.Add(Error);
        Keys.Add(Result);
        Keys.Add(Final);
        Keys.Add(Original);
        Keys.Add(Source);
        // Whatever the base builder collected from unmatched paths is added here, after Source and
        // before Task, so unrecognised columns sit in the middle of the table rather than at its
        // end.
        Keys.Add(base.GetOrderedProperties());
        Keys.Add(Task);
        Keys.Add(History);
        Keys.Add(Hash);
        Keys.Add(Row);
        return Keys;
    }
}
