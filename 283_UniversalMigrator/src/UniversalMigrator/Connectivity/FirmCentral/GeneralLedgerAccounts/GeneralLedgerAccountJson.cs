/*
 * Holds one general ledger account record, with its identifiers, type, active flag and cash and
 * accrual debit and credit balances, and extends the base record's debugger display with the
 * account's name, type and active status.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.FirmCentral.GeneralLedgerAccounts;

public record GeneralLedgerAccountJson : JsonBase<string>
{
    public string AccountNumber { get; set; }

    public string AccountType { get; set; }

    public string Name { get; set; }

    public Boolean IsActive { get; set; }

    public string State { get; set; }

    public string AccountId { get; set; }

    public string FinancialPeriodId { get; set; }

    public decimal EndBalance { get; set; }

    public decimal CashCreditBalance { get; set; }

    public decimal CashDebitBalance { get; set; }

    public decimal AccrualCreditBalance { get; set; }

    public decimal AccrualDebitBalance { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Starts from the base record's builder, so the name, type and enabled state are added
        // after whatever the base display already holds.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Type.Add(AccountType).Status.IsEnabled(IsActive);
    }
}
