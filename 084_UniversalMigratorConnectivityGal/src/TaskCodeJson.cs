/*
 * Holds one task code record read from JSON, with init-only properties that are set once when the
 * object is built. The record nests in itself through SubTasks, so task codes can form a tree.
 * ToString and PrintMembers together write a one-line text dump. ToString writes the type name and
 * braces and asks PrintMembers to fill in the members. PrintMembers prints the JsonBase members
 * first, then every property of this record in a fixed order.
 */
using System;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public record TaskCodeJson : JsonBase
{
    /// <summary>
    /// AreaOfLawId and ParentTaskTypeId are the only nullable strings here; every other string
    /// property starts as an empty string.
    /// </summary>
    public string? AreaOfLawId { get; init; }
    public string BillUsage { get; init; } = "";
    public string Category { get; init; } = "";
    public long CMPAStage { get; init; }
    public double DefaultHours { get; init; }
    public string Description { get; init; } = "";
    public string Explanation { get; init; } = "";
    public long ExtraFlags { get; init; }
    public string HoldFlag { get; init; } = "";
    public DateTime Modified { get; init; }
    public string Name { get; init; } = "";
    public string? ParentTaskTypeId { get; init; }
    public long SortPriority { get; init; }
    public long Status { get; init; }
    /// <summary>
    /// Starts as an empty list, so a task code with no children still has a usable SubTasks
    /// collection.
    /// </summary>
    public ImmutableList<TaskCodeJson> SubTasks { get; init; } = [];

    /// <summary>
    /// Defines a human-readable label for the Debugger Variables window.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(Description);

    /// <summary>
    /// Renders all the properties of this object as a human-readable string.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append($$"""{{nameof(TaskCodeJson)}} { """);
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // as in "TaskCodeJson { ... SubTasks = ... }".
        if (PrintMembers(sb))
            sb.Append(' ');

        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Helper method for implementing <see langword="ToString"/> in derived types.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members are written first, and the ", " separator goes in only when the base wrote
        // something. That keeps a leading comma out of the output.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($$"""{{nameof(AreaOfLawId)}} = """);
        // StringBuilder.Append with a null string appends nothing, so a null AreaOfLawId shows as
        // "AreaOfLawId = ," and not as the word null.
        builder.Append(AreaOfLawId);
        builder.Append($$""", {{nameof(BillUsage)}} = """);
        builder.Append(BillUsage);
        builder.Append($$""", {{nameof(Category)}} = """);
        builder.Append(Category);
        builder.Append($$""", {{nameof(CMPAStage)}} = """);
        builder.Append(CMPAStage.ToString());
        builder.Append($$""", {{nameof(DefaultHours)}} = """);
        // DefaultHours and Modified are formatted with the current culture, so the same object can
        // print differently on machines with different locales.
        builder.Append(DefaultHours.ToString());
        builder.Append($$""", {{nameof(Description)}} = """);
        builder.Append(Description);
        builder.Append($$""", {{nameof(Explanation)}} = """);
        builder.Append(Explanation);
        builder.Append($$""", {{nameof(ExtraFlags)}} = """);
        builder.Append(ExtraFlags.ToString());
        builder.Append($$""", {{nameof(HoldFlag)}} = """);
        builder.Append(HoldFlag);
        builder.Append($$""", {{nameof(Modified)}} = """);
        builder.Append(Modified.ToString());
        builder.Append($$""", {{nameof(Name)}} = """);
        builder.Append(Name);
        builder.Append($$""", {{nameof(ParentTaskTypeId)}} = """);
        builder.Append(ParentTaskTypeId);
        builder.Append($$""", {{nameof(SortPriority)}} = """);
        builder.Append(SortPriority.ToString());
        builder.Append($$""", {{nameof(Status)}} = """);
        builder.Append(Status.ToString());
        builder.Append($$""", {{nameof(SubTasks)}} = """);
        builder.Append(SubTasks);

        // Returns true even if the base printed nothing, because this method always writes at
        // least one member.
        return true;
    }
}
