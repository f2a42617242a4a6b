/*
 * Abstract base for the tag records read from the legacy time tables; each subclass picks its key
 * type and has a Parser that fills the five shared properties from a row. It adds debugger display
 * parts, a text form, member-wise equality and hashing, and a copy constructor. All of these cover
 * IsActive, Set_ReferenceCode, ReferenceCode, Subject and Updated_At after the LegacyRecord
 * members, so a new property must be added to each.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedAutoPropertyAccessor.Local

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// TKey is constrained to notnull; the subclasses here use string codes or long ids.
/// </summary>
internal abstract record ActivityTag<TKey> : Storage.Legacy.LegacyRecord<TKey> where TKey : notnull
{
    // -------------------------------------------------------------------------------------------------------------
    #region debug support
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base display by adding ReferenceCode to its prefix and Subject to its data
        // part, and returns the same builder chain.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Prefix.Add(ReferenceCode)
            .Data.Add(Subject);
    }

    public override string ToString()
    {
        // Writes the literal name ActivityTag, not the runtime type name, e.g. ActivityTag { <base
        // members>, IsActive = True, Set_ReferenceCode = ACTIVITIES, ... }.
        StringBuilder builder = new();

        builder.Append(@"ActivityTag");
        builder.Append(@" {");
        if (PrintMembers(builder))
            builder.Append(@" ");
        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma goes in only after base output; null strings and a null Updated_At append
        // nothing after their equals sign.
        if (base.PrintMembers(builder))
            builder.Append(@", ");
        builder.Append($"{nameof(IsActive)} = ");
        builder.Append(IsActive);
        builder.Append($", {nameof(Set_ReferenceCode)} = ");
        builder.Append(Set_ReferenceCode);
        builder.Append($", {nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append($", {nameof(Updated_At)} = ");
        builder.Append(Updated_At);
        return true;
    }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region IEquatable
    public override int GetHashCode()
    {
        // Same fold as in the equality members: the running hash is multiplied by -1521134295
        // before each member's hash is added, in declaration order, wrapping on overflow.
        return (((((base.GetHashCode() * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Set_ReferenceCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Subject)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
    }

    public virtual bool Equals(ActivityTag<TKey>? other)
    {
        // Reference equality returns true at once; otherwise base equality and then the five
        // members are checked in order, stopping at the first mismatch. Strings compare
        // case-sensitively, so two Subjects differing only in case make the tags unequal.
        return (ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive) && EqualityComparer<string?>.Default.Equals(Set_ReferenceCode, other.Set_ReferenceCode) && EqualityComparer<string?>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string?>.Default.Equals(Subject, other.Subject) && EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At)));
    }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region Constructors
    [SetsRequiredMembers]
    protected ActivityTag(ActivityTag<TKey> original) : base(original)
    {
        // Copy constructor for with-expressions: base(original) copies the base members first,
        // then these five; [SetsRequiredMembers] counts the required properties as set.
        IsActive = original.IsActive;
        Set_ReferenceCode = original.Set_ReferenceCode;
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
        Updated_At = original.Updated_At;
    }

    /// <summary>
    /// Protected, so only subclasses construct it, and they must then set every required property.
    /// </summary>
    protected ActivityTag()
    { }
    #endregion

    // -------------------------------------------------------------------------------------------------------------
    #region Properties
    public required bool IsActive { get; init; }

    /// <summary>
    /// The fixed text ACTIVITIES for Activity and Task tags; the SetType column for the setup-table
    /// tags.
    /// </summary>
    public required string? Set_ReferenceCode { get; init; }

    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    /// <summary>
    /// Each Parser fills this from LastAmendmentMade through Last_Modified.
    /// </summary>
    public required DateTime? Updated_At { get; init; }
    #endregion
}
