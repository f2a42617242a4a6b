/*
 * Holds one accounting preferences record read from the Timesheet XML: two tax code ids kept as
 * strings and three integer settings, each bound to an XML element of the same name. Values sit in
 * readonly fields and can only be set through init accessors or the copy constructor, so an
 * instance does not change once built. Equals and GetHashCode walk the same five fields in
 * declaration order after the DisplayRecord base. A field added here has to be added to both of
 * them, to PrintMembers and to the copy constructor.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Represents the settings contained within <see cref="AccPrefs"/>.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "AccPrefRecord")]
public record AccPrefRecord : System.DisplayRecord, System.IEquatable<AccPrefRecord>
{
    /// <summary>
    /// Readonly backing fields: a with-expression fills a new instance through the protected
    /// constructor below instead of mutating this one.
    /// </summary>
    private readonly string gstTaxCodeId;

    private readonly string freTaxCodeId;

    private readonly int feeSecPerUnit;

    private readonly int externalAccountingPlatform;

    private readonly int roundingTypeId;

    protected override System.Type EqualityContract => typeof(AccPrefRecord);

    [System.Xml.Serialization.XmlElement(ElementName = "GSTTaxCodeId")]
    public string GSTTaxCodeId
    {
        get => gstTaxCodeId;

        init => gstTaxCodeId = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "FRETaxCodeId")]
    public string FRETaxCodeId
    {
        get => freTaxCodeId;

        init => freTaxCodeId = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "FeeSecPerUnit")]
    public int FeeSecPerUnit
    {
        get => feeSecPerUnit;

        init => feeSecPerUnit = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "ExternalAccountingPlatform")]
    public int ExternalAccountingPlatform
    {
        get => externalAccountingPlatform;

        init => externalAccountingPlatform = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "RoundingTypeId")]
    public int RoundingTypeId
    {
        get => roundingTypeId;

        init => roundingTypeId = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.euw());
        stringBuilder.Append(a.ne.ecj());
        // PrintMembers here returns true, so a space is appended before the closing brace.
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Writes the base members first, then a separator only if the base wrote something, then each
    /// property behind its own text fragment in declaration order.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // Strings go in as object, so a null id appends nothing instead of throwing.
        builder.Append(a.ne.eux()); builder.Append((object)GSTTaxCodeId);
        builder.Append(a.ne.euy()); builder.Append((object)FRETaxCodeId);
        builder.Append(a.ne.euz()); builder.Append(FeeSecPerUnit.ToString());
        builder.Append(a.ne.eva()); builder.Append(ExternalAccountingPlatform.ToString());
        builder.Append(a.ne.evb()); builder.Append(RoundingTypeId.ToString());

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(gstTaxCodeId)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(freTaxCodeId)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(feeSecPerUnit)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(externalAccountingPlatform)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(roundingTypeId));

    /// <inheritdoc />
    public virtual bool Equals(AccPrefRecord other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(gstTaxCodeId, other.gstTaxCodeId) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(freTaxCodeId, other.freTaxCodeId) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(feeSecPerUnit, other.feeSecPerUnit) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(externalAccountingPlatform, other.externalAccountingPlatform) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(roundingTypeId, other.roundingTypeId));

    /// <summary>
    /// Copy constructor behind with-expressions; it copies every field, and since strings and ints
    /// are immutable the copy shares nothing that can change.
    /// </summary>
    protected AccPrefRecord(AccPrefRecord original) : base(original)
    {
        gstTaxCodeId = original.gstTaxCodeId;

        freTaxCodeId = original.freTaxCodeId;

        feeSecPerUnit = original.feeSecPerUnit;

        externalAccountingPlatform = original.externalAccountingPlatform;

        roundingTypeId = original.roundingTypeId;
    }

    /// <summary>
    /// Leaves the strings null and the ints 0; an element missing from the XML keeps that default.
    /// </summary>
    public AccPrefRecord()
    {

    }
}
