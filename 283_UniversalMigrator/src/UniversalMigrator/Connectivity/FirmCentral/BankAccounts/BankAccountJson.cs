namespace UniversalMigrator.Connectivity.FirmCentral.BankAccounts;

/// <summary>
/// A bank account.
/// </summary>
public record BankAccountJson : JsonBase<string>
{
    /// <summary>
    /// Gets the account name.
    /// </summary>
    public string? AccountName { get; init; }

    /// <summary>
    /// Gets the account number.
    /// </summary>
    public string? AccountNumber { get; init; }

    /// <summary>
    /// Gets the general ledger account identifier.
    /// </summary>
    public string? GeneralLedgerAccountId { get; init; }

    /// <summary>
    /// Gets the bank identifier.
    /// </summary>
    public string? BankId { get; init; }

    /// <summary>
    /// Gets the bank code.
    /// </summary>
    public string? BankCode { get; init; }

    /// <summary>
    /// Gets the bank description.
    /// </summary>
    public string? BankDescription { get; init; }

    /// <summary>
    /// Gets the BBAN (Basic Bank Account Number).
    /// </summary>
    public string? BBAN { get; init; }

    /// <summary>
    /// Gets the IBAN (International Bank Account Number).
    /// </summary>
    public string? IBAN { get; init; }

    /// <summary>
    /// Gets a value indicating whether checks are allowed.
    /// </summary>
    public bool ChecksAllowed { get; init; }

    /// <summary>
    /// Gets the check number.
    /// </summary>
    public string? CheckNumber { get; init; }

    /// <summary>
    /// Gets the description.
    /// </summary>
    public string? Description { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is a trust account.
    /// </summary>
    public bool TrustAccount { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is an IOLTA account.
    /// </summary>
    public bool IOLTA { get; init; }

    /// <summary>
    /// Gets the associated liability account identifier.
    /// </summary>
    public string? AssociatedLiabilityAccountId { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is the default account.
    /// </summary>
    public bool DefaultAccount { get; init; }

    /// <summary>
    /// Gets a value indicating whether the account is active.
    /// </summary>
    public bool IsActive { get; init; }

    /// <summary>
    /// Gets the account type.
    /// </summary>
    public string? AccountType { get; init; }

    /// <summary>
    /// Gets the account holder identifier.
    /// </summary>
    public string? AccountHolderId { get; init; }

    /// <summary>
    /// Gets the account holder name.
    /// </summary>
    public string? AccountHolderName { get; init; }

    /// <summary>
    /// Gets the account holder email.
    /// </summary>
    public string? AccountHolderEmail { get; init; }

    /// <summary>
    /// Gets a value indicating whether the account holder is public.
    /// </summary>
    public bool IsPublicAccountHolder { get; init; }

    /// <summary>
    /// Gets the notes.
    /// </summary>
    public string? Notes { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is the default trust account.
    /// </summary>
    public bool IsDefaultTrust { get; init; }

    /// <summary>
    /// Gets a value indicating whether this is the default firm account.
    /// </summary>
    public bool IsDefaultFirmAccount { get; init; }

    /// <inheritdoc />
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.AccountName);
}
