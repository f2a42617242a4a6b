/*
 * Stage record keyed by Int64 that holds a Uuid, a Position and an Int64 Workflow_Id. Its debugger
 * display appends Name to the base data.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserDataJsonWorkflowStage : JsonRecord<Int64>
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public String? Name { get; init; }

    public String? Uuid { get; init; }

    public Int64? Position { get; init; }

    public Int64? Workflow_Id { get; init; }
}
