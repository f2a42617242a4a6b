/*
 * Holds one user's assignment to a matter: a user reference, a role string and an optional hourly
 * rate, on top of AuditBase<Int64>. MatterJson keeps three arrays of these records.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
///     Matter user
/// </summary>
public record MatterJsonUser : AuditBase<Int64>
{
    /// <summary>
    ///     The member
    /// </summary>
    public IdReferenceJson<Int64> User { get; init; }

    /// <summary>
    ///     UserRole
    /// </summary>
    public String UserRole { get; init; }

    /// <summary>
    ///     Hourly Rate
    /// </summary>
    public Decimal? Rate { get; init; }

    /// <inheritdoc />
    public override String ToString()
    {
        var __builder = new StringBuilder();
        __builder.Append("MatterJsonUser");
        __builder.Append(" {");
        if (PrintMembers(__builder)) __builder.Append(' ');
        __builder.Append('}');
        return __builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // User and UserRole are appended as objects or strings, so a null one appends nothing,
        // while an absent Rate prints as an empty string.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(User));
        builder.Append(" = ");
        builder.Append(User);
        builder.Append(", ");
        builder.Append(nameof(UserRole));
        builder.Append(" = ");
        builder.Append(UserRole);
        builder.Append(", ");
        builder.Append(nameof(Rate));
        builder.Append(" = ");
        builder.Append(Rate.ToString());
        return true;
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
        // Folds the base hash, User, UserRole and Rate together as h * -1521134295 + memberHash,
        // with null or absent members contributing 0.
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<IdReferenceJson<Int64>>.Default.GetHashCode(User)) * -1521134295 +
        EqualityComparer<String>.Default.GetHashCode(UserRole)) * -1521134295 +
       EqualityComparer<Decimal?>.Default.GetHashCode(Rate);
    }

    /// <inheritdoc />
    public virtual Boolean Equals(MatterJsonUser? other)
    {
        // Roles compare ordinally and case-sensitively, so "Attorney" and "attorney" make two
        // otherwise identical users unequal.
        return ReferenceEquals(this, other)
           || base.Equals(other)
           && EqualityComparer<IdReferenceJson<Int64>>.Default.Equals(User, other.User)
           && EqualityComparer<String>.Default.Equals(UserRole, other.UserRole)
           && EqualityComparer<Decimal?>.Default.Equals(Rate, other.Rate)
            ;
    }

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MatterJsonUser);

    /// <inheritdoc />
    [SuppressMessage("ReSharper", "RedundantOverriddenMember")]
    protected MatterJsonUser(MatterJsonUser original)
        : base(original)
    {
        // Copies the three members, so a `with` expression that changes only Rate keeps the same
        // User and UserRole.
        User = original.User;
        UserRole = original.UserRole;
        Rate = original.Rate;
    }

    /// <inheritdoc />
    public MatterJsonUser()
    {
    }
}
