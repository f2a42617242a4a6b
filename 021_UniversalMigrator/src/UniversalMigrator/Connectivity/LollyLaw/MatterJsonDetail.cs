/*
 * Holds the extended details of a matter on top of the members of AuditBase<Int64>. These are a
 * case theory, a close date, contract and estimated amounts, a folder identifier string and a case
 * type reference whose id is an Int64?. MatterJson embeds one instance. This record's ToString,
 * GetHashCode and Equals therefore also run whenever a matter is printed, hashed or compared.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
///     Matter details
/// </summary>
public record MatterJsonDetail : AuditBase<Int64>
{
    /// <summary>
    ///     Case theory.
    /// </summary>
    public String? CaseTheory { get; init; }

    /// <summary>
    ///     Closed date.
    /// </summary>
    public DateTimeOffset? CloseDate { get; init; }

    /// <summary>
    ///     Contract amount.
    /// </summary>
    public Decimal? ContractAmount { get; init; }

    /// <summary>
    ///     Drive folder identifier for this matter.
    /// </summary>
    public String? DriveFolderIdentifier { get; init; }

    /// <summary>
    ///     Estimated value.
    /// </summary>
    public Decimal? EstimatedValue { get; init; }

    /// <summary>
    ///     Case type
    /// </summary>
    public IdReferenceJson<Int64?> CaseType { get; init; }

    /// <inheritdoc />
    public override String ToString()
    {
        var __builder = new StringBuilder();
        __builder.Append("MatterJsonDetail");
        __builder.Append(" {");
        // When nested in a MatterJson's output, this whole string, braces included, appears after
        // "MatterDetail = ".
        if (PrintMembers(__builder)) __builder.Append(' ');
        __builder.Append('}');
        return __builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The base writes its members first, and a comma separates them from CaseTheory only if it
        // wrote any.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(CaseTheory));
        builder.Append(" = ");
        builder.Append(CaseTheory);
        builder.Append(", ");
        builder.Append(nameof(CloseDate));
        builder.Append(" = ");
        // An absent close date prints as an empty string, as do the two nullable amounts below.
        builder.Append(CloseDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(ContractAmount));
        builder.Append(" = ");
        builder.Append(ContractAmount.ToString());
        builder.Append(", ");
        builder.Append(nameof(DriveFolderIdentifier));
        builder.Append(" = ");
        builder.Append(DriveFolderIdentifier);
        builder.Append(", ");
        builder.Append(nameof(EstimatedValue));
        builder.Append(" = ");
        builder.Append(EstimatedValue.ToString());
        builder.Append(", ");
        builder.Append(nameof(CaseType));
        builder.Append(" = ");
        // CaseType is appended through its own ToString; a null reference appends nothing.
        builder.Append(CaseType);
        return true;
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
        // Combines the base hash with the six members, each step as h * -1521134295 + memberHash,
        // wrapping on overflow. Null strings and absent nullable values add 0. Each earlier member
        // is multiplied once more than the next, so the same value placed in a different member
        // gives a different hash.
        return (((((base.GetHashCode() * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(CaseTheory)) * -1521134295 +
         EqualityComparer<DateTimeOffset?>.Default.GetHashCode(CloseDate)) * -1521134295 +
        EqualityComparer<Decimal?>.Default.GetHashCode(ContractAmount)) * -1521134295 +
       EqualityComparer<String?>.Default.GetHashCode(DriveFolderIdentifier)) * -1521134295 +
      EqualityComparer<Decimal?>.Default.GetHashCode(EstimatedValue)) * -1521134295 +
     EqualityComparer<IdReferenceJson<Int64?>>.Default.GetHashCode(CaseType);
    }

    /// <inheritdoc />
    public virtual Boolean Equals(MatterJsonDetail? other)
    {
        // CaseTheory and DriveFolderIdentifier compare ordinally and case-sensitively. The close
        // dates compare as DateTimeOffset does, by instant regardless of offset. CaseType compares
        // through its own equality.
        return ReferenceEquals(this, other)
           || base.Equals(other)
           && EqualityComparer<String?>.Default.Equals(CaseTheory, other.CaseTheory)
           && EqualityComparer<DateTimeOffset?>.Default.Equals(CloseDate, other.CloseDate)
           && EqualityComparer<Decimal?>.Default.Equals(ContractAmount, other.ContractAmount)
           && EqualityComparer<String?>.Default.Equals(DriveFolderIdentifier, other.DriveFolderIdentifier)
           && EqualityComparer<Decimal?>.Default.Equals(EstimatedValue, other.EstimatedValue)
           && EqualityComparer<IdReferenceJson<Int64?>>.Default.Equals(CaseType, other.CaseType)
            ;
    }

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MatterJsonDetail);

    /// <inheritdoc />
    [SuppressMessage("ReSharper", "RedundantOverriddenMember")]
    protected MatterJsonDetail(MatterJsonDetail original)
        : base(original)
    {
        // Each member is copied as is for `with` expressions; the strings are shared rather than
        // cloned.
        CaseTheory = original.CaseTheory;
        CloseDate = original.CloseDate;
        ContractAmount = original.ContractAmount;
        DriveFolderIdentifier = original.DriveFolderIdentifier;
        EstimatedValue = original.EstimatedValue;
        CaseType = original.CaseType;
    }

    /// <inheritdoc />
    public MatterJsonDetail()
    {
    }
}
