/*
 * Root of the deserialized Timesheet XML, holding the three sections AccPrefs, AccTaskCodeFees and
 * AccTaxCodes, each under an element of the same name. The XmlRoot names of the nested types are
 * not used here; the XmlElement names on these properties decide the element names. Equality is
 * layered: Timesheet compares each section, and AccPrefs compares its record by value. The two
 * list sections compare their lists by reference, so two Timesheets read separately from XML that
 * contains those lists are unequal.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Root element representing the Timesheet file structure.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "Timesheet")]
public record Timesheet : System.DisplayRecord, System.IEquatable<Timesheet>
{
    private readonly AccPrefs accPrefs;

    private readonly AccTaskCodeFees accTaskCodeFees;

    private readonly AccTaxCodes accTaxCodes;

    protected override System.Type EqualityContract => typeof(Timesheet);

    /// <summary>
    /// Gets the <see cref="AccPrefs"/> singleton.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "AccPrefs")]
    public AccPrefs AccPrefs
    {
        get => accPrefs;

        init => accPrefs = value;
    }

    /// <summary>
    /// Gets the <see cref="AccTaskCodeFees"/> singleton.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "AccTaskCodeFees")]
    public AccTaskCodeFees AccTaskCodeFees
    {
        get => accTaskCodeFees;

        init => accTaskCodeFees = value;
    }

    /// <summary>
    /// Gets the <see cref="AccTaxCodes"/> singleton.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "AccTaxCodes")]
    public AccTaxCodes AccTaxCodes
    {
        get => accTaxCodes;

        init => accTaxCodes = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.evq());
        stringBuilder.Append(a.ne.ecj());
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Returns true even when every section is null, so ToString still adds the space before the
    /// brace.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // Each section is appended through its own ToString, so the output nests the section text;
        // a null section adds nothing.
        builder.Append(a.ne.evr()); builder.Append((object)AccPrefs);
        builder.Append(a.ne.evs()); builder.Append((object)AccTaskCodeFees);
        builder.Append(a.ne.evt()); builder.Append((object)AccTaxCodes);

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<AccPrefs>.Default.GetHashCode(accPrefs)) * -1521134295 + System.Collections.Generic.EqualityComparer<AccTaskCodeFees>.Default.GetHashCode(accTaskCodeFees)) * -1521134295 + System.Collections.Generic.EqualityComparer<AccTaxCodes>.Default.GetHashCode(accTaxCodes));

    /// <inheritdoc />
    public virtual bool Equals(Timesheet other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<AccPrefs>.Default.Equals(accPrefs, other.accPrefs) && System.Collections.Generic.EqualityComparer<AccTaskCodeFees>.Default.Equals(accTaskCodeFees, other.accTaskCodeFees) && System.Collections.Generic.EqualityComparer<AccTaxCodes>.Default.Equals(accTaxCodes, other.accTaxCodes));

    /// <summary>
    /// The with-copy shares all three section instances with the original; only the list sections
    /// hold contents that can still change through the copy.
    /// </summary>
    protected Timesheet(Timesheet original) : base(original)
    {
        accPrefs = original.accPrefs;

        accTaskCodeFees = original.accTaskCodeFees;

        accTaxCodes = original.accTaxCodes;
    }

    /// <summary>
    /// Public parameterless constructor required by XmlSerializer; sections whose elements are
    /// absent stay null.
    /// </summary>
    public Timesheet()
    {

    }
}
