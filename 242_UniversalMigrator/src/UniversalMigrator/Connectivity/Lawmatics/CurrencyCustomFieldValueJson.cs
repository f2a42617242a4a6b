/*
 * Gives currency custom field values a record type of their own over a long. No members are added,
 * so equality, hashing and printing all come from CustomFieldValueJson<long>.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record CurrencyCustomFieldValueJson
:
    CustomFieldValueJson<long>,
    IEquatable<CurrencyCustomFieldValueJson>
{
    /// <summary>
    /// IntegerCustomFieldValueJson also wraps a long, so this distinct contract is what lets the
    /// base comparison tell a currency value of 5 apart from an integer value of 5.
    /// </summary>
    protected override System.Type EqualityContract => typeof(CurrencyCustomFieldValueJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("CurrencyCustomFieldValueJson");
        builder.Append(" { ");
        // With no base members the output is "CurrencyCustomFieldValueJson { }". The space before
        // the closing brace appears only when PrintMembers returns true.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(CurrencyCustomFieldValueJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected CurrencyCustomFieldValueJson(CurrencyCustomFieldValueJson original) : base(original)
    {
    }
}

public partial record CurrencyCustomFieldValueJson
{
    public CurrencyCustomFieldValueJson() : base()
    {
    }

}
