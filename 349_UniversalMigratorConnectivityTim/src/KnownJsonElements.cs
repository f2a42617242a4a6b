namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// JSON member names of the trust and time records. The original table is not in this repository;
/// each value is its own name, which the service's serializer reads without regard to case
/// (<see cref="CustomJsonSerializer"/>).
/// </summary>
internal static class KnownJsonElements
{
    public const string AccountDescription = nameof(AccountDescription);
    public const string AccountName = nameof(AccountName);
    public const string BankAccountType = nameof(BankAccountType);
    public const string BankName = nameof(BankName);
    public const string Duration = nameof(Duration);
    public const string HasAutoPayInvoices = nameof(HasAutoPayInvoices);
    public const string IsActive = nameof(IsActive);
    public const string IsDefault = nameof(IsDefault);
    public const string Name = nameof(Name);
    public const string PlanTaskId = nameof(PlanTaskId);
    public const string ProjectId = nameof(ProjectId);
    public const string ReplenishBelow = nameof(ReplenishBelow);
    public const string ReplenishTo = nameof(ReplenishTo);
    public const string TrustBankAccountId = nameof(TrustBankAccountId);
}
