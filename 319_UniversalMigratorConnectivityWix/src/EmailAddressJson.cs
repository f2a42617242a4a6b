/*
 * Adds an email string to the tagged address record. Its text form, hash and equality cover id,
 * tag and primary flag through the base, then the email.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record EmailAddressJson : AddressJson
{
    public string Email { get; init; }

    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Email = ");
        builder.Append(Email);

        return true;
    }

    #endregion
    #region Conversion

    public override int GetHashCode() =>
        base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email);

    /// <summary>
    /// Casting to AddressJson routes to the base overload, which checks Tag and Primary before
    /// Email is compared.
    /// </summary>
    public virtual bool Equals(EmailAddressJson other) =>
        (object)this == other || base.Equals((AddressJson)other) && EqualityComparer<string>.Default.Equals(Email, other.Email);

    protected EmailAddressJson(EmailAddressJson original) : base(original)
    {
        Email = original.Email;
    }

    #endregion
}
