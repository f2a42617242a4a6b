/*
 * Gives date-time custom field values a record type of their own over a DateTimeOffset. No members
 * are added, so printing, hashing and equality are taken from
 * CustomFieldValueJson<DateTimeOffset>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record DateTimeCustomFieldValueJson
:
    CustomFieldValueJson<DateTimeOffset>,
    IEquatable<DateTimeCustomFieldValueJson>
{
    /// <summary>
    /// Date and Time values share this payload type, so this contract is what lets the base
    /// comparison tell them apart from this type when the instants are equal.
    /// </summary>
    protected override System.Type EqualityContract => typeof(DateTimeCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("DateTimeCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "DateTimeCustomFieldValueJson { }", because
        // the extra space depends on PrintMembers returning true.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(DateTimeCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected DateTimeCustomFieldValueJson(DateTimeCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record DateTimeCustomFieldValueJson
{
    public DateTimeCustomFieldValueJson() : base()
    {
    }

}
