/*
 * Describes a named deployment region through its API host and its web host. The protected copy
 * constructor copies all three members, so copies made with a with expression stay complete. The
 * debugger display and ToString both show Name, with the API host name as the display postfix.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record Shard : DisplayRecord
{
    #region Constructors
    public Shard()
    {
    }

    /// <summary>
    /// SetsRequiredMembers lets this constructor count as setting Name, Api and Web, which it does
    /// by copying them from the original.
    /// </summary>
    [SetsRequiredMembers]
    protected Shard(Shard original) :
        base(original)
    {
        Name = original.Name;
        Api = original.Api;
        Web = original.Web;
    }
    #endregion

    public required string Name { get; init; }
    public required ShardHost Api { get; init; }
    public required ShardHost Web { get; init; }

    /// <summary>
    /// Adds Name as display data and Api.HostName as the postfix; a null Api here would throw.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).
            Data.Add(Name).
            Postfix.Add(Api.HostName);
    }

    #region ToString()
    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append($$"""{{ GetType().Name }} { """);

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Appends ", " only when the base printed members, so the list has no leading separator.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($$"""{{ nameof(Name) }} = """);
        builder.Append($"{Name}");
        builder.Append($$""", {{ nameof(Api) }} = """);
        builder.Append($"{Api}");
        builder.Append($$""", {{ nameof(Web) }} = """);
        builder.Append($"{Web}");

        return true;
    }
    #endregion
}
