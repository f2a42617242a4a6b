/*
 * Wraps the single AccPrefRecord that sits under the AccPrefs element of the Timesheet XML.
 * Equality and hashing defer to that record, which compares its fields by value rather than by
 * reference.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

using System.Collections.Generic;
/// <summary>
/// Represents the AccPrefs singleton of LEAP desktop settings.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "AccPrefs")]
public record AccPrefs : System.DisplayRecord, System.IEquatable<AccPrefs>
{
    private readonly AccPrefRecord accPrefRecord;

    protected override System.Type EqualityContract => typeof(AccPrefs);

    /// <summary>
    /// Gets the <see cref="AccPrefRecord"/> singleton.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "AccPrefRecord")]
    public AccPrefRecord AccPrefRecord
    {
        get => accPrefRecord;

        init => accPrefRecord = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.evc());
        stringBuilder.Append(a.ne.ecj());
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // A null record appends nothing; otherwise the nested record's own ToString supplies the
        // text.
        builder.Append(a.ne.evd()); builder.Append((object)AccPrefRecord);

        return true;
    }

    /// <summary>
    /// Multiplies the base hash by -1521134295 and adds the record's hash; a null record
    /// contributes 0 through the default comparer.
    /// </summary>
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<AccPrefRecord>.Default.GetHashCode(accPrefRecord));

    /// <inheritdoc />
    public virtual bool Equals(AccPrefs other) => ((object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<AccPrefRecord>.Default.Equals(accPrefRecord, other.accPrefRecord)));

    /// <summary>
    /// The with-copy reuses the same AccPrefRecord instance; that record's fields are readonly, so
    /// sharing it cannot carry changes from one copy to the other.
    /// </summary>
    protected AccPrefs(AccPrefs original) : base(original) => accPrefRecord = original.accPrefRecord;

    public AccPrefs()
    {

    }
}
