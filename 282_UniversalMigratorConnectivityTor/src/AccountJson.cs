/*
 * Account record type for this service that adds no members to AccountBaseJson; its overrides keep
 * this type's name and identity in ToString and equality.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Tornedex;

public record AccountJson : UniversalMigrator.Connectivity.DynamicsBase.AccountBaseJson
{
    protected override System.Type EqualityContract => typeof(AccountJson);

    public override string ToString()
    {
        StringBuilder stringBuilder = new();
        stringBuilder.Append("AccountJson");
        stringBuilder.Append(" { ");
        // PrintMembers reports whether it wrote any member text, and the space before the closing
        // brace is added only then, so an empty record prints as "AccountJson { }".
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(AccountJson? other) => ReferenceEquals(this, other) || base.Equals(other);

    protected AccountJson(AccountJson original) : base(original) { }

    public AccountJson() { }
}
