/*
 * Carries a person's or company's names, contact channels and a nested ContactJsonAddress as a
 * JsonRecord, and ContactJson embeds it. Its ToString prints all fourteen members through
 * PrintMembers and recurses into the address's own ToString.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Internal data for a contact stored in a re-usable format
/// </summary>
public record ContactJsonContact : JsonRecord
{
    public string? CustomName { get; init; }
    public string? CompanyName { get; init; }
    public string? Title { get; init; }
    public string? First { get; init; }
    public string? Middle { get; init; }
    public string? Last { get; init; }
    public string? Suffix { get; init; }
    public string? Email { get; init; }
    public string? Cc { get; init; }
    public string? Phone { get; init; }
    public string? Fax { get; init; }
    public string? Cell { get; init; }
    public string? Other { get; init; }
    public ContactJsonAddress? Address { get; init; }

    /// <summary>
    /// Passes First, Middle and Last together as a single collection to Data, then adds CompanyName
    /// to Postfix; contact channels and the address stay out of the debugger view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([First, Middle, Last])
            .Postfix.Add(CompanyName);

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(ContactJsonContact)).Append(" { ");

        // Always true here, so the text ends with a space and then the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only when the base printed members, so the list never begins with a
        // separator.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        // Members print in declaration order; a null string appends nothing after its label, so an
        // absent Middle shows as Middle = with no value.
        builder.Append(nameof(CustomName)).Append(" = ");
        builder.Append(CustomName);
        builder.Append(", ").Append(nameof(CompanyName)).Append(" = ");
        builder.Append(CompanyName);
        builder.Append(", ").Append(nameof(Title)).Append(" = ");
        builder.Append(Title);
        builder.Append(", ").Append(nameof(First)).Append(" = ");
        builder.Append(First);
        builder.Append(", ").Append(nameof(Middle)).Append(" = ");
        builder.Append(Middle);
        builder.Append(", ").Append(nameof(Last)).Append(" = ");
        builder.Append(Last);
        builder.Append(", ").Append(nameof(Suffix)).Append(" = ");
        builder.Append(Suffix);
        builder.Append(", ").Append(nameof(Email)).Append(" = ");
        builder.Append(Email);
        builder.Append(", ").Append(nameof(Cc)).Append(" = ");
        builder.Append(Cc);
        builder.Append(", ").Append(nameof(Phone)).Append(" = ");
        builder.Append(Phone);
        builder.Append(", ").Append(nameof(Fax)).Append(" = ");
        builder.Append(Fax);
        builder.Append(", ").Append(nameof(Cell)).Append(" = ");
        builder.Append(Cell);
        builder.Append(", ").Append(nameof(Other)).Append(" = ");
        builder.Append(Other);
        builder.Append(", ").Append(nameof(Address)).Append(" = ");
        // Address is appended through its own ToString, nesting ContactJsonAddress { ... } at this
        // point; a null address appends nothing.
        builder.Append(Address);

        return true;
    }
}
