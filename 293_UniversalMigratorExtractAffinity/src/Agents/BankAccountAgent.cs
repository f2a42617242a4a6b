/*
 * Converts each legacy bank account record into at most one general-ledger bank account packet
 * when the bank-account include option is enabled. The record's account type is mapped to a
 * canonical kind, and its id, reference code, subject and description are copied onto the packet.
 */
#nullable enable

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

internal class BankAccountAgent : Agent<BankAccount, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(
        BankAccount Input,
        QueryExtractorInputContext InputContext)
    {
        // Any account type not listed here falls back to the unknown canonical kind, so every
        // record still gets a kind.
        var Kind = Input.AccountType switch
        {
            _StockBankAccount.SavingsAccount => GlBankAccountKind.StockBankAccount_Savings_Canonical,
            _StockBankAccount.TrustAccount => GlBankAccountKind.StockBankAccount_Trust_Canonical,
            _StockBankAccount.BankAccount => GlBankAccountKind.StockBankAccount_Trust_Canonical,
            _ => GlBankAccountKind.StockBankAccount_Unknown_Canonical,
        };

        // Nothing is yielded when this include is off.
        if (Include_GlBankAccount.IsEnabled())
            yield return new Frame<GlBankAccountPacket>()
            {
                Original =
                {
                    Id = Input.Id,
                    Kind = Kind,
                    ReferenceCode = Input.ReferenceCode,

                    Subject = Input.Subject,
                    Description = Input.Description,
                },
            }.Create();
    }
}
