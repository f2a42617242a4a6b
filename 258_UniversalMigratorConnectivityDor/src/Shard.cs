/*
 * Describes the Dordelio environments (shards), each with API and app host names and a name
 * suffix. Shards holds the fixed instances, and All lists the four real environments in order from
 * Production to Sandbox.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record Shard : DisplayRecord
{
    public string Name { get; init; } = string.Empty;

    public string ApiHostName { get; init; } = string.Empty;

    public string AppHostName { get; init; } = string.Empty;

    public string Suffix { get; init; } = string.Empty;

    /// <summary>
    /// The debugger display shows the shard name as data and the API host as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ApiHostName);

    /// <summary>
    /// This builds the text in the same "Shard { ... }" shape that records use by default, with the
    /// members written by PrintMembers below.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(Shard));
        Builder.Append(" { ");
        // PrintMembers here always returns true, so a space is always added before the closing
        // brace.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base record wrote members of its own, so there is
        // no leading comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(this.Name);
        builder.Append(", ");
        builder.Append(nameof(ApiHostName));
        builder.Append(" = ");
        builder.Append(this.ApiHostName);
        builder.Append(", ");
        builder.Append(nameof(AppHostName));
        builder.Append(" = ");
        builder.Append(this.AppHostName);
        builder.Append(", ");
        builder.Append(nameof(Suffix));
        builder.Append(" = ");
        builder.Append(this.Suffix);
        return true;
    }
}

public static class Shards
{
    /// <summary>
    /// None has only a name and empty hosts, and it is not part of All.
    /// </summary>
    public static Shard None { get; } = new() { Name = nameof(None) };
    public static Shard Sandbox { get; } = new() { Name = nameof(Sandbox), ApiHostName = "Sandbox-api.dordelio.tech", AppHostName = "Sandbox-app.dordelio.tech", Suffix = "-sandbox" };
    public static Shard Staging { get; } = new() { Name = nameof(Staging), ApiHostName = "Staging-api.dordelio.tech", AppHostName = "Staging-app.dordelio.tech", Suffix = "-staging" };
    public static Shard Pre { get; } = new() { Name = nameof(Pre), ApiHostName = "Pre-api.dordelio.tech", AppHostName = "Pre-app.dordelio.tech", Suffix = "-pre" };
    /// <summary>
    /// Production uses the bare host names and an empty suffix, unlike the other shards.
    /// </summary>
    public static Shard Production { get; } = new() { Name = nameof(Production), ApiHostName = "api.dordelio.tech", AppHostName = "app.dordelio.tech", Suffix = "" };

    public static ImmutableArray<Shard> All { get; } = [Production, Pre, Staging, Sandbox];
}
