/*
 * Holds the list of task code fee records found under the AccTaskCodeFees element of the Timesheet
 * XML. Unlike the scalar records, its list is compared and hashed by reference, because List<T>
 * does not override Equals. Two instances holding equal records in different lists are therefore
 * not equal, and with-copies share one list.
 */
using System.Collections.Generic;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Timesheet;

/// <summary>
/// Represents the AccTaskCodeFees singleton of LEAP desktop settings: <see cref="TaskCodeFeeRecord"/> items.
/// </summary>
[System.Xml.Serialization.XmlRoot(ElementName = "AccTaskCodeFees")]
public record AccTaskCodeFees : System.DisplayRecord, System.IEquatable<AccTaskCodeFees>
{
    private readonly System.Collections.Generic.List<TaskCodeFeeRecord> taskCodeFeeRecords;

    protected override System.Type EqualityContract => typeof(AccTaskCodeFees);

    /// <summary>
    /// XmlElement on a list makes each item a repeated TaskCodeFeeRecord element directly under
    /// AccTaskCodeFees, with no wrapper element in between.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "TaskCodeFeeRecord")]
    public System.Collections.Generic.List<TaskCodeFeeRecord> TaskCodeFeeRecord
    {
        get => taskCodeFeeRecords;

        init => taskCodeFeeRecords = value;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(a.ne.evj());
        stringBuilder.Append(a.ne.ecj());
        if (PrintMembers(stringBuilder)) { stringBuilder.Append(' '); }
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(a.ne.ecn()); }
        // Appending the list as object writes the list's type name, not its items.
        builder.Append(a.ne.evk()); builder.Append((object)TaskCodeFeeRecord);

        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<System.Collections.Generic.List<TaskCodeFeeRecord>>.Default.GetHashCode(taskCodeFeeRecords));

    /// <inheritdoc />
    public virtual bool Equals(AccTaskCodeFees other) => (object)this == (object)other || (base.Equals((System.DisplayRecord)other) && System.Collections.Generic.EqualityComparer<System.Collections.Generic.List<TaskCodeFeeRecord>>.Default.Equals(taskCodeFeeRecords, other.taskCodeFeeRecords));

    /// <summary>
    /// Only the list reference is copied, so adding to the copy's list also changes the original's.
    /// </summary>
    protected AccTaskCodeFees(AccTaskCodeFees original) : base(original) => taskCodeFeeRecords = original.taskCodeFeeRecords;

    public AccTaskCodeFees()
    {

    }
}
