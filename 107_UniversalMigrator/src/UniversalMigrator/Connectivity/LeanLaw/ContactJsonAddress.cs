/*
 * Holds a postal address as a JsonRecord of free-text parts. The debugger display shows only
 * Address, while ToString lists every part through PrintMembers.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Internal data for an address stored in a re-usable format
/// </summary>
public record ContactJsonAddress : JsonRecord
{
    public string? Address { get; init; }
    public string? Zip { get; init; }
    public string? City { get; init; }
    public string? State { get; init; }
    public string? Country { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Address);

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(ContactJsonAddress)).Append(" { ");

        // Because PrintMembers always returns true, the output reads as ContactJsonAddress {
        // Address = ..., Country = ... } with a space before the brace.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows the base members only if the base reported writing any; a null part
        // leaves just its label, such as Zip = with nothing after it.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Address)).Append(" = ");
        builder.Append(Address);
        builder.Append(", ").Append(nameof(Zip)).Append(" = ");
        builder.Append(Zip);
        builder.Append(", ").Append(nameof(City)).Append(" = ");
        builder.Append(City);
        builder.Append(", ").Append(nameof(State)).Append(" = ");
        builder.Append(State);
        builder.Append(", ").Append(nameof(Country)).Append(" = ");
        builder.Append(Country);

        return true;
    }
}
