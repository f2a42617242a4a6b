/*
 * Immutable record that ties a contact reference to a label and a client flag, layered on the
 * audit fields of AuditBase<long>. The members below give value equality, hashing, text output and
 * `with` copying. Each of them first defers to the base record, then handles Contact, Label and
 * IsClient in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record MatterJsonContact 
    : AuditBase<long>
    , IEquatable<MatterJsonContact>
{
    /// <summary>
    /// Record equality compares this contract, so an instance of a derived record type is not equal
    /// to a MatterJsonContact, even when the values match.
    /// </summary>
    protected override Type EqualityContract => typeof(MatterJsonContact);

    public IdReferenceJson<long> Contact { get; init; }

    public string Label { get; init; }

    public bool IsClient { get; init; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(MatterJsonContact));
        builder.Append(" { ");
        // PrintMembers here always returns true, so the text always ends with a space before the
        // closing brace, e.g. "MatterJsonContact { ..., IsClient = True }".
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(Contact));
        builder.Append(" = ");
        builder.Append((object) Contact);
        builder.Append(", ");
        builder.Append(nameof(Label));
        builder.Append(" = ");
        builder.Append((object) Label);
        builder.Append(", ");
        builder.Append(nameof(IsClient));
        builder.Append(" = ");
        builder.Append(IsClient.ToString());
        return true;
    }

    /// <summary>
    /// Starting from the base hash, each property is folded in order as h * -1521134295 +
    /// fieldHash. A null Label contributes 0, and IsClient adds 1 when true and 0 when false. In
    /// C#'s default unchecked context the products wrap on overflow.
    /// </summary>
    public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(Contact)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Label)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsClient);

    public virtual bool Equals(MatterJsonContact? other)
    {
        if ((object) this == (object) other)
            return true;
        return base.Equals(other) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(Contact, other.Contact) && EqualityComparer<string>.Default.Equals(Label, other.Label) && EqualityComparer<bool>.Default.Equals(IsClient, other.IsClient);
    }

    /// <summary>
    /// `with` expressions use this constructor, and Contact is copied by reference, so the copy and
    /// the original share one IdReferenceJson&lt;long&gt; instance.
    /// </summary>
    protected MatterJsonContact(MatterJsonContact original)
            : base(original)
    {
        Contact = original.Contact;
        Label = original.Label;
        IsClient = original.IsClient;
    }

    public MatterJsonContact()
    {
    }
}
