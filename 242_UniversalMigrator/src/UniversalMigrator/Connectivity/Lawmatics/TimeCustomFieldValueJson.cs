/*
 * Gives time custom field values a record type of their own over a DateTimeOffset. No members are
 * added, so every override passes its work to CustomFieldValueJson<DateTimeOffset>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record TimeCustomFieldValueJson
:
    CustomFieldValueJson<DateTimeOffset>,
    IEquatable<TimeCustomFieldValueJson>
{
    /// <summary>
    /// Date and DateTime values carry the same payload type. This contract is what lets the base
    /// comparison tell a time value apart from them when the instant is the same.
    /// </summary>
    protected override System.Type EqualityContract => typeof(TimeCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("TimeCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "TimeCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(TimeCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected TimeCustomFieldValueJson(TimeCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record TimeCustomFieldValueJson
{
    public TimeCustomFieldValueJson() : base()
    {
    }

}
