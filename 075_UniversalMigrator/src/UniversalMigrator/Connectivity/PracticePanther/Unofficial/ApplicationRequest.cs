/*
 * Holds an application's name, key, secret and redirect address as an immutable record, turns them
 * into form fields, and renders them for display. Explicit backing fields, a copy constructor and
 * a hand-written PrintMembers do what a record would otherwise generate. As a result, `with`
 * expressions copy all four values, and ToString lists them after any base members.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ApplicationRequest : DisplayRecord
{
    private readonly string? name;
    private readonly string? key;
    private readonly string? secret;
    private readonly string? redirectUri;
    public string? Name { get => name; init => name = value; }
    public string? Key { get => key; init => key = value; }
    public string? Secret { get => secret; init => secret = value; }
    public string? RedirectUri { get => redirectUri; init => redirectUri = value; }

    /// <summary>
    /// Keys are the property names. Null values become empty strings, so all four fields are always
    /// sent, even when unset.
    /// </summary>
    public IDictionary<string, string> ToDictionary() => new Dictionary<string, string>
    {
        { nameof(Name), Name ?? String.Empty },
        { nameof(Key), Key ?? String.Empty },
        { nameof(Secret), Secret ?? String.Empty },
        { nameof(RedirectUri), RedirectUri ?? String.Empty },
    };

    /// <summary>
    /// The debugger display adds only Name to whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(ApplicationRequest));
        sb.Append(" { ");
        // The PrintMembers below always returns true, so a space always comes before the closing
        // brace, giving "ApplicationRequest { Name = a, Key = b, Secret = c, RedirectUri = d }".
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma separator is written only when the base record printed members of its own.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"Name = {Name}, ");
        builder.Append($"Key = {Key}, ");
        builder.Append($"Secret = {Secret}, ");
        builder.Append($"RedirectUri = {RedirectUri}");
        return true;
    }

    /// <summary>
    /// `with` expressions use this copy constructor, copying the four backing fields alongside the
    /// base state.
    /// </summary>
    protected ApplicationRequest(ApplicationRequest original)
        : base(original)
    {
        name = original.name;
        key = original.key;
        secret = original.secret;
        redirectUri = original.redirectUri;
    }
    public ApplicationRequest()
    {

    }
}
