/*
 * Describes an address for a contact as a command whose JSON body is built one field at a time.
 * Each address part is an Optional, so the command can tell a part that was never set from one
 * that was. GetNextContent starts from the base content and adds each of the seven parts under its
 * property name through AddCustom. ToString and PrintMembers print the base members followed by
 * the seven address parts.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactAddressCommand :
    JsonCommandBase
{
    /// <summary>
    /// Each part starts as a fresh Optional rather than null, so GetNextContent and PrintMembers
    /// can read it without a null check.
    /// </summary>
    public Optional<string> Label { get; init; } = new();

    public Optional<string> StreetAddress { get; init; } = new();

    public Optional<string> City { get; init; } = new();

    public Optional<string> State { get; init; } = new();

    public Optional<string> ZipCode { get; init; } = new();

    public Optional<string> County { get; init; } = new();

    public Optional<string> Country { get; init; } = new();

    /// <summary>
    /// The chain starts from the base content, so the shared fields go in first. Each key comes
    /// from nameof, so renaming a property also renames the JSON key it feeds.
    /// </summary>
    protected override ExpandoObject GetNextContent() =>
        base.GetNextContent().
            AddCustom(Label, $"{nameof(Label)}").
            AddCustom(StreetAddress, $"{nameof(StreetAddress)}").
            AddCustom(City, $"{nameof(City)}").
            AddCustom(State, $"{nameof(State)}").
            AddCustom(ZipCode, $"{nameof(ZipCode)}").
            AddCustom(County, $"{nameof(County)}").
            AddCustom(Country, $"{nameof(Country)}");

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ContactAddressCommand)}");
        builder.Append(value: $" {{");
        if (PrintMembers(builder: builder))
        {
            builder.Append(value: ' ');
        }
        builder.Append(value: '}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator goes in only when the base printed members, which avoids a leading comma
        // after the opening brace.
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: $"{nameof(Label)} = ");
        builder.Append(value: $"{Label}");
        builder.Append(value: $", {nameof(StreetAddress)} = ");
        builder.Append(value: $"{StreetAddress}");
        builder.Append(value: $", {nameof(City)} = ");
        builder.Append(value: $"{City}");
        builder.Append(value: $", {nameof(State)} = ");
        builder.Append(value: $"{State}");
        builder.Append(value: $", {nameof(ZipCode)} = ");
        builder.Append(value: $"{ZipCode}");
        builder.Append(value: $", {nameof(County)} = ");
        builder.Append(value: $"{County}");
        builder.Append(value: $", {nameof(Country)} = ");
        builder.Append(value: $"{Country}");
        return true;
    }
}
