/*
 * Gives the boolean kind of custom field value a record type of its own. It adds no members to
 * CustomFieldValueJson<bool>, so each override below hands its work to the base.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record BooleanCustomFieldValueJson
:
    CustomFieldValueJson<bool>,
    IEquatable<BooleanCustomFieldValueJson>
{
    /// <summary>
    /// Returning this exact type means the base comparison sees a different contract for a sibling
    /// value kind that also holds a bool.
    /// </summary>
    protected override System.Type EqualityContract => typeof(BooleanCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("BooleanCustomFieldValueJson");
        builder.Append(" { ");
        // With no base members the output is "BooleanCustomFieldValueJson { }", because the extra
        // space is added only when PrintMembers returns true.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(BooleanCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// The attribute lets with-expressions use this copy constructor without setting required
    /// members again, since the whole original is handed to the base.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected BooleanCustomFieldValueJson(BooleanCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record BooleanCustomFieldValueJson
{
    public BooleanCustomFieldValueJson() : base()
    {
    }

}
