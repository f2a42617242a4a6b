/*
 * Describes one server the licensing client can contact, with a required display name and the API
 * host used to build request URIs. The debugger display shows the name with the host as a postfix.
 * ToString prints both members in record style.
 */
using System.Text;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Licensing.Connectivity;

public record Shard : DisplayRecord
{
    public required string Name { get; init; }

    /// <summary>
    /// ApiClient calls AbsoluteUri on this host with a path fragment to form each request URI.
    /// </summary>
    public required ShardHost ApiHost { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name).Postfix.Add(ApiHost);

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.Shard);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is appended only when the base record printed members of its own, so the
        // output never starts with a stray separator.
        if (base.PrintMembers(builder))
            builder.Append(Strings.RecordStructPartLead);

        builder.Append(Strings.ShardName);

        builder.Append(this.Name);

        builder.Append(Strings.ShardApiHost);

        builder.Append(this.ApiHost);

        return true;
    }
}
