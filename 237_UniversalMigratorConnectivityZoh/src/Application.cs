/*
 * Holds the OAuth client settings for one registered application: the shard whose hosts it talks
 * to, the client key and secret, the redirect address and the requested scopes. AuthorizationUrl
 * and AuthorizationEndpoint read these values to build the consent link and the token request.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

public record Application : DisplayRecord
{
    /// <summary>
    /// Defaults to Shards.None rather than being left unset.
    /// </summary>
    public Shard Shard { get; init; } = Shards.None;

    public string Name { get; init; } = string.Empty;

    public string Key { get; init; } = string.Empty;

    public string Secret { get; init; } = string.Empty;

    public string RedirectUri { get; init; } = string.Empty;

    public ImmutableArray<string> Scopes { get; init; } = ImmutableArray<string>.Empty;

    /// <summary>
    /// The debugger display shows the accounts host as type, Key as id, Name as data and
    /// RedirectUri as postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Shard.Host_Accounts)
            .Id.Add(Key)
            .Data.Add(Name)
            .Postfix.Add(RedirectUri);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("Application");
        builder.Append(" {");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Returns true always, so ToString adds a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Shard));
        builder.Append(" = ");
        builder.Append((object?)Shard);
        builder.Append(", ");

        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append((object?)Name);
        builder.Append(", ");

        builder.Append(nameof(Key));
        builder.Append(" = ");
        builder.Append((object?)Key);
        builder.Append(", ");

        builder.Append(nameof(Secret));
        builder.Append(" = ");
        builder.Append((object?)Secret);
        builder.Append(", ");

        builder.Append(nameof(RedirectUri));
        builder.Append(" = ");
        builder.Append((object?)RedirectUri);
        builder.Append(", ");

        builder.Append(nameof(Scopes));
        builder.Append(" = ");
        builder.Append(Scopes.ToString());

        return true;
    }
}
