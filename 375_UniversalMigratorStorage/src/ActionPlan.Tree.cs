/*
 * Defines an immutable action plan tree and a generic builder that fills its editable counterpart
 * from data rows. The tree has three levels: a root, one plan per priority value, and nested
 * groups that hold row ids. The builder partitions rows by priority, highest first, then builds
 * groups recursively with one nesting level per GroupBy expression. Each level splits its parent's
 * rows by that level's precomputed value in each row, and only the deepest groups keep their rows
 * as direct children.
 */
using Framework;
using Framework.Storage;
using System.Collections;
using System.Collections.Immutable;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

#region Consistency
/// <summary>
/// Top of the plan tree; each entry covers the rows that share one priority value.
/// </summary>
public record RootActionPlan : ActionPlan 
{
    public required ImmutableArray<PriorityActionPlan> Priorities { get; init; }
}

internal class RootActionPlanBuilder : DisplayClass
{
}

public record PriorityActionPlan : ActionPlan 
{
    /// <summary>
    /// Every row under this plan has this priority; the builder adds higher priorities first.
    /// </summary>
    public required long Priority { get; init; }
    public required ImmutableArray<GroupActionPlan> Groups { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Priority);
    }
}

public record GroupActionPlan : ActionPlan
{
    /// <summary>
    /// Pairs of grouping expression and key value from the outermost level down to this group, one
    /// pair per level, so the count equals the group's depth.
    /// </summary>
    public required ImmutableList<KeyValuePair<Expression, object>> GroupPath { get; init; }
    public required ImmutableArray<GroupActionPlan> ChildGroups { get; init; }
    /// <summary>
    /// Row ids held directly by this group; the builder keeps these only on the deepest groups.
    /// </summary>
    public required ImmutableArray<long> ChildRows { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
#endregion

#region Builder
public abstract record ActionPlanBuilder : DisplayRecord
{
    public required Func<MigrationDbContext> ContextFactory { get; init; }
    public required long Action_Group { get; init; }

    public abstract EditableRootActionPlan CreateActionPlan();
}

public partial record ActionPlanBuilder<TPacket> : ActionPlanBuilder where TPacket : Packet, new()
{
    /// <summary>
    /// One expression per nesting level; each row's Values must hold one value per expression in
    /// the same order, since level i groups on Values[i].
    /// </summary>
    public required ImmutableArray<Expression<Func<Frame<TPacket>, object>>> GroupBy { get; init; }
    public required Func<IQueryable<Frame<TPacket>>, IQueryable<Frame<TPacket>>> ApplyFilter { get; init; }
    public required Func<IQueryable<Frame<TPacket>>, IQueryable<Frame<TPacket>>> ApplyOrder { get; init; }

    #region CreateActionPlan
    protected virtual void AddPriorityPlans(EditableRootActionPlan RootPlan, List<ActionPlanBuilderDataRow> RowData, Dictionary<long, ActionPlanBuilderDataRow> RowDictionary)
    {
        // Descending order puts the highest priority first, e.g. priorities 1, 5, 3 give plans 5,
        // 3, 1.
        foreach (var PriorityGroup in RowData
            .GroupBy(x => x.Priority)
            .OrderByDescending(x => x.Key)
        )
        {
            var Priority = PriorityGroup.Key;
            var Rows = PriorityGroup.Select(x => x.Row).ToList();

            var PriorityPlan = new EditablePriorityActionPlan
            {
                Priority = Priority,
                RecursiveRows = { Rows },
            };

            RootPlan.Priorities.Add(PriorityPlan);
        }
    }
    protected void AddGroupPlansRecursive(EditableRootActionPlan RootPlan, EditablePriorityActionPlan PriorityPlan, IEnumerable<long> Rows, Dictionary<long, ActionPlanBuilderDataRow> RowDictionary)
    {
        // Starts at level 0 with an empty path; with no GroupBy expressions, no groups are made.
        AddGroupPlansRecursive(RootPlan, PriorityPlan.Groups, Rows, RowDictionary, 0, GroupBy.Length, ImmutableList<KeyValuePair<Expression, object>>.Empty);
    }
    protected void AddGroupPlansRecursive(EditableRootActionPlan RootPlan, List<EditableGroupActionPlan> ParentChildren, IEnumerable<long> Rows, Dictionary<long, ActionPlanBuilderDataRow> RowDictionary, int GroupIndex_Current, int GroupIndex_Max, ImmutableList<KeyValuePair<Expression, object>> GroupValues)
    {
        var GroupIndex_Next = GroupIndex_Current + 1;

        // Recursion ends once every GroupBy level has been used.
        if (GroupIndex_Current < GroupIndex_Max)
        {
            AddGroupPlan(RootPlan, ParentChildren, Rows, RowDictionary, GroupIndex_Current, GroupValues);

            foreach (var GroupedPlan in ParentChildren)
            {
                AddGroupPlansRecursive(RootPlan, GroupedPlan.ChildGroups, GroupedPlan.RecursiveRows, RowDictionary, GroupIndex_Next, GroupIndex_Max, GroupedPlan.GroupPath);

                // With two expressions, level-0 groups have a next index of 1 and are cleared,
                // while level-1 groups have a next index of 2, equal to the max, and keep their
                // rows, so rows are listed only at the leaves.
                if (GroupIndex_Next != GroupIndex_Max)
                {
                    GroupedPlan.ChildRows.Clear();
                }
            }
        }
    }
    protected void AddGroupPlan(EditableRootActionPlan RootPlan, List<EditableGroupActionPlan> ParentChildren, IEnumerable<long> Rows, Dictionary<long, ActionPlanBuilderDataRow> RowDictionary, int GroupIndex, ImmutableList<KeyValuePair<Expression, object>> GroupKeyValues)
    {
        var GroupExpression = GroupBy[GroupIndex];

        // Every row id must be a key in RowDictionary; keys are compared by object equality, so
        // values that are Equals share a group.
        foreach (var Group in Rows.GroupBy(x => RowDictionary[x].Values[GroupIndex]))
        {
            var GroupKeyValue = Group.Key;

            var GroupedRows = Group.ToList();
            // ImmutableList.Add returns a new list, so sibling groups that extend the same parent
            // path do not share entries.
            var UpdatedGroupKeyValues = GroupKeyValues.Add(KeyValuePair.Create((Expression)GroupExpression, GroupKeyValue));

            var GroupPlan = new EditableGroupActionPlan
            {
                GroupPath = UpdatedGroupKeyValues,
                RecursiveRows = { GroupedRows },
                ChildRows = { GroupedRows },
            };

            ParentChildren.Add(GroupPlan);
        }
    }
    #endregion
}
#endregion

#region Row
public record ActionPlanBuilderDataRow : DisplayRecord
{
    public required long Row { get; init; }
    public required long Priority { get; init; }
    /// <summary>
    /// Values[i] is the key used for GroupBy[i] when grouping at level i.
    /// </summary>
    public required ImmutableArray<object> Values { get; init; }
}
#endregion
