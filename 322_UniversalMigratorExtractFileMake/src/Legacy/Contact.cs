/*
 * Reads rows of a legacy contact table into immutable Contact records. Each record holds the
 * inherited audit fields, an active flag, an entity id, six contact-detail id strings and notes.
 * ListAsync passes the private Parser and this type's table name to LegacyParser.ListAsync.
 * Equals, GetHashCode, PrintMembers and the copy constructor each go through the base first and
 * then the nine own properties in declaration order. Keep them aligned when adding or removing a
 * property.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record Contact : AuditRecord, IEquatable<Contact>
{
    /// <summary>
    /// Because equality checks this contract, Contact instances compare equal only to other Contact
    /// instances.
    /// </summary>
    protected override Type EqualityContract => typeof(Contact);

    public required bool IsActive { get; init; }

    public required string EntityId { get; init; }

    public required string ContactPostalAddressId { get; init; }

    public required string ContactPhoneNumberId { get; init; }

    public required string ContactFaxNumberId { get; init; }

    public required string ContactEmailAddressId { get; init; }

    public required string ContactSocialAddressId { get; init; }

    public required string ContactWebAddressId { get; init; }

    public required string Notes { get; init; }

    /// <summary>
    /// Contact adds nothing to the debugger display, so a contact shows only what the base builder
    /// supplies.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    /// <summary>
    /// The audit fields and IsActive use the same indices as the other record types here, and so
    /// does Notes with 62. The seven id strings come from indices 98 to 104 through TryParseString
    /// with true, one column per property.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        return new Contact
        {
            Id = Context.Id(App.Sequence(1)),
            Created_At = Context.Created_At(App.Sequence(2)),
            Updated_At = Context.Updated_At(App.Sequence(3)),
            Created_By = Context.Created_By(App.Sequence(4)),
            Updated_By = Context.Updated_By(App.Sequence(5)),
            IsActive = Context.IsActive(App.Sequence(6)),
            EntityId = Context.TryParseString(App.Sequence(98), true),
            ContactPostalAddressId = Context.TryParseString(App.Sequence(99), true),
            ContactPhoneNumberId = Context.TryParseString(App.Sequence(100), true),
            ContactFaxNumberId = Context.TryParseString(App.Sequence(101), true),
            ContactEmailAddressId = Context.TryParseString(App.Sequence(102), true),
            ContactSocialAddressId = Context.TryParseString(App.Sequence(103), true),
            ContactWebAddressId = Context.TryParseString(App.Sequence(104), true),
            Notes = Context.Notes(App.Sequence(62))
        };
    }

    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Index 105 selects the contact table.
        var tableName = App.Sequence(105);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(App.Sequence(106));
        builder.Append(App.Sequence(92));
        // PrintMembers always returns true here, so a space always comes before the closing brace.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();

    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator from index 91 is written only if the base printed members. After it comes
        // each own property, preceded by its own label text.
        if (base.PrintMembers(builder))
        {
            builder.Append(App.Sequence(91));
        }
        // Labels and values alternate in declaration order. IsActive goes through bool.ToString,
        // so it prints as True or False.
        builder.Append(App.Sequence(129));
        builder.Append(IsActive.ToString());
        builder.Append(App.Sequence(107));
        builder.Append(EntityId);
        builder.Append(App.Sequence(108));
        builder.Append(ContactPostalAddressId);
        builder.Append(App.Sequence(109));
        builder.Append(ContactPhoneNumberId);
        builder.Append(App.Sequence(110));
        builder.Append(ContactFaxNumberId);
        builder.Append(App.Sequence(111));
        builder.Append(ContactEmailAddressId);
        builder.Append(App.Sequence(112));
        builder.Append(ContactSocialAddressId);
        builder.Append(App.Sequence(113));
        builder.Append(ContactWebAddressId);
        builder.Append(App.Sequence(133));
        builder.Append(Notes);
        return true;
    }

    public override int GetHashCode()
    {
        // The same multiply-and-add chain as the other records, with the factor -1521134295
        // applied once per property: IsActive, then EntityId, the six contact ids and Notes, nine
        // steps after the base hash. Reordering the steps changes every hash value but keeps equal
        // records hashing equal.
        return (((((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(EntityId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactPostalAddressId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactPhoneNumberId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactFaxNumberId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactEmailAddressId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactSocialAddressId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(ContactWebAddressId)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Notes);
    }

    public virtual bool Equals(Contact? other)
    {
        // base.Equals handles null and the equality contract, so other! is reached only for a
        // non-null Contact. The nine properties are then compared with default comparers, which
        // for strings is an ordinal, case-sensitive match.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(IsActive, other!.IsActive) && EqualityComparer<string>.Default.Equals(EntityId, other.EntityId) && EqualityComparer<string>.Default.Equals(ContactPostalAddressId, other.ContactPostalAddressId) && EqualityComparer<string>.Default.Equals(ContactPhoneNumberId, other.ContactPhoneNumberId) && EqualityComparer<string>.Default.Equals(ContactFaxNumberId, other.ContactFaxNumberId) && EqualityComparer<string>.Default.Equals(ContactEmailAddressId, other.ContactEmailAddressId) && EqualityComparer<string>.Default.Equals(ContactSocialAddressId, other.ContactSocialAddressId) && EqualityComparer<string>.Default.Equals(ContactWebAddressId, other.ContactWebAddressId) && EqualityComparer<string>.Default.Equals(Notes, other.Notes));
    }

    /// <summary>
    /// SetsRequiredMembers tells the compiler this constructor fills all required properties. It
    /// does so by copying the base and each of the nine own properties.
    /// </summary>
    [SetsRequiredMembers]
    protected Contact(Contact original)
        : base(original)
    {
        IsActive = original.IsActive;
        EntityId = original.EntityId;
        ContactPostalAddressId = original.ContactPostalAddressId;
        ContactPhoneNumberId = original.ContactPhoneNumberId;
        ContactFaxNumberId = original.ContactFaxNumberId;
        ContactEmailAddressId = original.ContactEmailAddressId;
        ContactSocialAddressId = original.ContactSocialAddressId;
        ContactWebAddressId = original.ContactWebAddressId;
        Notes = original.Notes;
    }

    /// <summary>
    /// Parser uses this constructor. The required modifiers force its initializer to assign every
    /// property.
    /// </summary>
    public Contact()
    {
    }
}
