/*
 * Holds one task code fee entry from the AccTaskCodeFees list of the Timesheet XML: four string
 * fields, one double amount and six integer fields, each bound to an element of the same name.
 * Instances are built through the parameterless constructor and are fixed afterwards, since every
 * property has only an init accessor over a readonly field. Equals compares all eleven fields
 * after the DisplayRecord base, and GetHashCode folds the same eleven in the same order. Entries
 * therefore compare by value, while AccTaskCodeFees compares its list only by reference.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Represents the task codes contained within <see cref="AccTaskCodeFees"/>.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "TaskCodeFeeRecord")]
public record TaskCodeFeeRecord : System.DisplayRecord, System.IEquatable<TaskCodeFeeRecord>
{
    private readonly string taskCodeId;

    private readonly string taxCodeId;

    private readonly string nameFileAs;

    private readonly string billingDescription;

    private readonly int rateId;

    /// <summary>
    /// Deleted is an int, so the element must hold integer text such as 0 or 1; text like true
    /// fails int parsing during deserialization.
    /// </summary>
    private readonly int deleted;

    /// <summary>
    /// A double, so amounts are binary floating point: 0.1 is stored approximately, and Equals
    /// treats two NaN values as equal because it goes through double.Equals.
    /// </summary>
    private readonly double amountRate;

    private readonly int incTax;

    private readonly int billingMode;

    private readonly int timed;

    /// <summary>
    /// Version is the last field folded into GetHashCode: the running hash is multiplied by
    /// -1521134295 and the int's own hash, which is its value, is added, so Version 4 adds 4.
    /// </summary>
    private readonly int version;

    protected override System.Type EqualityContract => typeof(TaskCodeFeeRecord);

    [System.Xml.Serialization.XmlElement(ElementName = "TaskCodeId")]
    public string TaskCodeId
    {
        get => taskCodeId;

        init => taskCodeId = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "TaxCodeId")]
    public string TaxCodeId
    {
        get => taxCodeId;

        init => taxCodeId = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "NameFileAs")]
    public string NameFileAs
    {
        get => nameFileAs;

        init => nameFileAs = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "BillingDescription")]
    public string BillingDescription
    {
        get => billingDescription;

        init => billingDescription = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "RateId")]
    public int RateId
    {
        get => rateId;

        init => rateId = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Deleted")]
    public int Deleted
    {
        get => deleted;

        init => deleted = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "AmountRate")]
    public double AmountRate
    {
        get => amountRate;

        init => amountRate = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "IncTax")]
    public int IncTax
    {
        get => incTax;

        init => incTax = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "BillingMode")]
    public int BillingMode
    {
        get => billingMode;

        init => billingMode = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Timed")]
    public int Timed
    {
        get => timed;

        init => timed = value;
    }

    [System.Xml.Serialization.XmlElement(ElementName = "Version")]
    public int Version
    {
        get => version;

        init => version = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.eve());
        stringBuilder.Append(a.ne.ecj());
        // PrintMembers here returns true, so a space precedes the closing brace.
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Emits the base members, a separator if the base wrote any, then all eleven properties in
    /// declaration order, each behind its own text fragment.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // String properties are appended as object, so null values write nothing.
        builder.Append(a.ne.evf()); builder.Append((object)TaskCodeId);
        builder.Append(a.ne.eim()); builder.Append((object)TaxCodeId);
        builder.Append(a.ne.eod()); builder.Append((object)NameFileAs);
        builder.Append(a.ne.egs()); builder.Append((object)BillingDescription);
        builder.Append(a.ne.evg()); builder.Append(RateId.ToString());
        builder.Append(a.ne.egy()); builder.Append(Deleted.ToString());
        // double.ToString() follows the current culture, so 12.5 prints as 12,5 where the comma is
        // the decimal separator and the text differs between machines.
        builder.Append(a.ne.evh()); builder.Append(AmountRate.ToString());
        builder.Append(a.ne.egz()); builder.Append(IncTax.ToString());
        builder.Append(a.ne.egw()); builder.Append(BillingMode.ToString());
        builder.Append(a.ne.evi()); builder.Append(Timed.ToString());
        builder.Append(a.ne.ern()); builder.Append(Version.ToString());

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => ((((((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(taskCodeId)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(taxCodeId)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(nameFileAs)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(billingDescription)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(rateId)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(deleted)) * -1521134295 + System.Collections.Generic.EqualityComparer<double>.Default.GetHashCode(amountRate)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(incTax)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(billingMode)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(timed)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(version);

    /// <inheritdoc />
    public virtual bool Equals(TaskCodeFeeRecord other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(taskCodeId, other.taskCodeId) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(taxCodeId, other.taxCodeId) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(nameFileAs, other.nameFileAs) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(billingDescription, other.billingDescription) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(rateId, other.rateId) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(deleted, other.deleted) && System.Collections.Generic.EqualityComparer<double>.Default.Equals(amountRate, other.amountRate) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(incTax, other.incTax) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(billingMode, other.billingMode) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(timed, other.timed) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(version, other.version));

    /// <summary>
    /// Copy constructor behind with-expressions; every field is a string or a number, so the copy
    /// holds nothing shared that can change. Keep it in step with Equals and GetHashCode when
    /// fields are added.
    /// </summary>
    protected TaskCodeFeeRecord(TaskCodeFeeRecord original) : base(original)
    {
        taskCodeId = original.taskCodeId;

        taxCodeId = original.taxCodeId;

        nameFileAs = original.nameFileAs;

        billingDescription = original.billingDescription;

        rateId = original.rateId;

        deleted = original.deleted;

        amountRate = original.amountRate;

        incTax = original.incTax;

        billingMode = original.billingMode;

        timed = original.timed;

        version = original.version;
    }

    /// <summary>
    /// Public parameterless constructor that XmlSerializer needs; strings start null and numbers 0,
    /// which is what a field keeps when its element is absent from the XML.
    /// </summary>
    public TaskCodeFeeRecord()
    {

    }
}
