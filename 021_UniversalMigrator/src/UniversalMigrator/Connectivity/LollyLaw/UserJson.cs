/*
 * Immutable record for a user account on top of AuditBase<long>. It holds name parts, email, user
 * name and type, phone number and extension, a further id string, a status, an optional rate and a
 * security group reference. The debugger summary shows only status, email and the three name
 * parts, while ToString lists every property. Equality, hashing and the copy constructor cover all
 * twelve properties after the base part, in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record UserJson 
    : AuditBase<long>
    , IEquatable<UserJson>
{
    protected override Type EqualityContract => typeof(UserJson);

    public string FirstName { get; init; }

    public string MiddleName { get; init; }

    public string LastName { get; init; }

    public string Email { get; init; }

    public string UserName { get; init; }

    public string UserType { get; init; }

    public string PhoneNo { get; init; }

    public string PhoneNumberExt { get; init; }

    public string SalesforceId { get; init; }

    public UserJsonStatus Status { get; init; }

    /// <summary>
    /// Null means no rate is set. Decimal equality ignores trailing zeros, so 150.0 and 150.00
    /// compare equal and hash alike.
    /// </summary>
    public decimal? Rate { get; init; }

    public IdReferenceJson<long> SecurityGroup { get; init; }

    /// <summary>
    /// The base builder is filled first, then Status, then Email, then a three-element array of
    /// first, middle and last name into Postfix. The array keeps that order, and none of the names
    /// is checked for null here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Status.Add(Status)
            .Data.Add(Email)
            .Postfix.Add(new[] { FirstName, MiddleName, LastName });
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(UserJson));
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
        builder.Append(nameof(FirstName));
        builder.Append(" = ");
        builder.Append((object) FirstName);
        builder.Append(", ");
        builder.Append(nameof(MiddleName));
        builder.Append(" = ");
        builder.Append((object) MiddleName);
        builder.Append(", ");
        builder.Append(nameof(LastName));
        builder.Append(" = ");
        builder.Append((object) LastName);
        builder.Append(", ");
        builder.Append(nameof(Email));
        builder.Append(" = ");
        builder.Append((object) Email);
        builder.Append(", ");
        builder.Append(nameof(UserName));
        builder.Append(" = ");
        builder.Append((object) UserName);
        builder.Append(", ");
        builder.Append(nameof(UserType));
        builder.Append(" = ");
        builder.Append((object) UserType);
        builder.Append(", ");
        builder.Append(nameof(PhoneNo));
        builder.Append(" = ");
        builder.Append((object) PhoneNo);
        builder.Append(", ");
        builder.Append(nameof(PhoneNumberExt));
        builder.Append(" = ");
        builder.Append((object) PhoneNumberExt);
        builder.Append(", ");
        builder.Append(nameof(SalesforceId));
        builder.Append(" = ");
        builder.Append((object) SalesforceId);
        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        builder.Append(Status.ToString());
        builder.Append(", ");
        builder.Append(nameof(Rate));
        builder.Append(" = ");
        // A null Rate prints as empty text. Otherwise decimal.ToString uses the current culture,
        // so 1234.5 prints as "1234,5" under a culture with a comma decimal separator.
        builder.Append(Rate.ToString());
        builder.Append(", ");
        builder.Append(nameof(SecurityGroup));
        builder.Append(" = ");
        // SecurityGroup prints through IdReferenceJson<long>'s ToString, or as nothing when null.
        builder.Append((object) SecurityGroup);
        return true;
    }

    /// <summary>
    /// Twelve properties fold in order after the base hash, each as h * -1521134295 + fieldHash.
    /// String hashing through EqualityComparer&lt;string&gt;.Default is ordinal and case-sensitive,
    /// so "Smith" and "smith" usually hash differently. Null strings, a null Rate and a null
    /// SecurityGroup each add 0.
    /// </summary>
    public override int GetHashCode() => (((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MiddleName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LastName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UserName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(UserType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PhoneNo)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PhoneNumberExt)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SalesforceId)) * -1521134295 + EqualityComparer<UserJsonStatus>.Default.GetHashCode(Status)) * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Rate)) * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(SecurityGroup);

    public virtual bool Equals(UserJson? other)
    {
        if ((object) this == (object) other)
            return true;
        // String comparison is ordinal and case-sensitive, so two users differing only in the case
        // of their email are unequal. The chain stops at the first mismatching property, beginning
        // with the base part.
        return base.Equals(other) && EqualityComparer<string>.Default.Equals(FirstName, other.FirstName) && EqualityComparer<string>.Default.Equals(MiddleName, other.MiddleName) && EqualityComparer<string>.Default.Equals(LastName, other.LastName) && EqualityComparer<string>.Default.Equals(Email, other.Email) && EqualityComparer<string>.Default.Equals(UserName, other.UserName) && EqualityComparer<string>.Default.Equals(UserType, other.UserType) && EqualityComparer<string>.Default.Equals(PhoneNo, other.PhoneNo) && EqualityComparer<string>.Default.Equals(PhoneNumberExt, other.PhoneNumberExt) && EqualityComparer<string>.Default.Equals(SalesforceId, other.SalesforceId) && EqualityComparer<UserJsonStatus>.Default.Equals(Status, other.Status) && EqualityComparer<decimal?>.Default.Equals(Rate, other.Rate) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(SecurityGroup, other.SecurityGroup);
    }

    /// <summary>
    /// Every property is copied by assignment. The SecurityGroup instance is shared with the
    /// original, and the strings are immutable, so sharing them cannot let one record change the
    /// other.
    /// </summary>
    protected UserJson(UserJson original)
            : base(original)
    {
        FirstName = original.FirstName;
        MiddleName = original.MiddleName;
        LastName = original.LastName;
        Email = original.Email;
        UserName = original.UserName;
        UserType = original.UserType;
        PhoneNo = original.PhoneNo;
        PhoneNumberExt = original.PhoneNumberExt;
        SalesforceId = original.SalesforceId;
        Status = original.Status;
        Rate = original.Rate;
        SecurityGroup = original.SecurityGroup;
    }

    public UserJson()
    {
    }
}
