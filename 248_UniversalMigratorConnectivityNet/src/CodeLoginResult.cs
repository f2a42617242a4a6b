/*
 * Immutable result of a web login: the access token read from the page and the shard it came from.
 * Text output, equality and hashing cover both members after the DisplayRecord base, and the
 * debugger display shows the token.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record CodeLoginResult : DisplayRecord
{
    public required string Access_Token { get; init; }
    public required Shard Shard { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Access_Token);
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(CodeLoginResult));
        sb.Append(Braces.Left);
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(Access_Token)} = ");
        builder.Append(Access_Token);
        builder.Append($", {nameof(Shard)} = ");
        builder.Append(Shard);
        return true;
    }
    public override int GetHashCode()
    {
        int num = base.GetHashCode();
        // Combines the base hash, then the token, then the shard, using the same multiply-and-add
        // step.
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Access_Token);
        return num * -1521134295 + EqualityComparer<Shard>.Default.GetHashCode(Shard);
    }

    public virtual bool Equals(CodeLoginResult? other)
    {
        if ((object)this != other)
        {
            // Shard is compared with its default equality comparer only after the base and the
            // token match.
            if (base.Equals(other) && EqualityComparer<string>.Default.Equals(Access_Token, other.Access_Token))
            {
                return EqualityComparer<Shard>.Default.Equals(Shard, other.Shard);
            }

            return false;
        }

        return true;
    }
    /// <summary>
    /// SetsRequiredMembers lets with-copies use this constructor without an initializer, since it
    /// assigns both required members.
    /// </summary>
    [SetsRequiredMembers]
    protected CodeLoginResult(CodeLoginResult original)
        : base(original)
    {
        Access_Token = original.Access_Token;
        Shard = original.Shard;
    }
    public CodeLoginResult()
    {
    }
}
