/*
 * Gives date custom field values a record type of their own over a DateTimeOffset. It adds no
 * members, so every override here passes its work to CustomFieldValueJson<DateTimeOffset>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record DateCustomFieldValueJson
:
    CustomFieldValueJson<DateTimeOffset>,
    IEquatable<DateCustomFieldValueJson>
{
    /// <summary>
    /// DateTime and Time values use the same DateTimeOffset payload, so this contract is what lets
    /// the base comparison tell a date apart from a date-time holding the same instant.
    /// </summary>
    protected override System.Type EqualityContract => typeof(DateCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("DateCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the result is "DateCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(DateCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected DateCustomFieldValueJson(DateCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record DateCustomFieldValueJson
{
    public DateCustomFieldValueJson() : base()
    {
    }

}
