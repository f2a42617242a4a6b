/*
 * Adds CountryCode, Phone and E164Phone strings to the tagged address record. None of them are
 * parsed or normalised here, so Phone and E164Phone can disagree without affecting anything but
 * equality.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record PhoneAddressJson : AddressJson
{
    public string CountryCode { get; init; }
    public string Phone { get; init; }
    public string E164Phone { get; init; }

    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("CountryCode = ");
        builder.Append(CountryCode);
        builder.Append(", Phone = ");
        builder.Append(Phone);
        builder.Append(", E164Phone = ");
        builder.Append(E164Phone);

        return true;
    }

    #endregion
    #region Conversion

    public override int GetHashCode() =>
        ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CountryCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(E164Phone);

    /// <summary>
    /// Two entries with the same Phone but different CountryCode or E164Phone text are not equal,
    /// because all three strings are compared ordinally after the base members.
    /// </summary>
    public virtual bool Equals(PhoneAddressJson other) =>
        (object)this == other || base.Equals((AddressJson)other) && EqualityComparer<string>.Default.Equals(CountryCode, other.CountryCode) && EqualityComparer<string>.Default.Equals(Phone, other.Phone) && EqualityComparer<string>.Default.Equals(E164Phone, other.E164Phone);

    /// <summary>
    /// Copies the three strings alongside the base members for with-expressions.
    /// </summary>
    protected PhoneAddressJson(PhoneAddressJson original) : base(original)
    {
        CountryCode = original.CountryCode;
        Phone = original.Phone;
        E164Phone = original.E164Phone;
    }

    #endregion
}
