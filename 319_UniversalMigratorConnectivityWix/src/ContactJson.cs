/*
 * Represents a contact as an id-based record carrying its last activity, primary info, picture and
 * detailed info as nested objects. The text form, hash and equality go through the base record
 * first and then the four nested values. Two contacts are equal only when the base part and every
 * nested value compare equal.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactJson : IdJsonBase
{
    public ActivityJson LastActivity { get; init; }
    public ContactJsonPrimaryInfo PrimaryInfo { get; init; }
    public ImageJson Picture { get; init; }
    public ContactJsonInfo Info { get; init; }

    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        // Append(object) writes the nested value's ToString, and writes nothing for null.
        builder.Append("LastActivity = ");
        builder.Append(LastActivity);
        builder.Append(", PrimaryInfo = ");
        builder.Append(PrimaryInfo);
        builder.Append(", Picture = ");
        builder.Append(Picture);
        builder.Append(", Info = ");
        builder.Append(Info);

        return true;
    }

    #endregion
    #region Conversion

    public override int GetHashCode() =>
        (((base.GetHashCode() * -1521134295 + EqualityComparer<ActivityJson>.Default.GetHashCode(LastActivity)) * -1521134295 + EqualityComparer<ContactJsonPrimaryInfo>.Default.GetHashCode(PrimaryInfo)) * -1521134295 + EqualityComparer<ImageJson>.Default.GetHashCode(Picture)) * -1521134295 + EqualityComparer<ContactJsonInfo>.Default.GetHashCode(Info);

    public virtual bool Equals(ContactJson other) =>
        (object)this == other || base.Equals((IdJsonBase)other) && EqualityComparer<ActivityJson>.Default.Equals(LastActivity, other.LastActivity) && EqualityComparer<ContactJsonPrimaryInfo>.Default.Equals(PrimaryInfo, other.PrimaryInfo) && EqualityComparer<ImageJson>.Default.Equals(Picture, other.Picture) && EqualityComparer<ContactJsonInfo>.Default.Equals(Info, other.Info);

    /// <summary>
    /// Used by with-expressions. The four nested objects are assigned by reference, so the copy
    /// shares them with the original rather than holding duplicates.
    /// </summary>
    protected ContactJson(ContactJson original) : base(original)
    {
        LastActivity = original.LastActivity;
        PrimaryInfo = original.PrimaryInfo;
        Picture = original.Picture;
        Info = original.Info;
    }

    #endregion
}
