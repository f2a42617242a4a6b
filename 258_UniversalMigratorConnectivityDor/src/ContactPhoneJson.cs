/*
 * Holds one phone number of a contact as read from JSON. It links to its contact through ContactId
 * and is identified through IHasId by ContactNumberId. Its record string lists these members after
 * the base's.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ContactPhoneJson : JsonBase, IHasId<string>, IHasContactId
{
    string IHasId <string>.Id => ContactNumberId;
    public string? ContactNumberId { get; init; }
    public string? ContactId { get; init; }
    /// <summary>
    /// Unlike the contact's dates, these are not nullable. A missing value stays at the default
    /// DateTimeOffset rather than null, and it still prints as a date.
    /// </summary>
    public DateTimeOffset DateCreated { get; init; }
    public DateTimeOffset DateModified { get; init; }
    public string? Number { get; init; }
    public string? NumberExtension { get; init; }
    public string? NumberLabel { get; init; }
    public string? NumberType { get; init; }
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"ContactPhoneJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Returns true unconditionally, so ToString always adds a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"ContactNumberId = ");
        builder.Append(ContactNumberId);
        builder.Append(@", ContactId = ");
        builder.Append(ContactId);
        builder.Append(@", DateCreated = ");
        builder.Append(DateCreated.ToString());
        builder.Append(@", DateModified = ");
        builder.Append(DateModified.ToString());
        builder.Append(@", Number = ");
        builder.Append(Number);
        builder.Append(@", NumberExtension = ");
        builder.Append(NumberExtension);
        builder.Append(@", NumberLabel = ");
        builder.Append(NumberLabel);
        builder.Append(@", NumberType = ");
        builder.Append(NumberType);
        return true;
    }
}
