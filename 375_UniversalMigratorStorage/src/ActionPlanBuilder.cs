using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query;

namespace UniversalMigrator.Storage;

public partial record ActionPlanBuilder<TPacket>
{
	/// <summary>
	/// Reads the row, priority and group values of every frame in the action group (after
	/// ApplyFilter, in ApplyOrder's order), then builds the plan: priorities highest first, each
	/// split into groups by GroupBy.
	/// </summary>
	public override EditableRootActionPlan CreateActionPlan()
	{
		using var Context = ContextFactory();

		var Query = ApplyOrder(ApplyFilter(Context.Set<Frame<TPacket>>().AsNoTracking())
			.Where(x => x.Action.Group == Action_Group));

		// One array per frame: row, priority, then the value of each GroupBy expression.
		var Parameter = Expression.Parameter(typeof(Frame<TPacket>), "x");
		var ActionProperty = Expression.Property(Parameter, nameof(Frame.Action));
		var Values = Expression.NewArrayInit(typeof(object), [
			Expression.Convert(Expression.Property(Parameter, nameof(Frame.Row)), typeof(object)),
			Expression.Convert(Expression.Property(ActionProperty, nameof(FrameAction.Priority)), typeof(object)),
			.. GroupBy.Select(x => ReplacingExpressionVisitor.Replace(x.Parameters[0], Parameter, x.Body)),
		]);

		var RowData = Query
			.Select(Expression.Lambda<Func<Frame<TPacket>, object[]>>(Values, Parameter))
			.ToList()
			.Select(x => new ActionPlanBuilderDataRow
			{
				Row = (long)x[0],
				Priority = (long)x[1],
				Values = [.. x.Skip(2)],
			})
			// A row holds one frame per id; the first one read speaks for the row.
			.DistinctBy(x => x.Row)
			.ToList();

		var RowDictionary = RowData.ToDictionary(x => x.Row);

		var RootPlan = new EditableRootActionPlan
		{
			RecursiveRows = { RowData.Select(x => x.Row) },
		};

		AddPriorityPlans(RootPlan, RowData, RowDictionary);

		foreach (var PriorityPlan in RootPlan.Priorities)
			AddGroupPlansRecursive(RootPlan, PriorityPlan, PriorityPlan.RecursiveRows, RowDictionary);

		return RootPlan;
	}
}
