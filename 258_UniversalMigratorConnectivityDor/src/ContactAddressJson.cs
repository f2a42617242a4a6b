/*
 * Models one contact address record in JSON form: its own id, the owning contact's id, created and
 * modified timestamps, and the address parts. The explicit IHasId<string> member exposes
 * ContactAddressId as the generic Id, and IHasContactId links the record to its contact. ToString
 * and PrintMembers replace the record-generated text with a layout that prints JsonBase's members
 * first and then this record's.
 */
#nullable enable

using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactAddressJson : JsonBase, IHasId<string>, IHasContactId
{
    public string ContactAddressId { get; init; }
    public string ContactId { get; init; }
    public DateTimeOffset DateCreated { get; init; }
    public DateTimeOffset DateModified { get; init; }
    public string AddressLabel { get; init; }
    public string StreetAddress { get; init; }
    public string City { get; init; }
    public string State { get; init; }
    public string ZipCode { get; init; }
    public string Country { get; init; }
    public string County { get; init; }

    /// <summary>
    /// Explicit implementation, so Id is visible only through an IHasId&lt;string&gt; reference. It
    /// returns ContactAddressId itself and is not a separate field.
    /// </summary>
    string IHasId<string>.Id => ContactAddressId;

    /// <summary>
    /// Output is the type name, a brace and a line break, then the members on one line, e.g.
    /// "ContactAddressJson {" newline "ContactAddressId = a1, ContactId = c1, ... County = Kent }".
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ContactAddressJson)} {{");
        builder.Append(value: $"{Environment.NewLine}");

        // This PrintMembers always returns true, so a space is always written before the closing
        // brace.
        if (this.PrintMembers(builder: builder))
        {
            builder.Append(value: " ");
        }

        builder.Append(value: '}');

        return builder.ToString();
    }

    /// <summary>
    /// Overrides the record's generated member printer, so this record's members follow whatever
    /// JsonBase prints.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when JsonBase reports that it printed something, so the output
        // never starts with a stray separator.
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }

        builder.Append(value: $"{nameof(ContactAddressId)} = ");
        builder.Append(value: ContactAddressId);
        builder.Append(value: $", {nameof(ContactId)} = ");
        builder.Append(value: ContactId);
        builder.Append(value: $", {nameof(DateCreated)} = ");
        // DateTimeOffset.ToString() with no format uses the current culture, so this text can
        // differ between machines.
        builder.Append(value: DateCreated.ToString());
        builder.Append(value: $", {nameof(DateModified)} = ");
        builder.Append(value: DateModified.ToString());
        builder.Append(value: $", {nameof(AddressLabel)} = ");
        builder.Append(value: AddressLabel);
        builder.Append(value: $", {nameof(StreetAddress)} = ");
        builder.Append(value: StreetAddress);
        builder.Append(value: $", {nameof(City)} = ");
        builder.Append(value: City);
        builder.Append(value: $", {nameof(State)} = ");
        builder.Append(value: State);
        builder.Append(value: $", {nameof(ZipCode)} = ");
        builder.Append(value: ZipCode);
        builder.Append(value: $", {nameof(Country)} = ");
        builder.Append(value: Country);
        builder.Append(value: $", {nameof(County)} = ");
        builder.Append(value: County);

        return true;
    }
}
