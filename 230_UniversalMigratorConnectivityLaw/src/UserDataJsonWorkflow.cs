/*
 * Workflow record keyed by Int64 that carries a Uuid, a Position and a nullable Stages array. Its
 * debugger display appends Name to the base record's data.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserDataJsonWorkflow : JsonRecord<Int64>
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public String? Name { get; init; }

    public String? Uuid { get; init; }

    public Int64? Position { get; init; }

    public ImmutableArray<UserDataJsonWorkflowStage>? Stages { get; init; }
}
