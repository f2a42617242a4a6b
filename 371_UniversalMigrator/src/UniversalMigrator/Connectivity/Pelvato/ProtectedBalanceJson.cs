/*
 * Holds one protected-balance row that System.Text.Json reads from a payload. The row is keyed by
 * the string Id from JsonRecord<string> and carries the sync marker required by ISbSyncValue.
 * ToString, PrintMembers, GetHashCode and Equals are written out by hand. Each calls the base
 * first and then walks the same ten properties in the same order. A property added to the record
 * must be added to all four members, or it is left out of printing, hashing or comparison.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record ProtectedBalanceJson : JsonRecord<string>, ISbSyncValue
{
    /// <summary>
    /// Binds to the exact JSON key "Id". The override makes the base Id a required init-only
    /// member.
    /// </summary>
    [JsonPropertyName("Id")]
    public override required string Id { get; init; }

    public required string AccountId { get; init; }

    /// <summary>
    /// A nullable member marked required must still be assigned in every initializer. When
    /// System.Text.Json honors required, the key must be present, but its value may be null.
    /// </summary>
    public required string? BankAccountId { get; init; }

    public required string MatterId { get; init; }

    public required string? ContactId { get; init; }

    public required long? Amount { get; init; }

    public required long? EffectiveDate { get; init; }

    public required DateTimeOffset Timestamp { get; init; }

    public required DateTimeOffset LastUpdated { get; init; }

    public required bool IsProtected { get; init; }

    /// <summary>
    /// Binds to the literal "$sbSyncValue" key. No naming policy would produce that name from the
    /// property name.
    /// </summary>
    [JsonPropertyName("$sbSyncValue")]
    public required string SbSyncValue { get; init; }

    /// <summary>
    /// Keeps the base display, adds Amount to its data section, and adds IsProtected, rendered
    /// through AsBool, to its postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Amount)
            .Postfix.AddExpression(IsProtected, x => x.AsBool);

    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"ProtectedBalanceJson");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Adds ", " only when the base printed something. It returns true in every case, so ToString
    /// always puts a space before the closing brace. A null member appends nothing, which gives
    /// output such as "ContactId = , Amount = 250".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(@", ");
        builder.Append(@"AccountId = ");
        builder.Append(AccountId);
        builder.Append(@", ");
        builder.Append(@"BankAccountId = ");
        builder.Append(BankAccountId);
        builder.Append(@", ");
        builder.Append(@"MatterId = ");
        builder.Append(MatterId);
        builder.Append(@", ");
        builder.Append(@"ContactId = ");
        builder.Append(ContactId);
        builder.Append(@", ");
        builder.Append(@"Amount = ");
        builder.Append(Amount);
        builder.Append(@", ");
        builder.Append(@"EffectiveDate = ");
        builder.Append(EffectiveDate);
        builder.Append(@", ");
        builder.Append(@"Timestamp = ");
        builder.Append(Timestamp);
        builder.Append(@", ");
        builder.Append(@"LastUpdated = ");
        builder.Append(LastUpdated);
        builder.Append(@", ");
        builder.Append(@"IsProtected = ");
        builder.Append(IsProtected);
        builder.Append(@", ");
        builder.Append(@"SbSyncValue = ");
        builder.Append(SbSyncValue);
        return true;
    }
    /// <summary>
    /// Folds the base hash and each property hash from left to right as h = h * -1521134295 +
    /// fieldHash. In an unchecked context the product wraps on overflow. A null string or null long
    /// contributes 0.
    /// </summary>
    public override int GetHashCode() => 
        ((((((((((((((((((((base.GetHashCode() * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(AccountId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(BankAccountId)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ContactId)) * -1521134295) +
            EqualityComparer<long?>.Default.GetHashCode(Amount)) * -1521134295) +
            EqualityComparer<long?>.Default.GetHashCode(EffectiveDate)) * -1521134295) +
            EqualityComparer<DateTimeOffset>.Default.GetHashCode(Timestamp)) * -1521134295) +
            EqualityComparer<DateTimeOffset>.Default.GetHashCode(LastUpdated)) * -1521134295) +
            EqualityComparer<bool>.Default.GetHashCode(IsProtected)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(SbSyncValue));

    /// <summary>
    /// Returns this exact type, so that record equality can tell this record apart from other types
    /// derived from the same base.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(ProtectedBalanceJson);

    /// <summary>
    /// Returns true at once when both references are the same object. Otherwise the base must agree
    /// first, and then each property is compared with its default comparer. Strings therefore
    /// compare ordinally and case-sensitively.
    /// </summary>
    public virtual bool Equals(ProtectedBalanceJson? other) =>
        ((object)this == other) || (base.Equals(other) &&
            EqualityComparer<string>.Default.Equals(AccountId, other.AccountId) &&
            EqualityComparer<string?>.Default.Equals(BankAccountId, other.BankAccountId) &&
            EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
            EqualityComparer<string?>.Default.Equals(ContactId, other.ContactId) &&
            EqualityComparer<long?>.Default.Equals(Amount, other.Amount) &&
            EqualityComparer<long?>.Default.Equals(EffectiveDate, other.EffectiveDate) &&
            EqualityComparer<DateTimeOffset>.Default.Equals(Timestamp, other.Timestamp) &&
            EqualityComparer<DateTimeOffset>.Default.Equals(LastUpdated, other.LastUpdated) &&
            EqualityComparer<bool>.Default.Equals(IsProtected, other.IsProtected) &&
            EqualityComparer<string>.Default.Equals(SbSyncValue, other.SbSyncValue));
}
