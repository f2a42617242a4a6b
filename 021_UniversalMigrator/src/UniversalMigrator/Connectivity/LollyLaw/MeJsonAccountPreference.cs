/*
 * Immutable record holding five optional lists of strings on top of JsonRecord. Each list is a
 * nullable ImmutableArray<string>, so a list that is absent (null) stays distinct from an empty
 * one. Equality, hashing and printing treat each list as a single value rather than walking its
 * elements. The record sits inside MeJson as its AccountPreference.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record MeJsonAccountPreference 
    : JsonRecord
    , IEquatable<MeJsonAccountPreference>
{
    protected override Type EqualityContract => typeof(MeJsonAccountPreference);

    /// <summary>
    /// Null means the list was never set. An empty ImmutableArray is a separate value and compares
    /// unequal to null.
    /// </summary>
    public ImmutableArray<string>? ActivityTypeList { get; init; }

    public ImmutableArray<string>? ReferredByList { get; init; }

    public ImmutableArray<string>? SecondaryStatuses { get; init; }

    public ImmutableArray<string>? Dispositions { get; init; }

    public ImmutableArray<string>? ExpenseCategories { get; init; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(MeJsonAccountPreference));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(ActivityTypeList));
        builder.Append(" = ");
        // Nullable<T>.ToString returns an empty string when no list is set, so a missing list
        // shows as "ActivityTypeList = ," in the text.
        builder.Append(ActivityTypeList.ToString());
        builder.Append(", ");
        builder.Append(nameof(ReferredByList));
        builder.Append(" = ");
        builder.Append(ReferredByList.ToString());
        builder.Append(", ");
        builder.Append(nameof(SecondaryStatuses));
        builder.Append(" = ");
        builder.Append(SecondaryStatuses.ToString());
        builder.Append(", ");
        builder.Append(nameof(Dispositions));
        builder.Append(" = ");
        builder.Append(Dispositions.ToString());
        builder.Append(", ");
        builder.Append(nameof(ExpenseCategories));
        builder.Append(" = ");
        builder.Append(ExpenseCategories.ToString());
        return true;
    }

    /// <summary>
    /// An ImmutableArray hashes on its underlying array reference, not its contents. Two lists
    /// holding the same strings in different arrays therefore usually hash differently, while a
    /// null list contributes 0. Lists fold in declaration order after the base hash.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(ActivityTypeList)) * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(ReferredByList)) * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(SecondaryStatuses)) * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(Dispositions)) * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(ExpenseCategories);

    public virtual bool Equals(MeJsonAccountPreference? other)
    {
        if ((object) this == (object) other)
            return true;
        // ImmutableArray equality compares the underlying array reference, not the elements. Two
        // preferences built separately with identical strings therefore compare unequal unless
        // they share the same arrays. Two null lists compare equal, and the chain stops at the
        // first mismatching list.
        return ((((base.Equals(other) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(ActivityTypeList, other.ActivityTypeList)) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(ReferredByList, other.ReferredByList)) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(SecondaryStatuses, other.SecondaryStatuses)) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(Dispositions, other.Dispositions)) && EqualityComparer<ImmutableArray<string>?>.Default.Equals(ExpenseCategories, other.ExpenseCategories);
    }

    /// <summary>
    /// The copy shares the original's underlying arrays; since an ImmutableArray cannot change in
    /// place, neither record can alter the other's lists through them.
    /// </summary>
    protected MeJsonAccountPreference(MeJsonAccountPreference original)
            : base(original)
    {
        ActivityTypeList = original.ActivityTypeList;
        ReferredByList = original.ReferredByList;
        SecondaryStatuses = original.SecondaryStatuses;
        Dispositions = original.Dispositions;
        ExpenseCategories = original.ExpenseCategories;
    }

    public MeJsonAccountPreference()
    {
    }
}
