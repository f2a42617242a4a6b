/*
 * Abstract base for records that link a contact to a role: on top of LegacyRecord<long>'s state it
 * holds ContactId plus optional creation and update times. It defines value equality, hashing,
 * text output and copying, which derived records extend by calling into it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;
internal abstract record ContactReference : LegacyRecord<long>, IEquatable<ContactReference>
{
    public required long ContactId { get; init; }

    /// <summary>
    /// Nullable, unlike Contact's timestamps, so a derived parser may leave it null;
    /// Nullable.ToString then prints an empty string.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    public required DateTime? Updated_At { get; init; }

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("ContactReference");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("ContactId");
        builder.Append(" = ");
        builder.Append(ContactId.ToString());
        builder.Append(", ");
        builder.Append("Created_At");
        builder.Append(" = ");
        builder.Append(Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At");
        builder.Append(" = ");
        builder.Append(Updated_At.ToString());
        return true;
    }

    /// <summary>
    /// Base hash, then ContactId, Created_At and Updated_At, with each step multiplying by
    /// -1521134295; a null timestamp hashes to 0.
    /// </summary>
    public override int GetHashCode()
        => ((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(ContactId)) * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);

    public virtual bool Equals(ContactReference? other)
        => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long>.Default.Equals(ContactId, other.ContactId) && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At);
    [SetsRequiredMembers]
    protected ContactReference(ContactReference original)
        : base((LegacyRecord<long>)original)
    {
        ContactId = original.ContactId;
        Created_At = original.Created_At;
        Updated_At = original.Updated_At;
    }

    /// <summary>
    /// Protected because the type is abstract; the derived records' public constructors chain here.
    /// </summary>
    protected ContactReference()
    { }
}
