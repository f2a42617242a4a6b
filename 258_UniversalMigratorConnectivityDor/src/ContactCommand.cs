/*
 * Describes a command that sets a contact's type and name parts, each held in an Optional.
 * GetNextContent takes the ExpandoObject built by JsonCommandBase and adds each property through
 * AddCustom, passing the JsonFields.ContactJson field set and a key for that property. ToString
 * and PrintMembers give a readable dump of the command, listing the base members first and then
 * the contact fields.
 */
#nullable enable

using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactCommand : JsonCommandBase
{
    public Optional<ContactJsonType> ContactType { get; init; }
    public Optional<string> Name { get; init; }
    public Optional<string> FirstName { get; init; }
    public Optional<string> MiddleName { get; init; }
    public Optional<string> LastName { get; init; }
    public Optional<string> Prefix { get; init; }
    public Optional<string> Suffix { get; init; }

    protected override ExpandoObject GetNextContent()
    {
        // Every AddCustom call below receives this same field set along with the key for its own
        // value.
        var fields = JsonFields.ContactJson;

        // The base content is built first, and the contact fields are then added in the order
        // written here, with ContactType first.
        return base.GetNextContent()
            .AddCustom(ContactType, fields, JsonFields.ContactJsonType)
            .AddCustom(Name, fields, nameof(Name))
            .AddCustom(FirstName, fields, nameof(FirstName))
            .AddCustom(MiddleName, fields, nameof(MiddleName))
            .AddCustom(LastName, fields, nameof(LastName))
            .AddCustom(Prefix, fields, nameof(Prefix))
            .AddCustom(Suffix, fields, nameof(Suffix));
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ContactCommand)} {{");
        builder.Append(value: $"{Environment.NewLine}");

        // PrintMembers here always returns true, so a space is always placed before the closing
        // brace.
        if (this.PrintMembers(builder: builder))
        {
            builder.Append(value: " ");
        }

        builder.Append(value: '}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }

        builder.Append(value: $"{nameof(ContactType)} = ");
        // Each Optional is passed to StringBuilder.Append as is rather than unwrapped first, so
        // its printed form comes from Optional itself.
        builder.Append(value: ContactType);
        builder.Append(value: $", {nameof(Name)} = ");
        builder.Append(value: Name);
        builder.Append(value: $", {nameof(FirstName)} = ");
        builder.Append(value: FirstName);
        builder.Append(value: $", {nameof(MiddleName)} = ");
        builder.Append(value: MiddleName);
        builder.Append(value: $", {nameof(LastName)} = ");
        builder.Append(value: LastName);
        builder.Append(value: $", {nameof(Prefix)} = ");
        builder.Append(value: Prefix);
        builder.Append(value: $", {nameof(Suffix)} = ");
        builder.Append(value: Suffix);

        return true;
    }
}
