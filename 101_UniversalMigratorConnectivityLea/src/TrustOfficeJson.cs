/*
 * Trust office JSON record holding bank accounts and payment types. Both lists are nullable arrays
 * and stay null unless set.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record TrustOfficeJson : JsonRecord
{
    public ImmutableArray<TrustOfficeJsonBankAccount>? BankAccounts { get; init; }

    public ImmutableArray<TrustOfficeJsonPaymentType>? PaymentTypeList { get; init; }
}
