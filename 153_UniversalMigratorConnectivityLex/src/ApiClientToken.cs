/*
 * Abstract base for credentials that an ApiClient applies to outgoing requests; subclasses
 * override ApplyToAsync to add their header.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public abstract record ApiClientToken : DisplayRecord
{
    /// <summary>
    /// Completes without touching the request; OAuthApiClientToken calls it after setting its
    /// header.
    /// </summary>
    public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }

    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append($"{nameof(ApiClientToken)} {Braces.Open}");
        // A true result adds a space before the closing brace.
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    protected ApiClientToken(ApiClientToken original) : base(original)
    {
    }

    protected ApiClientToken()
    {
    }
}
