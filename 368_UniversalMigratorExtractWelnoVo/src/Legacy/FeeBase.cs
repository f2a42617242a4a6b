/*
 * The shared shape for fee lines that belong to a matter. Each line has an identifier inherited
 * from LegacyRecord<string>, a matter and a reference code, a description, a date and five
 * optional money amounts. The fee records derived from it fill these properties from their own
 * tables and reuse the printing, hashing, equality and copying written here. Equality and hashing
 * both cover the same nine properties, after the base record's members, so two instances that
 * compare equal also hash alike.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal abstract record FeeBase : LegacyRecord<string>, IEquatable<FeeBase>
{
    /// <summary>
    /// Names the type that record equality checks. Each derived fee record shown overrides it with
    /// its own type.
    /// </summary>
    protected override Type EqualityContract => typeof(FeeBase);

    public required string MatterId { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Description { get; init; }
    public required DateOnly Date { get; init; }
    /// <summary>
    /// The five amounts are nullable. A missing amount prints as nothing after its equals sign and
    /// hashes as zero.
    /// </summary>
    public required decimal? Principal { get; init; }
    public required decimal? Interest { get; init; }
    public required decimal? Fees { get; init; }
    public required decimal? Costs { get; init; }
    public required decimal? Other { get; init; }

    /// <summary>
    /// Adds Description to the data part of the debugger display, after whatever the base record
    /// put there.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(FeeBase));
        s.Append(" { ");

        // PrintMembers returns true once it has written members, which it always does here. So a
        // space separates them from the closing brace, giving text like FeeBase { ..., Other = 5
        // }.
        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');

        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separating comma is added only when the base wrote something, so the member list
        // never starts with a stray comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId);
        builder.Append(", ");
        builder.Append(nameof(ReferenceCode));
        builder.Append(" = ");
        builder.Append(ReferenceCode);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(Date));
        builder.Append(" = ");
        // The date and the amounts are appended through their ToString, so their text follows the
        // current culture.
        builder.Append(Date);
        builder.Append(", ");
        builder.Append(nameof(Principal));
        builder.Append(" = ");
        builder.Append(Principal);
        builder.Append(", ");
        builder.Append(nameof(Interest));
        builder.Append(" = ");
        builder.Append(Interest);
        builder.Append(", ");
        builder.Append(nameof(Fees));
        builder.Append(" = ");
        builder.Append(Fees);
        builder.Append(", ");
        builder.Append(nameof(Costs));
        builder.Append(" = ");
        builder.Append(Costs);
        builder.Append(", ");
        builder.Append(nameof(Other));
        builder.Append(" = ");
        builder.Append(Other);

        return true;
    }

    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        // Each step multiplies the running hash by a fixed constant and adds the next property's
        // hash, so the order of properties matters. For a base hash of 1 and a MatterId hash of 2,
        // this step gives 1 * -1521134295 + 2 = -1521134293. In the default unchecked context,
        // overflow wraps around instead of throwing.
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterId);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateOnly>.Default.GetHashCode(Date);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Principal);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Interest);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Fees);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Costs);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Other);

        return hashCode;
    }

    /// <summary>
    /// Returns true at once for the same instance. Otherwise the base record must agree before any
    /// property is compared, and the comparisons then read other's properties directly.
    /// </summary>
    public virtual bool Equals(FeeBase? other)
        => ReferenceEquals(this, other)
        || (base.Equals(other)
        && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
        && EqualityComparer<string>.Default.Equals(ReferenceCode, other.ReferenceCode)
        && EqualityComparer<string>.Default.Equals(Description, other.Description)
        && EqualityComparer<DateOnly>.Default.Equals(Date, other.Date)
        && EqualityComparer<decimal?>.Default.Equals(Principal, other.Principal)
        && EqualityComparer<decimal?>.Default.Equals(Interest, other.Interest)
        && EqualityComparer<decimal?>.Default.Equals(Fees, other.Fees)
        && EqualityComparer<decimal?>.Default.Equals(Costs, other.Costs)
        && EqualityComparer<decimal?>.Default.Equals(Other, other.Other));

    /// <summary>
    /// The copy constructor used by with expressions. SetsRequiredMembers marks the required
    /// properties as set here, and each value is taken from original.
    /// </summary>
    [SetsRequiredMembers]
    protected FeeBase(FeeBase original)
        : base(original)
    {
        MatterId = original.MatterId;
        ReferenceCode = original.ReferenceCode;
        Description = original.Description;
        Date = original.Date;
        Principal = original.Principal;
        Interest = original.Interest;
        Fees = original.Fees;
        Costs = original.Costs;
        Other = original.Other;
    }

    /// <summary>
    /// Lets derived records create instances through object initializers that set the required
    /// properties.
    /// </summary>
    protected FeeBase() { }
}
