/*
 * Reshapes trees of editable action plans (root, then priorities, then groups holding nested
 * groups or row ids) and freezes them into immutable plans. Interleave, Itemize and Shrink each
 * dispatch on the node type and walk down through priorities and group children. When they reach a
 * level where every group holds only rows, they rewrite that group list in place. Interleave and
 * Itemize split such a level into single-row groups that keep their parent's GroupPath, while
 * Shrink does the reverse and pulls rows up one level. Freeze then builds the immutable copy
 * bottom-up, computing each RecursiveRowCount from the frozen children.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

public static class ActionPlanExtensions
  {
    public static Boolean AreRowContainers(this IEnumerable<EditableGroupActionPlan> This)
    {
      // Also true for an empty sequence, since All has nothing to test.
      return This.All(x => x.IsRowContainer());
    }

    public static Boolean IsRowContainer(this EditableGroupActionPlan This)
    {
      // A row container has rows and no child groups; a plan container is the opposite, and a
      // group with both or neither is neither.
      return This.ChildRows.IsNotEmpty() && This.ChildGroups.IsEmpty();
    }

    public static Boolean IsPlanContainer(this EditableGroupActionPlan This)
    {
      return This.ChildRows.IsEmpty() && This.ChildGroups.IsNotEmpty();
    }

    public static EditableActionPlan Interleave(this EditableActionPlan This, Int32 Count)
    {
      // Only these three node types are handled; any other subclass throws.
      return This is EditableRootActionPlan root ? Interleave(root, Count) : This is EditablePriorityActionPlan priority ? Interleave(priority, Count) : This is EditableGroupActionPlan group ? Interleave(group, Count) : throw new NotSupportedException();
    }

    public static EditableRootActionPlan Interleave(this EditableRootActionPlan This, Int32 Count)
    {
      foreach (var item in This.Priorities)
        item.Interleave(Count);

      return This;
    }

    public static EditablePriorityActionPlan Interleave(this EditablePriorityActionPlan This, Int32 Count)
    {
      InterleaveInternal(This.Groups, Count);

      return This;
    }

    public static EditableGroupActionPlan Interleave(this EditableGroupActionPlan This, Int32 Count)
    {
      InterleaveInternal(This.ChildGroups, Count);
      return This;
    }

    /// <summary>
    /// Rewrites the list in place so that row-holding groups become single-row groups taken
    /// round-robin from at most Count source groups at a time; otherwise it recurses into each
    /// group's children.
    /// </summary>
    public static List<EditableGroupActionPlan> InterleaveInternal(List<EditableGroupActionPlan> This, Int32 Count)
    {
      if (This.AreRowContainers())
      {
        // Each source group becomes a queue of single-row groups carrying its GroupPath, and s
        // holds those queues in group order as the pending ones.
        var s = This.Select(x => new { x, Items = x.ChildRows.Select(y => new EditableGroupActionPlan { GroupPath = x.GroupPath, RecursiveRows = { y }, ChildRows = { y } }).ToQueue() }).Select(a => a.Items).ToQueue();

        // Cleared only after ToQueue has materialized the queries above, so the rebuilt list can
        // be filled from them.
        This.Clear();

        var queues = new List<Queue<EditableGroupActionPlan>>();

        while (queues.Count < Count && s.TryDequeue(out var item))
          queues.Add(item);

        // Starting one before the end makes the first pos++ wrap to slot 0.
        var pos = queues.Count - 1;

        while (queues.Any())
        {
          // Each outer pass takes exactly one row from the next slot, or ends with no slots left;
          // for groups A(1,2,3), B(4), C(5,6) and Count 2 the order is 1,4,2,5,3,6, with C taking
          // B's slot once B runs dry.
          pos++;
          var yes = false;

          while (!yes)
          {
            // Needed because removals below can leave pos past the end of the shrunken list.
            pos %= queues.Count;

            if (queues[pos].TryDequeue(out var item))
            {
              This.Add(item);
              yes = true;
            }
            else if (s.TryDequeue(out var queue))
              queues[pos] = queue;
            else
            {
              // An exhausted slot with nothing pending is removed by moving the last queue into
              // it, so the retry at the same pos reads that queue.
              var end = queues.Count - 1;

              if (pos != end)
                queues[pos] = queues[end];
              queues.RemoveAt(end);

              // Ending the inner loop here keeps it from taking a modulo of zero.
              if (!queues.Any())
                yes = true;
            }
          }
        }
      }
      else
        foreach (var item in This)
          item.Interleave(Count);

      return This;
    }

    public static EditableActionPlan Itemize(this EditableActionPlan This)
    {
      return This is EditableRootActionPlan root ? Itemize(root) : This is EditablePriorityActionPlan priority ? Itemize(priority) : This is EditableGroupActionPlan group ? Itemize(group) : throw new NotSupportedException();
    }

    public static EditableRootActionPlan Itemize(this EditableRootActionPlan This)
    {
      foreach (var item in This.Priorities)
        item.Itemize();

      return This;
    }

    public static EditablePriorityActionPlan Itemize(this EditablePriorityActionPlan This)
    {
      ItemizeInternal(This.Groups);
      return This;
    }

    public static EditableGroupActionPlan Itemize(this EditableGroupActionPlan This)
    {
      ItemizeInternal(This.ChildGroups);
      return This;
    }

    public static List<EditableGroupActionPlan> ItemizeInternal(List<EditableGroupActionPlan> This)
    {
      if (This.AreRowContainers())
      {
        // Each row becomes its own group with the parent's GroupPath, keeping the source groups'
        // order and their row order.
        var items = This.SelectMany(x => x.ChildRows, (x, y) => new EditableGroupActionPlan { GroupPath = x.GroupPath, RecursiveRows = { y }, ChildRows = { y } }).ToList();

        This.Clear();
        This.Add(items);
      }
      else
        foreach (var item in This)
          item.Itemize();

      return This;
    }

    public static EditableActionPlan Shrink(this EditableActionPlan This)
    {
      return This is EditableRootActionPlan root ? Shrink(root) : This is EditablePriorityActionPlan priority ? Shrink(priority) : This is EditableGroupActionPlan group ? Shrink(group) : throw new NotSupportedException();
    }

    public static EditableRootActionPlan Shrink(this EditableRootActionPlan This)
    {
      foreach (var item in This.Priorities)
        item.Shrink();

      return This;
    }

    public static EditablePriorityActionPlan Shrink(this EditablePriorityActionPlan This)
    {
      foreach (var item in This.Groups)
        item.Shrink();

      return This;
    }

    public static EditableGroupActionPlan Shrink(this EditableGroupActionPlan This)
    {
      // Only collapses a group whose children are all row containers; their rows are concatenated
      // in child order and their GroupPaths are dropped, while RecursiveRows is left unchanged.
      if (This.IsPlanContainer() && This.ChildGroups.All(x => x.IsRowContainer()))
      {
        var rows = This.ChildGroups.SelectMany(x => x.ChildRows).ToList();

        This.ChildGroups.Clear();
        This.ChildRows.Add(rows);
      }
      else
        foreach (var item in This.ChildGroups)
          item.Shrink();

      return This;
    }
  }

public abstract class EditableActionPlan : DisplayClass
  {
    /// <summary>
    /// Row ids for the whole subtree; Itemize and Interleave set it to the single row on the groups
    /// they create, and Freeze does not read it.
    /// </summary>
    public List<Int64> RecursiveRows {get;} = [];

    protected EditableActionPlan()
    {
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      // Shows the row id itself when there is exactly one, otherwise the count.
      return base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.If(this.RecursiveRows.Count == 1, x => x.AddExpression(this.RecursiveRows.FirstOrDefault()), x => x.AddCount(this.RecursiveRows));
    }
  }

public class EditableRootActionPlan : EditableActionPlan
  {
    public List<EditablePriorityActionPlan> Priorities {get;} = [];

    public EditableRootActionPlan()
    {
    }

    public virtual RootActionPlan Freeze()
    {
      var items = this.Priorities.Select(x => x.Freeze()).ToImmutableArray();
      // The total comes from the frozen priorities, not from RecursiveRows.
      var count = items.Sum(x => x.RecursiveRowCount);

      return new RootActionPlan
        {
          RecursiveRowCount = count,
          Priorities = items
        };
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.If(this.Priorities.Any(), x => x.AddCount(this.Priorities));
    }
  }

public class EditablePriorityActionPlan : EditableActionPlan
  {
    public Int64 Priority {get; set;}
    public List<EditableGroupActionPlan> Groups {get;} = [];

    public EditablePriorityActionPlan()
    {
    }

    public virtual PriorityActionPlan Freeze()
    {
      var items = this.Groups.Select(x => x.Freeze()).ToImmutableArray();
      var count = items.Sum(x => x.RecursiveRowCount);

      return new PriorityActionPlan
        {
          RecursiveRowCount = count,
          Priority = this.Priority,
          Groups = items
        };
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder)
        .Data
          .AddExpression(this.Priority)
        .Postfix
          .If(this.Groups.Any(), x => x.AddCount(this.Groups));
    }
  }

public class EditableGroupActionPlan : EditableActionPlan
  {
    public ImmutableList<KeyValuePair<Expression, Object?>> GroupPath {get; set;} = [];
    public List<EditableGroupActionPlan> ChildGroups {get;} = [];
    public List<Int64> ChildRows {get;} = [];

    public EditableGroupActionPlan()
    {
    }

    public virtual GroupActionPlan Freeze()
    {
      var items = ChildGroups.Select(x => x.Freeze()).ToImmutableArray();
      var ids = ChildRows.ToImmutableArray();

      return new GroupActionPlan
        {
          RecursiveRowCount = ids.Length + items.Sum(x => x.RecursiveRowCount),
          GroupPath = GroupPath,
          ChildRows = ids,
          ChildGroups = items
        };
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder)
        .Postfix
          .If(this.ChildGroups.Any(), x => x.AddCount(this.ChildGroups))
        .Postfix
          .If(this.ChildRows.Any() && this.ChildRows.Count != this.RecursiveRows.Count, x => x.AddCount(this.ChildRows));
    }
  }
