using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Represents an attorney / responsible staff member in CosmoLex.
/// </summary>
public record AttorneyJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// The attorney's unique identifier.
    /// </summary>
    public required string AttorneyId { get; init; } = string.Empty;

    /// <summary>
    /// The attorney's full name.
    /// </summary>
    public required string AttorneyName { get; init; }

    /// <summary>
    /// Whether the attorney is inactive.
    /// </summary>
    public required bool InactiveFlag { get; init; }

    /// <summary>
    /// Whether the attorney is active.
    /// </summary>
    public required bool Active { get; init; }

    /// <summary>
    /// The attorney's initials.
    /// </summary>
    public required string Initials { get; init; } = string.Empty;

    /// <summary>
    /// Explicit implementation, so Id is reachable only through IHasId&lt;string&gt; and always
    /// mirrors AttorneyId.
    /// </summary>
    string IHasId<string>.Id => AttorneyId;

    /// <summary>
    /// Adds the identifier and name on top of whatever the base builder already holds, keeping the
    /// base entries first.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(AttorneyId)
        .Data.Add(AttorneyName);

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("AttorneyJson");
        _ = builder.Append(" { ");

        // PrintMembers here always returns true, so the output always ends with " }".
        if (PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }

        _ = builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }

        _ = builder.Append("AttorneyId = ");
        _ = builder.Append(AttorneyId);
        _ = builder.Append(", AttorneyName = ");
        _ = builder.Append(AttorneyName);
        // InactiveFlag and Active are stored and printed independently. Nothing here keeps them
        // consistent, so both can be true at once.
        _ = builder.Append(", InactiveFlag = ");
        _ = builder.Append(InactiveFlag);
        _ = builder.Append(", Active = ");
        _ = builder.Append(Active);
        _ = builder.Append(", Initials = ");
        _ = builder.Append(Initials);

        // Returning true tells ToString to add the trailing space before the closing brace.
        return true;
    }
}
