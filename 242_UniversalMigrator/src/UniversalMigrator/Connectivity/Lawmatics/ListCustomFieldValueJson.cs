/*
 * Gives list custom field values a record type of their own over a string. No members are added,
 * so equality, hashing and printing come from CustomFieldValueJson<string>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record ListCustomFieldValueJson
:
    CustomFieldValueJson<string>,
    IEquatable<ListCustomFieldValueJson>
{
    /// <summary>
    /// Lookup, String and Text values also carry a string. This contract is what lets the base
    /// comparison tell a list value "A" apart from a text value "A".
    /// </summary>
    protected override System.Type EqualityContract => typeof(ListCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("ListCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "ListCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(ListCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ListCustomFieldValueJson(ListCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record ListCustomFieldValueJson
{
    public ListCustomFieldValueJson() : base()
    {
    }

}
