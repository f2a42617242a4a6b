/*
 * Immutable record of a form login session, holding the cookie subset kept by
 * Authentication.SessionLoginAsync and the XT value from its reply. These are later sent on
 * authorization and redirect requests.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;
public record SessionLoginResult : DisplayRecord
{
    /// <summary>
    /// Starts empty rather than null, so callers can enumerate it on a default instance.
    /// </summary>
    public ImmutableDictionary<string, string> Cookies { get; init; } = ImmutableDictionary<string, string>.Empty;
    public string XT { get; init; } = Null;

    /// <summary>
    /// The debugger shows XT as the identifier and the cookies as name-value pairs.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(XT).Postfix.AddNameValue(Cookies);
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(SessionLoginResult));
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
        builder.Append($"{nameof(Cookies)} = ");
        builder.Append(Cookies);
        builder.Append($", {nameof(XT)} = ");
        builder.Append(XT);
        return true;
    }
    public override int GetHashCode()
    {
        int num = base.GetHashCode();
        // ImmutableDictionary has no value equality, so cookies match only when they are the same
        // instance. A with-copy shares that instance through the copy constructor and stays equal,
        // but two logins with identical cookies do not.
        num = num * -1521134295 + EqualityComparer<ImmutableDictionary<string, string>>.Default.GetHashCode(Cookies);
        return num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(XT);
    }
    public virtual bool Equals(SessionLoginResult? other)
    {
        if ((object)this != other)
        {
            if (base.Equals(other) && EqualityComparer<ImmutableDictionary<string, string>>.Default.Equals(Cookies, other.Cookies))
            {
                return EqualityComparer<string>.Default.Equals(XT, other.XT);
            }

            return false;
        }

        return true;
    }

    protected SessionLoginResult(SessionLoginResult original)
        : base(original)
    {
        Cookies = original.Cookies;
        XT = original.XT;
    }

    public SessionLoginResult()
    {
    }
}
