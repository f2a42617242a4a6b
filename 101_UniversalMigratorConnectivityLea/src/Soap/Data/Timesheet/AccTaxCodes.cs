/*
 * Holds the tax code records listed under the AccTaxCodes element of the Timesheet XML, each one a
 * repeated TaxCodeRecord element with no wrapper. Equality and hashing use the list reference
 * rather than its contents, since List<T> keeps object equality. Two AccTaxCodes deserialized
 * separately from the same XML therefore compare unequal whenever their lists are set.
 */
using System.Collections.Generic;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Represents the AccTaxCodes singleton of LEAP desktop settings: <see cref="TaxCodeRecord"/> items.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "AccTaxCodes")]
public record AccTaxCodes : System.DisplayRecord, System.IEquatable<AccTaxCodes>
{
    private readonly System.Collections.Generic.List<TaxCodeRecord> taxCodeRecords;

    protected override System.Type EqualityContract => typeof(AccTaxCodes);

    [System.Xml.Serialization.XmlElement(ElementName = "TaxCodeRecord")]
    public System.Collections.Generic.List<TaxCodeRecord> TaxCodeRecord
    {
        get => taxCodeRecords;

        init => taxCodeRecords = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.evo());
        stringBuilder.Append(a.ne.ecj());
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // Writes the list's type name rather than each tax code, since List<T> does not override
        // ToString.
        builder.Append(a.ne.evp()); builder.Append((object)TaxCodeRecord);

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<System.Collections.Generic.List<TaxCodeRecord>>.Default.GetHashCode(taxCodeRecords));

    /// <inheritdoc />
    public virtual bool Equals(AccTaxCodes other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<System.Collections.Generic.List<TaxCodeRecord>>.Default.Equals(taxCodeRecords, other.taxCodeRecords));

    /// <summary>
    /// The with-copy shares this list instance, so changes made through either record's
    /// TaxCodeRecord show in both.
    /// </summary>
    protected AccTaxCodes(AccTaxCodes original) : base(original) => taxCodeRecords = original.taxCodeRecords;

    /// <summary>
    /// Public parameterless constructor needed by XmlSerializer; it leaves the list unset.
    /// </summary>
    public AccTaxCodes()
    {

    }
}
