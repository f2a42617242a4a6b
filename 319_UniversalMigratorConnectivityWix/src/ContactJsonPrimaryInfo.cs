/*
 * Holds a contact's primary email and phone on top of the display record. Both strings are
 * included in the text form, hash, equality and copying.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactJsonPrimaryInfo : DisplayRecord
{
    public string Email { get; init; }
    public string Phone { get; init; }

    #region Debugging

    /// <summary>
    /// Only Email goes into the debugger display. Phone still appears in the text form and counts
    /// for equality.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Email)
    ;

    #endregion
    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Email = ");
        builder.Append(Email);
        builder.Append(", Phone = ");
        builder.Append(Phone);

        return true;
    }

    #endregion
    #region Conversion

    /// <summary>
    /// With base hash b, the result is (b * -1521134295 + hash(Email)) * -1521134295 + hash(Phone).
    /// A null Email or Phone adds 0.
    /// </summary>
    public override int GetHashCode() =>
        (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone);

    public virtual bool Equals(ContactJsonPrimaryInfo other) =>
        (object)this == other || base.Equals((DisplayRecord)other) && EqualityComparer<string>.Default.Equals(Email, other.Email) && EqualityComparer<string>.Default.Equals(Phone, other.Phone);

    protected ContactJsonPrimaryInfo(ContactJsonPrimaryInfo original) : base(original)
    {
        Email = original.Email;
        Phone = original.Phone;
    }

    #endregion
}
