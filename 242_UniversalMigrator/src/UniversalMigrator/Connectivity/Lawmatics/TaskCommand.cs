/*
 * Carries the fields of a task request, each wrapped in Optional so an unset field stays distinct
 * from a default one. GetNextContent starts from the base Command content and adds every field
 * through AddCustom. A new property therefore needs an entry in that chain as well.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record TaskCommand : Command
{
    public Optional<string> Name { get; init; }

    public Optional<string> Description { get; init; }

    public Optional<DateTimeOffset> Due_Date { get; init; }

    public Optional<TaskJsonPriority> Priority { get; init; }

    public Optional<bool> Done { get; init; }

    public Optional<ImmutableList<string>> User_Ids { get; init; }

    public Optional<ImmutableList<string>> Tag_Ids { get; init; }

    /// <summary>
    /// Taskable_Type and Taskable_Id are set as a pair.
    /// </summary>
    public Optional<JsonType> Taskable_Type { get; init; }

    public Optional<string> Taskable_Id { get; init; }

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(Name)
            .AddCustom(Description)
            .AddCustom(Due_Date)
            .AddCustom(Priority)
            .AddCustom(Done)
            .AddCustom(User_Ids)
            .AddCustom(Tag_Ids)
            .AddCustom(Taskable_Type)
            .AddCustom(Taskable_Id);
}
