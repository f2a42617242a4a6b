/*
 * Immutable record that pairs a UserJson with a MeJsonAccountPreference, on top of JsonRecord.
 * Equality, hashing and printing each call into the two nested records, so two instances match
 * only when the base parts, the users and the preferences all compare equal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record MeJson 
    : JsonRecord
    , IEquatable<MeJson>
{
    protected override Type EqualityContract => typeof(MeJson);

    public UserJson User { get; init; }

    public MeJsonAccountPreference AccountPreference { get; init; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(MeJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Nested records print through their own ToString, so braces nest, e.g. "User = UserJson { ...
    /// }". A null member leaves nothing after " = ", because StringBuilder appends nothing for a
    /// null object.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(User));
        builder.Append(" = ");
        builder.Append((object) User);
        builder.Append(", ");
        builder.Append(nameof(AccountPreference));
        builder.Append(" = ");
        builder.Append((object) AccountPreference);
        return true;
    }

    /// <summary>
    /// The nested records' own hashes feed into this value, so it depends on every property those
    /// records hash.
    /// </summary>
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<UserJson>.Default.GetHashCode(User)) * -1521134295 + EqualityComparer<MeJsonAccountPreference>.Default.GetHashCode(AccountPreference);

    public virtual bool Equals(MeJson? other)
    {
        if ((object) this == (object) other)
            return true;
        return ((base.Equals(other) && EqualityComparer<UserJson>.Default.Equals(User, other.User)) && EqualityComparer<MeJsonAccountPreference>.Default.Equals(AccountPreference, other.AccountPreference));
    }

    /// <summary>
    /// Shallow copy: the new record points at the same User and AccountPreference instances as the
    /// original.
    /// </summary>
    protected MeJson(MeJson original)
            : base(original)
    {
        User = original.User;
        AccountPreference = original.AccountPreference;
    }

    public MeJson()
    {
    }
}
