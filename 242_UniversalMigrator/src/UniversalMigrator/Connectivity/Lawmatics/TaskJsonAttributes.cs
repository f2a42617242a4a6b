/*
 * Holds a task's attributes as read from JSON and adds the task's Name and its Done flag to the
 * debugger display text that the base class builds.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TaskJsonAttributes : JsonAttributes
{
	public string Name { get; init; } = null!;
	public string Description { get; init; } = null!;
	public DateTimeOffset Due_Date { get; init; }
	public bool Done { get; init; }
	public TaskJsonPriority Priority  { get; init; }
	public TaskJsonAssigneeType Taskable_Type { get; init; }
	public long Taskable_Id { get; init; }
	public long Parent_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.AddExpression(Done);
	}
}
