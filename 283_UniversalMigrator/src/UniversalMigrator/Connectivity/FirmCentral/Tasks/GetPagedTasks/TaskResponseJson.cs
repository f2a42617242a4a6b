/*
 * Wraps one page of task records together with its paging bounds and a flag for more pages, and
 * shows the bounds and flag in its debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Tasks.GetPagedTasks;

public record TaskResponseJson : JsonBase
{
    public ImmutableList<TaskJson?> Tasks { get; init; }

    public long? PagedTo { get; init; }
    public long? PagedFrom { get; init; }
    public bool? HasMore { get; init; }

    /// <summary>
    /// Tasks starts as an empty list, so it is never null unless an initializer assigns null.
    /// </summary>
    public TaskResponseJson() : base()
    {
        this.Tasks = [];
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder builder)
    {
        return base
            .GetDebuggerDisplayBuilder(builder)

            .Data.AddRange(this.PagedTo, this.PagedFrom)

            .Status
                .AddFlag(this.HasMore)
        ;
    }
}
