/*
 * Holds a token-endpoint reply as an immutable record: an error text, the lifetime as text, the
 * token type, the access and refresh tokens, and an absolute expiry. AuthResponseJsons creates the
 * instances and derives Expires_At from Expires_In through a with-copy, which runs the copy
 * constructor here. Text output, equality, hashing and copying are each written out member by
 * member after the JsonRecord base, so a new property has to be added to all four to take part.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

public partial record AuthResponseJson : JsonRecord
{
    public string Error { get; init; }
    /// <summary>
    /// Seconds of lifetime kept as text; it is not parsed here but in
    /// AuthResponseJsons.Deserialize.
    /// </summary>
    public string Expires_In { get; init; }
    public string Token_Type { get; init; }
    public string Access_Token { get; init; }
    public string Refresh_Token { get; init; }
    /// <summary>
    /// Absolute expiry set by AuthResponseJsons: the caller's Now plus Expires_In, or
    /// DateTimeOffset.MaxValue for a bare access token.
    /// </summary>
    public DateTimeOffset Expires_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Error);
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(AuthResponseJson));
        sb.Append(Braces.Left);
        // PrintMembers here always returns true, so a space always comes before the closing brace.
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
        builder.Append($"{nameof(Error)} = ");
        builder.Append(Error);
        builder.Append($", {nameof(Expires_In)} = ");
        builder.Append(Expires_In);
        builder.Append($", {nameof(Token_Type)} = ");
        builder.Append(Token_Type);
        builder.Append($", {nameof(Access_Token)} = ");
        builder.Append(Access_Token);
        builder.Append($", {nameof(Refresh_Token)} = ");
        builder.Append(Refresh_Token);
        builder.Append($", {nameof(Expires_At)} = ");
        builder.Append(Expires_At.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        int num = base.GetHashCode();
        // Each step multiplies the running hash by the same constant and adds the next member's
        // hash, so the result depends on the order of the members as well as their values.
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Error);
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Expires_In);
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Token_Type);
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Access_Token);
        num = num * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Refresh_Token);
        return num * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Expires_At);
    }

    public virtual bool Equals(AuthResponseJson? other)
    {
        // The same reference is equal at once; otherwise the base check and then each member must
        // match, with Expires_At compared last.
        if ((object)this != other)
        {
            if (base.Equals(other) && EqualityComparer<string>.Default.Equals(Error, other.Error) && EqualityComparer<string>.Default.Equals(Expires_In, other.Expires_In) && EqualityComparer<string>.Default.Equals(Token_Type, other.Token_Type) && EqualityComparer<string>.Default.Equals(Access_Token, other.Access_Token) && EqualityComparer<string>.Default.Equals(Refresh_Token, other.Refresh_Token))
            {
                return EqualityComparer<DateTimeOffset>.Default.Equals(Expires_At, other.Expires_At);
            }

            return false;
        }

        return true;
    }

    protected AuthResponseJson(AuthResponseJson original)
        : base(original)
    {
        Error = original.Error;
        Expires_In = original.Expires_In;
        Token_Type = original.Token_Type;
        Access_Token = original.Access_Token;
        Refresh_Token = original.Refresh_Token;
        Expires_At = original.Expires_At;
    }

    public AuthResponseJson()
    {
    }
}
