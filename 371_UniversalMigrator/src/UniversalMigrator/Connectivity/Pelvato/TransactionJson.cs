/*
 * Holds one transaction row that System.Text.Json reads from a payload. Every property has a
 * public setter and starts at default!. A non-nullable string therefore stays null until the
 * payload supplies it, and the compiler does not warn. ToString, PrintMembers, GetHashCode and
 * Equals are written out by hand. Each calls the base first and then walks the same thirty-two
 * properties in the same order, so a property added to the record must be added to all four. Both
 * hashing and equality read these mutable properties.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// An instance whose properties change after it is stored in a hashed collection gets a different
/// hash, and lookups for it can no longer find it.
/// </summary>
public record TransactionJson : JsonRecord<string>, ISbSyncValue
{
    /// <summary>
    /// Binds the "$type" key, a name that cannot be written as a C# identifier. This is an ordinary
    /// string property and does not choose which derived type is deserialized.
    /// </summary>
    [JsonPropertyName("$type")]
    public string JsonType { get; set; } = default!;

    /// <summary>
    /// These three strings are declared non-nullable. Because of default!, they are still null on
    /// any row whose payload omits them.
    /// </summary>
    public string AccountId { get; set; } = default!;

    public string BankAccountId { get; set; } = default!;

    /// <summary>
    /// default! on a nullable property changes nothing: it starts at null like any other reference.
    /// </summary>
    public string? MatterId { get; set; } = default!;

    public string? ContactId { get; set; } = default!;

    public string? PaymentId { get; set; } = default!;

    public string? DepositSlipId { get; set; } = default!;

    public string? ReconciliationId { get; set; } = default!;

    public string? ChequeId { get; set; } = default!;

    /// <summary>
    /// A value type that the payload omits stays 0 and cannot be told apart from an explicit 0.
    /// </summary>
    public long Amount { get; set; } = default!;

    public string? Description { get; set; } = default!;

    public string? Reference { get; set; } = default!;

    public string? Note { get; set; } = default!;

    public string Source { get; set; } = default!;

    /// <summary>
    /// Typed as object, so System.Text.Json fills it with a JsonElement holding whatever shape the
    /// payload carries. Equality then depends on that instance's own Equals.
    /// </summary>
    public object? DrawerBank { get; set; } = default!;

    public string UserId { get; set; } = default!;

    /// <summary>
    /// Unlike ProtectedBalanceJson, this uses DateTime rather than DateTimeOffset. DateTime
    /// equality compares ticks only, so two values with different Kind but the same ticks count as
    /// equal.
    /// </summary>
    public DateTime Timestamp { get; set; } = default!;

    /// <summary>
    /// Stored as a raw long with no conversion. Any meaning as a date is left to the caller.
    /// </summary>
    public long EffectiveDate { get; set; } = default!;

    /// <summary>
    /// Distinct from JsonType: this one binds to the "type" key, not "$type".
    /// </summary>
    public string Type { get; set; } = default!;

    public bool Reversed { get; set; } = default!;

    public string? Reason { get; set; } = default!;

    public bool IsHidden { get; set; } = default!;

    public string? OtherBankAccountNumber { get; set; } = default!;

    public string? OtherBankAccountName { get; set; } = default!;

    public string? BankName { get; set; } = default!;

    public string? BankBranchName { get; set; } = default!;

    public string? BankBranchNumber { get; set; } = default!;

    public string? AuthorizedBy { get; set; } = default!;

    /// <summary>
    /// Holds the transaction ids linked by a reversal; both are null for a transaction with no
    /// reversal link.
    /// </summary>
    public string? ReversedToTransactionId { get; set; } = default!;

    public string? ReversedFromTransactionId { get; set; } = default!;

    public DateTime LastUpdated { get; set; } = default!;

    /// <summary>
    /// Binds the literal "$sbSyncValue" key. Here it is nullable and has a setter, whereas
    /// ProtectedBalanceJson requires it.
    /// </summary>
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; set; } = default!;

    /// <summary>
    /// Builds "TransactionJson { ... }". Because PrintMembers returns true, a space always comes
    /// before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"TransactionJson");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Appends one "Name = value" pair per property, separated by ", ". The base's pairs come
    /// first.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Adds the separator only when the base printed something, so the first pair never has a
        // leading comma.
        if (base.PrintMembers(builder)) builder.Append(@", ");
        builder.Append(@"JsonType = ");
        builder.Append(JsonType);
        builder.Append(@", ");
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
        builder.Append(@"PaymentId = ");
        builder.Append(PaymentId);
        builder.Append(@", ");
        builder.Append(@"DepositSlipId = ");
        builder.Append(DepositSlipId);
        builder.Append(@", ");
        builder.Append(@"ReconciliationId = ");
        builder.Append(ReconciliationId);
        builder.Append(@", ");
        builder.Append(@"ChequeId = ");
        builder.Append(ChequeId);
        builder.Append(@", ");
        builder.Append(@"Amount = ");
        // Amount is written in plain digits, for example "Amount = 1500", with no currency
        // formatting.
        builder.Append(Amount);
        builder.Append(@", ");
        builder.Append(@"Description = ");
        builder.Append(Description);
        builder.Append(@", ");
        builder.Append(@"Reference = ");
        builder.Append(Reference);
        builder.Append(@", ");
        builder.Append(@"Note = ");
        builder.Append(Note);
        builder.Append(@", ");
        builder.Append(@"Source = ");
        builder.Append(Source);
        builder.Append(@", ");
        builder.Append(@"DrawerBank = ");
        builder.Append(DrawerBank);
        builder.Append(@", ");
        builder.Append(@"UserId = ");
        builder.Append(UserId);
        builder.Append(@", ");
        builder.Append(@"Timestamp = ");
        // A DateTime passes through the object overload and its ToString, so the text follows the
        // current culture.
        builder.Append(Timestamp);
        builder.Append(@", ");
        builder.Append(@"EffectiveDate = ");
        builder.Append(EffectiveDate);
        builder.Append(@", ");
        builder.Append(@"Type = ");
        builder.Append(Type);
        builder.Append(@", ");
        builder.Append(@"Reversed = ");
        builder.Append(Reversed);
        builder.Append(@", ");
        builder.Append(@"Reason = ");
        builder.Append(Reason);
        builder.Append(@", ");
        builder.Append(@"IsHidden = ");
        // A bool prints as "True" or "False". A null string or DrawerBank prints as nothing after
        // the "=".
        builder.Append(IsHidden);
        builder.Append(@", ");
        builder.Append(@"OtherBankAccountNumber = ");
        builder.Append(OtherBankAccountNumber);
        builder.Append(@", ");
        builder.Append(@"OtherBankAccountName = ");
        builder.Append(OtherBankAccountName);
        builder.Append(@", ");
        builder.Append(@"BankName = ");
        builder.Append(BankName);
        builder.Append(@", ");
        builder.Append(@"BankBranchName = ");
        builder.Append(BankBranchName);
        builder.Append(@", ");
        builder.Append(@"BankBranchNumber = ");
        builder.Append(BankBranchNumber);
        builder.Append(@", ");
        builder.Append(@"AuthorizedBy = ");
        builder.Append(AuthorizedBy);
        builder.Append(@", ");
        builder.Append(@"ReversedToTransactionId = ");
        builder.Append(ReversedToTransactionId);
        builder.Append(@", ");
        builder.Append(@"ReversedFromTransactionId = ");
        builder.Append(ReversedFromTransactionId);
        builder.Append(@", ");
        builder.Append(@"LastUpdated = ");
        builder.Append(LastUpdated);
        builder.Append(@", ");
        builder.Append(@"SbSyncValue = ");
        builder.Append(SbSyncValue);
        // Returns true in every case, and ToString depends on that to add its trailing space.
        return true;
    }
    /// <summary>
    /// Starts from the base hash. For each property in declaration order it computes h = h *
    /// -1521134295 + fieldHash, and the product wraps on overflow in an unchecked context. A null
    /// string or null DrawerBank contributes 0. Because the same properties are compared in Equals,
    /// equal records produce equal hashes.
    /// </summary>
    public override int GetHashCode() => 
        ((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(JsonType)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(AccountId)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(BankAccountId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(MatterId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ContactId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(PaymentId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(DepositSlipId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ReconciliationId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ChequeId)) * -1521134295) +
            EqualityComparer<long>.Default.GetHashCode(Amount)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(Reference)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(Note)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(Source)) * -1521134295) +
            EqualityComparer<object?>.Default.GetHashCode(DrawerBank)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(UserId)) * -1521134295) +
            EqualityComparer<DateTime>.Default.GetHashCode(Timestamp)) * -1521134295) +
            EqualityComparer<long>.Default.GetHashCode(EffectiveDate)) * -1521134295) +
            EqualityComparer<string>.Default.GetHashCode(Type)) * -1521134295) +
            EqualityComparer<bool>.Default.GetHashCode(Reversed)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(Reason)) * -1521134295) +
            EqualityComparer<bool>.Default.GetHashCode(IsHidden)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(OtherBankAccountNumber)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(OtherBankAccountName)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(BankName)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(BankBranchName)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(BankBranchNumber)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(AuthorizedBy)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ReversedToTransactionId)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(ReversedFromTransactionId)) * -1521134295) +
            EqualityComparer<DateTime>.Default.GetHashCode(LastUpdated)) * -1521134295) +
            EqualityComparer<string?>.Default.GetHashCode(SbSyncValue));

    /// <summary>
    /// Returns this exact type, so that record equality can tell this record apart from other types
    /// derived from the same base.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(TransactionJson);

    /// <summary>
    /// Returns true at once when both references are the same object. Otherwise the base must agree
    /// first, and then each property is compared in declaration order, stopping at the first
    /// mismatch. Strings compare ordinally and case-sensitively, and DateTime values compare by
    /// ticks.
    /// </summary>
    public virtual bool Equals(TransactionJson? other) =>
        ((object)this == other) || (base.Equals(other) &&
            EqualityComparer<string>.Default.Equals(JsonType, other.JsonType) &&
            EqualityComparer<string>.Default.Equals(AccountId, other.AccountId) &&
            EqualityComparer<string>.Default.Equals(BankAccountId, other.BankAccountId) &&
            EqualityComparer<string?>.Default.Equals(MatterId, other.MatterId) &&
            EqualityComparer<string?>.Default.Equals(ContactId, other.ContactId) &&
            EqualityComparer<string?>.Default.Equals(PaymentId, other.PaymentId) &&
            EqualityComparer<string?>.Default.Equals(DepositSlipId, other.DepositSlipId) &&
            EqualityComparer<string?>.Default.Equals(ReconciliationId, other.ReconciliationId) &&
            EqualityComparer<string?>.Default.Equals(ChequeId, other.ChequeId) &&
            EqualityComparer<long>.Default.Equals(Amount, other.Amount) &&
            EqualityComparer<string?>.Default.Equals(Description, other.Description) &&
            EqualityComparer<string?>.Default.Equals(Reference, other.Reference) &&
            EqualityComparer<string?>.Default.Equals(Note, other.Note) &&
            EqualityComparer<string>.Default.Equals(Source, other.Source) &&
            EqualityComparer<object?>.Default.Equals(DrawerBank, other.DrawerBank) &&
            EqualityComparer<string>.Default.Equals(UserId, other.UserId) &&
            EqualityComparer<DateTime>.Default.Equals(Timestamp, other.Timestamp) &&
            EqualityComparer<long>.Default.Equals(EffectiveDate, other.EffectiveDate) &&
            EqualityComparer<string>.Default.Equals(Type, other.Type) &&
            EqualityComparer<bool>.Default.Equals(Reversed, other.Reversed) &&
            EqualityComparer<string?>.Default.Equals(Reason, other.Reason) &&
            EqualityComparer<bool>.Default.Equals(IsHidden, other.IsHidden) &&
            EqualityComparer<string?>.Default.Equals(OtherBankAccountNumber, other.OtherBankAccountNumber) &&
            EqualityComparer<string?>.Default.Equals(OtherBankAccountName, other.OtherBankAccountName) &&
            EqualityComparer<string?>.Default.Equals(BankName, other.BankName) &&
            EqualityComparer<string?>.Default.Equals(BankBranchName, other.BankBranchName) &&
            EqualityComparer<string?>.Default.Equals(BankBranchNumber, other.BankBranchNumber) &&
            EqualityComparer<string?>.Default.Equals(AuthorizedBy, other.AuthorizedBy) &&
            EqualityComparer<string?>.Default.Equals(ReversedToTransactionId, other.ReversedToTransactionId) &&
            EqualityComparer<string?>.Default.Equals(ReversedFromTransactionId, other.ReversedFromTransactionId) &&
            EqualityComparer<DateTime>.Default.Equals(LastUpdated, other.LastUpdated) &&
            EqualityComparer<string?>.Default.Equals(SbSyncValue, other.SbSyncValue));
}
