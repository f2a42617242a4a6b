/*
 * Gives lookup custom field values a record type of their own over a string. It adds no members,
 * so every override passes its work to CustomFieldValueJson<string>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record LookupCustomFieldValueJson
:
    CustomFieldValueJson<string>,
    IEquatable<LookupCustomFieldValueJson>
{
    /// <summary>
    /// Several sibling value kinds carry a string. This contract is what lets the base comparison
    /// tell a lookup value apart from, for example, a string value with the same text.
    /// </summary>
    protected override System.Type EqualityContract => typeof(LookupCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("LookupCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "LookupCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(LookupCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected LookupCustomFieldValueJson(LookupCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record LookupCustomFieldValueJson
{
    public LookupCustomFieldValueJson() : base()
    {
    }

}
