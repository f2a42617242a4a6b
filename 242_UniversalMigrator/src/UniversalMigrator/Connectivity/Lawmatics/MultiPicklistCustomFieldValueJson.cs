/*
 * Gives multi-picklist custom field values a record type of their own whose payload is an
 * ImmutableList<string>. No members are added, so printing, hashing and equality, including how
 * two lists are compared, are left to CustomFieldValueJson<ImmutableList<string>>.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record MultiPicklistCustomFieldValueJson
:
    CustomFieldValueJson<ImmutableList<string>>,
    IEquatable<MultiPicklistCustomFieldValueJson>
{
    /// <summary>
    /// Gives this type its own contract, so the base comparison does not treat values of other
    /// custom field kinds as equal to it.
    /// </summary>
    protected override System.Type EqualityContract => typeof(MultiPicklistCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("MultiPicklistCustomFieldValueJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "MultiPicklistCustomFieldValueJson { }". The
        // space before the brace depends on PrintMembers returning true.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(MultiPicklistCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    /// <summary>
    /// Lets with-expressions copy through the base without setting required members again.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected MultiPicklistCustomFieldValueJson(MultiPicklistCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record MultiPicklistCustomFieldValueJson
{
    public MultiPicklistCustomFieldValueJson() : base()
    {
    }

}
