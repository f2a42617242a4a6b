/*
 * Describes one version of a stored item as a JsonBase record: its ids, version number, size,
 * status, timestamps, and the users who created and last modified it. ToString goes through
 * PrintMembers, which prints the base members and then each property in declaration order.
 * GetHashCode and Equals cover the same nine properties in the same order, after chaining to
 * JsonBase. CreatedBy and ModifiedBy are VersionUserJson records, so they take part by value
 * through that type's own Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.FirmCentral.Document.Versions;

public record VersionJson : JsonBase
{
    protected override Type EqualityContract => GetType();

    public string DocumentVersionId { get; init; } = null!;
    public string ItemId { get; init; } = null!;
    /// <summary>
    /// Defaults to 0 until set, as ItemSize does, so an unset value cannot be told apart from a
    /// real 0.
    /// </summary>
    public long VersionNumber { get; init; } = default!;
    public long ItemSize { get; init; } = default!;
    public string ResourceStatus { get; init; } = null!;
    /// <summary>
    /// Has no initializer, so an unset date is DateTime.MinValue.
    /// </summary>
    public DateTime CreatedDate { get; init; }
    public DateTime ModifiedDate { get; init; }
    public VersionUserJson CreatedBy { get; init; } = null!;
    public VersionUserJson ModifiedBy { get; init; } = null!;

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("VersionJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected 
        override bool 
        PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(DocumentVersionId));
        builder.Append(" = ");
        builder.Append((object?)DocumentVersionId);
        builder.Append(", ");

        builder.Append(nameof(ItemId));
        builder.Append(" = ");
        builder.Append((object?)ItemId);
        builder.Append(", ");

        builder.Append(nameof(VersionNumber));
        builder.Append(" = ");
        builder.Append(VersionNumber.ToString());
        builder.Append(", ");

        builder.Append(nameof(ItemSize));
        builder.Append(" = ");
        builder.Append(ItemSize.ToString());
        builder.Append(", ");

        builder.Append(nameof(ResourceStatus));
        builder.Append(" = ");
        builder.Append((object?)ResourceStatus);
        builder.Append(", ");

        builder.Append(nameof(CreatedDate));
        builder.Append(" = ");
        // Uses the parameterless DateTime.ToString, so the text follows the current culture and
        // can differ between machines.
        builder.Append(CreatedDate.ToString());
        builder.Append(", ");

        builder.Append(nameof(ModifiedDate));
        builder.Append(" = ");
        builder.Append(ModifiedDate.ToString());
        builder.Append(", ");

        builder.Append(nameof(CreatedBy));
        builder.Append(" = ");
        // Embeds the user's full VersionUserJson text, nested braces included, while a null user
        // appends nothing.
        builder.Append((object?)CreatedBy);
        builder.Append(", ");

        builder.Append(nameof(ModifiedBy));
        builder.Append(" = ");
        builder.Append((object?)ModifiedBy);
        return true;
    }

    public override int GetHashCode()
    {
        // Folds each property into the running hash by multiplying by -1521134295 and adding its
        // hash, in declaration order. Example: base 0 and a DocumentVersionId hashing to 2 give 2,
        // then 2 * -1521134295 + hash(ItemId), and so on. Null strings and null users hash to 0.
        return 
            ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DocumentVersionId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ItemId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(VersionNumber)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ItemSize)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ResourceStatus)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(CreatedDate)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(ModifiedDate)) * -1521134295 + EqualityComparer<VersionUserJson>.Default.GetHashCode(CreatedBy)) * -1521134295 + EqualityComparer<VersionUserJson>.Default.GetHashCode(ModifiedBy);
    }

    public virtual bool Equals(VersionJson? other)
    {
        // Short-circuits on the same reference, otherwise requires base equality and a match on
        // every property. DateTime comparison looks only at ticks, so two dates with equal ticks
        // but a different Kind count as equal.
        return (object)(this) == other 
            || (base.Equals(other) 
                && EqualityComparer<string>.Default.Equals(DocumentVersionId, other.DocumentVersionId) 
                && EqualityComparer<string>.Default.Equals(ItemId, other.ItemId) 
                && EqualityComparer<long>.Default.Equals(VersionNumber, other.VersionNumber) 
                && EqualityComparer<long>.Default.Equals(ItemSize, other.ItemSize) 
                && EqualityComparer<string>.Default.Equals(ResourceStatus, other.ResourceStatus) 
                && EqualityComparer<DateTime>.Default.Equals(CreatedDate, other.CreatedDate) 
                && EqualityComparer<DateTime>.Default.Equals(ModifiedDate, other.ModifiedDate) 
                && EqualityComparer<VersionUserJson>.Default.Equals(CreatedBy, other.CreatedBy) 
                && EqualityComparer<VersionUserJson>.Default.Equals(ModifiedBy, other.ModifiedBy));
    }


    /// <summary>
    /// Used by with-expressions: the value fields are copied, and the two user records are shared
    /// rather than cloned.
    /// </summary>
    protected VersionJson(VersionJson original) : base(original)
    {
        this.DocumentVersionId = original.DocumentVersionId;
        this.ItemId = original.ItemId;
        this.VersionNumber = original.VersionNumber;
        this.ItemSize = original.ItemSize;
        this.ResourceStatus = original.ResourceStatus;
        this.CreatedDate = original.CreatedDate;
        this.ModifiedDate = original.ModifiedDate;
        this.CreatedBy = original.CreatedBy;
        this.ModifiedBy = original.ModifiedBy;
    }

    public VersionJson()
    {
    }
}
