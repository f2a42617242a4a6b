using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Time entry. The members inherited from ActivityEntryJson print first, then the three fields
/// declared here.
/// </summary>
public record TimeEntryJson : ActivityEntryJson
{
    public string FeeEarnerId { get; init; } = "";
    /// <summary>
    /// Seconds and WorkedSeconds are separate values. Neither is derived from the other here.
    /// </summary>
    public long Seconds { get; init; }
    public long WorkedSeconds { get; init; }

    /// <summary>
    /// Renders all the properties of this object as a human-readable string.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append($$"""{{nameof(TimeEntryJson)}} { """);
        // The space before the closing brace depends on PrintMembers returning true, which it
        // always does here.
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
        // The comma is added only when the base output something, so the fields stay correctly
        // joined.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($$"""{{nameof(FeeEarnerId)}} = """);
        builder.Append(FeeEarnerId);
        builder.Append($$""", {{nameof(Seconds)}} = """);
        builder.Append(Seconds.ToString());
        builder.Append($$""", {{nameof(WorkedSeconds)}} = """);
        builder.Append(WorkedSeconds.ToString());

        return true;
    }
}
