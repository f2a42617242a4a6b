/*
 * Holds a tag and a primary flag on top of a string id, and defines the text form, hash, equality
 * and copying for those two members, each extending the base record's version first.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record AddressJson : IdRecord<string>
{
    public string Tag { get; init; }
    public bool Primary { get; init; }

    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Tag = ");
        builder.Append(Tag);
        builder.Append(", Primary = ");
        builder.Append(Primary.ToString());

        return true;
    }

    #endregion
    #region Conversion

    /// <summary>
    /// Any member compared in Equals must also be folded in here, or equal records could hash
    /// differently.
    /// </summary>
    public override int GetHashCode() =>
        (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Tag)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Primary);

    public virtual bool Equals(AddressJson other) =>
        (object)this == other || base.Equals((IdRecord<string>)other) && EqualityComparer<string>.Default.Equals(Tag, other.Tag) && EqualityComparer<bool>.Default.Equals(Primary, other.Primary);

    protected AddressJson(AddressJson original) : base(original)
    {
        Tag = original.Tag;
        Primary = original.Primary;
    }

    #endregion
}
