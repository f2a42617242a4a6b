/*
 * Holds one staff account as an immutable record with a string Id from LegacyRecord<string>. It
 * spells out its text form, hash and equality by hand, and all twelve declared properties take
 * part in each of them. ToString wraps PrintMembers, which prints the base members before its own.
 * GetHashCode and Equals visit the fields in the same order, so the two stay consistent.
 */
using System.Text;
using static UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Value-style record. Two instances are equal when the base parts and all twelve fields match, not
/// when they are the same object.
/// </summary>
record StaffUser: LegacyRecord<string>
{
    /// <summary>
    /// Required init-only properties must each be set in the object initializer and cannot change
    /// afterwards. The strings are declared non-nullable here, unlike the matching fields on User.
    /// </summary>
    required public string StaffId { get; init; }
    required public string UserId { get; init; }
    required public string FirstName { get; init; }
    required public string MiddleName { get; init; }
    required public string LastName { get; init; }
    required public string UserName { get; init; }
    required public string Email { get; init; }
    required public string Initials { get; init; }
    required public string Phone { get; init; }
    required public bool IsActive { get; init; }
    /// <summary>
    /// Nullable, so a row with no creation timestamp keeps no value instead of a default date.
    /// </summary>
    required public DateTime? Created_At_Local { get; init; }
    required public DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// Gives text such as "StaffUser { StaffId = S1, UserId = U1, ... }" when the base prints
    /// nothing. When the base prints members, they come first.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(StaffUser)}");
        builder.Append(" {");
        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base prints first. When it reports that it wrote something, a comma separates its
        // part from StaffId.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(StaffId)} = ");
        builder.Append(StaffId);
        builder.Append($", {nameof(UserId)} = ");
        builder.Append(UserId);
        builder.Append($", {nameof(FirstName)} = ");
        builder.Append(FirstName);
        builder.Append($", {nameof(MiddleName)} = ");
        builder.Append(MiddleName);
        builder.Append($", {nameof(LastName)} = ");
        builder.Append(LastName);
        builder.Append($", {nameof(UserName)} = ");
        builder.Append(UserName);
        builder.Append($", {nameof(Email)} = ");
        builder.Append(Email);
        builder.Append($", {nameof(Initials)} = ");
        builder.Append(Initials);
        builder.Append($", {nameof(Phone)} = ");
        builder.Append(Phone);
        builder.Append($", {nameof(IsActive)} = ");
        // A bool prints as True or False.
        builder.Append(IsActive.ToString());
        builder.Append($", {nameof(Created_At_Local)} = ");
        // When a nullable timestamp has no value, nothing follows "Created_At_Local = ".
        builder.Append(Created_At_Local.ToString());
        builder.Append($", {nameof(Updated_At_Local)} = ");
        builder.Append(Updated_At_Local.ToString());
        return true;
    }
    
    public override int GetHashCode()
    {
        // Starts from the base hash. For each field in declaration order, it multiplies the
        // running value by the same constant and adds that field's hash, so reordering fields
        // changes the result. Any field added to Equals must be folded in here too.
        return (((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StaffId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UserName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Initials)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsActive)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Local)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Local);
    }
    
    public virtual bool Equals(StaffUser? other)
    {
        // A reference-equal pair returns true at once. Otherwise the base fields must match, then
        // each field in turn. Strings compare with the default comparer, which is ordinal and
        // case-sensitive, so "ab" and "AB" differ.
        return (object) this == (object) other || base.Equals((LegacyRecord<string>)other) && EqualityComparer<string>.Default.Equals(StaffId, other.StaffId) && EqualityComparer<string>.Default.Equals(UserId, other.UserId) && EqualityComparer<string>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string>.Default.Equals(LastName, other.LastName) && EqualityComparer<string>.Default.Equals(UserName, other.UserName) && EqualityComparer<string>.Default.Equals(Email, other.Email) && EqualityComparer<string>.Default.Equals(Initials, other.Initials) && EqualityComparer<string>.Default.Equals(Phone, other.Phone) && EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Local, other.Updated_At_Local);
    }
}
