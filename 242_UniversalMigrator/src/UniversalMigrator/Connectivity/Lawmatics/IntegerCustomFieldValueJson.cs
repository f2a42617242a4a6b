/*
 * Gives integer custom field values a record type of their own over a long. No members are added,
 * so each override hands its work to CustomFieldValueJson<long>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record IntegerCustomFieldValueJson
:
    CustomFieldValueJson<long>,
    IEquatable<IntegerCustomFieldValueJson>
{
    /// <summary>
    /// Currency values also wrap a long, so this contract is what lets the base comparison tell
    /// apart an integer 100 and a currency 100.
    /// </summary>
    protected override System.Type EqualityContract => typeof(IntegerCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("IntegerCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "IntegerCustomFieldValueJson { }", because
        // the space needs PrintMembers to return true.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(IntegerCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected IntegerCustomFieldValueJson(IntegerCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record IntegerCustomFieldValueJson
{
    public IntegerCustomFieldValueJson() : base()
    {
    }

}
