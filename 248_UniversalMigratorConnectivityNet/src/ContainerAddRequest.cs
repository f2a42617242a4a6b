/*
 * Request for creating a container under a required Name. SanitizeName and IndexPriority are
 * optional and stay null when not given. The debugger display adds Name to the base display's
 * data, and ToString lists all three after the base members.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerAddRequest : EnvRequest
{
    /// <summary>
    /// Marked required, so any object initializer must set it or the code fails to compile.
    /// </summary>
    public required string Name
    {
        get;
        init;
    }
    public bool? SanitizeName
    {
        get;
        init;
    }
    public IndexPriority? IndexPriority
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerAddRequest");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(Name)} = ");
        builder.Append((object?)Name);
        builder.Append($", {nameof(SanitizeName)} = ");
        // Nullable ToString gives an empty string when there is no value, so an unset flag prints
        // as "SanitizeName = " with nothing after it.
        builder.Append(SanitizeName.ToString());
        builder.Append($", {nameof(IndexPriority)} = ");
        builder.Append(IndexPriority.ToString());
        return true;
    }
}
