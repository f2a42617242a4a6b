/*
 * Holds one tax code entry from the AccTaxCodes list of the Timesheet XML: a string id, tax code
 * and description, a double percentage and two integer fields, each read from an element of the
 * same name. Values are set only during construction, through init accessors or the copy
 * constructor, and do not change afterwards. Equality and hashing cover all six fields in
 * declaration order after the DisplayRecord base. Entries therefore compare by value, even though
 * AccTaxCodes compares its list by reference.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Represents the tax codes contained within <see cref="AccTaxCodes"/>.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "TaxCodeRecord")]
public record TaxCodeRecord : System.DisplayRecord, System.IEquatable<TaxCodeRecord>
{
    private readonly string id;

    private readonly int version;

    private readonly string taxCode;

    private readonly string description;

    /// <summary>
    /// RatePercent is a double and equality is exact, so 10.0 and a computed 9.999999999999998 are
    /// different rates, while two NaN values count as equal.
    /// </summary>
    private readonly double ratePercent;

    /// <summary>
    /// Deleted is an int, so the element must carry integer text; text such as true fails int
    /// parsing during deserialization.
    /// </summary>
    private readonly int deleted;

    protected override System.Type EqualityContract => typeof(TaxCodeRecord);

    [System.Xml.Serialization.XmlElement(ElementName = "Id")]
    public string Id
    {
        get => id;

        init => id = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Version")]
    public int Version
    {
        get => version;

        init => version = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "TaxCode")]
    public string TaxCode
    {
        get => taxCode;

        init => taxCode = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Description")]
    public string Description
    {
        get => description;

        init => description = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "RatePercent")]
    public double RatePercent
    {
        get => ratePercent;

        init => ratePercent = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Deleted")]
    public int Deleted
    {
        get => deleted;

        init => deleted = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.evl());
        stringBuilder.Append(a.ne.ecj());
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Writes the base members, a separator if any were written, then the six properties in
    /// declaration order behind their own text fragments.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // Appending a string as object writes nothing for null rather than throwing.
        builder.Append(a.ne.enn()); builder.Append((object)Id);
        builder.Append(a.ne.ern()); builder.Append(Version.ToString());
        builder.Append(a.ne.egu()); builder.Append((object)TaxCode);
        builder.Append(a.ne.evm()); builder.Append((object)Description);
        // RatePercent.ToString() follows the current culture, so 7.5 prints as 7,5 where the comma
        // is the decimal separator.
        builder.Append(a.ne.evn()); builder.Append(RatePercent.ToString());
        builder.Append(a.ne.egy()); builder.Append(Deleted.ToString());

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(id)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(version)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(taxCode)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(description)) * -1521134295 + System.Collections.Generic.EqualityComparer<double>.Default.GetHashCode(ratePercent)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(deleted);

    /// <inheritdoc />
    public virtual bool Equals(TaxCodeRecord other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(id, other.id) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(version, other.version) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(taxCode, other.taxCode) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(description, other.description) && System.Collections.Generic.EqualityComparer<double>.Default.Equals(ratePercent, other.ratePercent) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(deleted, other.deleted));

    /// <summary>
    /// Copy constructor behind with-expressions; it copies every field, and its set of fields must
    /// match the ones used by Equals and GetHashCode.
    /// </summary>
    protected TaxCodeRecord(TaxCodeRecord original) : base(original)
    {
        id = original.id;

        version = original.version;

        taxCode = original.taxCode;

        description = original.description;

        ratePercent = original.ratePercent;

        deleted = original.deleted;
    }

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor; absent elements leave strings
    /// null and numbers 0.
    /// </summary>
    public TaxCodeRecord()
    {

    }
}
