/*
 * Carries a contact email's value and label as a command, each in an Optional. GetNextContent adds
 * both to the ExpandoObject from JsonCommandBase under the keys "Value" and "Label", using the
 * AddCustom form that takes no field set. ToString lists the two after the base members.
 */
using System;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactEmailCommand : JsonCommandBase
{
    public Optional<string> Value { get; init; }
    public Optional<string> Label { get; init; }

    protected override ExpandoObject GetNextContent()
    {
        // Value is added before Label, and both come after whatever content the base has already
        // placed.
        return base.GetNextContent()
            .AddCustom(Value, nameof(Value))
            .AddCustom(Label, nameof(Label));
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ContactEmailCommand)} {{");
        builder.Append(value: $"{Environment.NewLine}");

        if (this.PrintMembers(builder: builder))
        {
            builder.Append(value: " ");
        }

        builder.Append(value: '}');

        return builder.ToString();
    }

    /// <summary>
    /// Returns true unconditionally, which is why ToString always writes a space before the closing
    /// brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }

        builder.Append(value: $"{nameof(Value)} = ");
        builder.Append(value: Value);
        builder.Append(value: $", {nameof(Label)} = ");
        builder.Append(value: Label);

        return true;
    }
}
