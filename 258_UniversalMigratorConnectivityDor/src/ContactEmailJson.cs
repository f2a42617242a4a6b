/*
 * Models one contact email record in JSON form: its id, the owning contact's id, timestamps, the
 * address and a label. Through IHasId<string> it exposes ContactEmailId as Id, and through
 * IHasContactId it is tied to its contact. ToString prints the type name, a brace and a line
 * break, then JsonBase's members and this record's, then a space and the closing brace.
 */
#nullable enable

using System;
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactEmailJson : JsonBase, IHasId<string>, IHasContactId
{
    public string ContactEmailId { get; init; }
    public string ContactId { get; init; }
    public DateTimeOffset DateCreated { get; init; }
    public DateTimeOffset DateModified { get; init; }
    public string EmailAddress { get; init; }
    public string EmailLabel { get; init; }

    /// <summary>
    /// Explicit interface member, reachable only through IHasId&lt;string&gt;, that returns
    /// ContactEmailId itself.
    /// </summary>
    string IHasId<string>.Id => ContactEmailId;

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(value: $"{nameof(ContactEmailJson)} {{");
        builder.Append(value: $"{Environment.NewLine}");

        if (this.PrintMembers(builder: builder))
        {
            builder.Append(value: " ");
        }

        builder.Append(value: '}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows the base output only when JsonBase reports that it printed members.
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }

        builder.Append(value: $"{nameof(ContactEmailId)} = ");
        // StringBuilder.Append with a null string appends nothing, so a missing id prints as
        // "ContactEmailId = " with an empty value.
        builder.Append(value: ContactEmailId);
        builder.Append(value: $", {nameof(ContactId)} = ");
        builder.Append(value: ContactId);
        builder.Append(value: $", {nameof(DateCreated)} = ");
        // Timestamps use DateTimeOffset's default current-culture format, which includes the
        // offset.
        builder.Append(value: DateCreated.ToString());
        builder.Append(value: $", {nameof(DateModified)} = ");
        builder.Append(value: DateModified.ToString());
        builder.Append(value: $", {nameof(EmailAddress)} = ");
        builder.Append(value: EmailAddress);
        builder.Append(value: $", {nameof(EmailLabel)} = ");
        builder.Append(value: EmailLabel);

        return true;
    }
}
