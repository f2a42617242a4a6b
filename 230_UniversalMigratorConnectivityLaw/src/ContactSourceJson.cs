/*
 * Contact source record keyed by Int64; its debugger display appends the nullable Name to the base
 * record's data.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record ContactSourceJson : JsonRecord<Int64>
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public String? Name { get; init; }
}
