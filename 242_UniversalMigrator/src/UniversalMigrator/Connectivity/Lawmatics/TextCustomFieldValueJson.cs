/*
 * Gives text custom field values a record type of their own over a string. No members are added,
 * so equality, hashing and printing come from CustomFieldValueJson<string>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record TextCustomFieldValueJson
:
    CustomFieldValueJson<string>,
    IEquatable<TextCustomFieldValueJson>
{
    /// <summary>
    /// String, List and Lookup values share the string payload. This contract is what lets the base
    /// comparison tell a text value apart from them when the text is the same.
    /// </summary>
    protected override System.Type EqualityContract => typeof(TextCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("TextCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "TextCustomFieldValueJson { }".
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(TextCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected TextCustomFieldValueJson(TextCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record TextCustomFieldValueJson
{
    public TextCustomFieldValueJson() : base()
    {
    }

}
