/*
 * Gives string custom field values a record type of their own over a string. No members are added,
 * so each override passes its work to CustomFieldValueJson<string>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record StringCustomFieldValueJson
:
    CustomFieldValueJson<string>,
    IEquatable<StringCustomFieldValueJson>
{
    /// <summary>
    /// List, Lookup and Text values also carry a string. This contract is what lets the base
    /// comparison tell a string value "x" apart from a text value "x".
    /// </summary>
    protected override System.Type EqualityContract => typeof(StringCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("StringCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "StringCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(StringCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected StringCustomFieldValueJson(StringCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record StringCustomFieldValueJson
{
    public StringCustomFieldValueJson() : base()
    {
    }

}
