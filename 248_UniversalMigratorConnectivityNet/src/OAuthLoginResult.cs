/*
 * Immutable result of an OAuth login, built by Authentication.LoginAsync: the application that
 * succeeded and the token grant it received. Equality and hashing call into AuthResponseJson, so
 * two results match only when their grants are equal member by member.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record OAuthLoginResult : DisplayRecord
{
    public required Application Application { get; init; }
    public required AuthResponseJson Grant { get; init; }

    public override string ToString()
    {
       // The output nests the grant's own ToString, so the text includes every token field.
       StringBuilder sb = new();
        sb.Append(nameof(OAuthLoginResult));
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
        builder.Append($"{nameof(Application)} = ");
        builder.Append(Application);
        builder.Append($", {nameof(Grant)} = ");
        builder.Append(Grant);
        return true;
    }
    public override int GetHashCode()
    {
        int num = base.GetHashCode();
        num = num * -1521134295 + EqualityComparer<Application>.Default.GetHashCode(Application);
        return num * -1521134295 + EqualityComparer<AuthResponseJson>.Default.GetHashCode(Grant);
    }

    public virtual bool Equals(OAuthLoginResult? other)
    {
        if ((object)this != other)
        {
            if (base.Equals(other) && EqualityComparer<Application>.Default.Equals(Application, other.Application))
            {
                return EqualityComparer<AuthResponseJson>.Default.Equals(Grant, other.Grant);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// SetsRequiredMembers lets with-copies use this constructor. It copies both references, so a
    /// copy shares the same Application and grant.
    /// </summary>
    [SetsRequiredMembers]
    protected OAuthLoginResult(OAuthLoginResult original)
        : base(original)
    {
        Application = original.Application;
        Grant = original.Grant;
    }

    public OAuthLoginResult()
    {
    }
}
