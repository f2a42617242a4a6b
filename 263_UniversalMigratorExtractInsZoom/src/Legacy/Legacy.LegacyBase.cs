/*
 * Base record for legacy rows that adds four required audit values, creation and update time and
 * user, on top of LegacyRecord<T>. ToString, PrintMembers, GetHashCode and Equals are written by
 * hand so that these audit values join the base record's text output, hashing and comparison. Each
 * of these overrides chains to the base implementation first.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Represents a base class for legacy record types, providing common auditing fields and debugging support.
/// </summary>
/// <typeparam name="T">The type of the record identifier. Must be non-nullable.</typeparam>
internal abstract partial record LegacyBase<T> : LegacyRecord<T>, ILegacyBase
    where T : notnull
{
    /// <summary>
    /// Nullable, so a row with no creation time still builds; the string audit fields stay required
    /// but may hold any text.
    /// </summary>
    public required DateTime? Created_At { get; init; }
    public required string Created_By { get; init; }
    public required DateTime? Updated_At { get; init; }
    public required string Updated_By { get; init; }

    protected override Type EqualityContract => typeof(LegacyBase<T>);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #region string ToString()

    /// <summary>
    /// Produces "LegacyBase{" + members + " }". nameof drops the type argument, and because
    /// PrintMembers here always returns true, the space before '}' is always written.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Result = new();
        Result.Append(nameof(LegacyBase<T>));
        Result.Append('{');
        if (PrintMembers(Result))
            Result.Append(' ');
        Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// ", " is added only when the base wrote members. A null timestamp prints as an empty string
    /// through Nullable.ToString, and a null user interpolates as empty.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(Created_At)} = ");
        builder.Append(Created_At.ToString());
        builder.Append($", {nameof(Created_By)} = ");
        builder.Append($"{Created_By}");
        builder.Append($", {nameof(Updated_At)} = ");
        builder.Append(Updated_At.ToString());
        builder.Append($", {nameof(Updated_By)} = ");
        builder.Append($"{Updated_By}");
        return true;
    }

    #endregion
    #region override int GetHashCode()

    /// <summary>
    /// Folds the base hash and each audit value in order, multiplying by -1521134295 at each step;
    /// overflow wraps in the default unchecked context. Null values hash as 0. It uses the same
    /// fields as Equals, so equal records give equal hashes.
    /// </summary>
    public override int GetHashCode() =>
        (((base.GetHashCode() * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Created_By)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Updated_By);

    #endregion
    #region bool Equals(LegacyBase<T>? other)

    /// <summary>
    /// A reference match short-circuits. Otherwise the base comparison runs first, then the four
    /// audit values; the strings compare ordinally and case-sensitively.
    /// </summary>
    public virtual bool Equals(LegacyBase<T>? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<string?>.Default.Equals(Created_By, other.Created_By) && EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At) && EqualityComparer<string?>.Default.Equals(Updated_By, other.Updated_By));
}

#endregion
