/*
 * Turns each BankAccountJson from the injected BankAccountApiQuery into one GlBankAccountPacket,
 * but only when the GL bank account flag is enabled. Inactive accounts are still emitted, marked
 * Archived, with the raw JSON serialized into the source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.BankAccounts;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class BankAccountAgent : Agent<BankAccountJson, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
    public required BankAccountApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync 
        (BankAccountJson Input, QueryExtractorInputContext InputContext)
    {
        // The packet id is the source account id, and a missing id goes to Frame.Trap().
        var internalId = Input.Id ?? Frame.Trap();

        if (FlagOptions.IsEnabled(Include_GlBankAccount))
        {
            // Account types are matched case-insensitively to the three known types, so "savings"
            // becomes SavingsAccount. Any other value, including null, falls through to
            // Input.AccountType.Coalesce() instead of reaching Frame.Trap().
            var kind = Input.AccountType?.ToUpperInvariant() switch
            {
                "CHECKING" => BankAccountTypes.CheckingAccount,
                "SAVINGS" => BankAccountTypes.SavingsAccount,
                "CREDIT_CARD" => BankAccountTypes.CreditCardAccount,
                _ => Input.AccountType.Coalesce()
            };

            var frame = new Frame<GlBankAccountPacket>()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
                    Id = internalId,
                    Kind = kind,
                    ReferenceCode = Input.AccountNumber.Coalesce(),
                    
                    Subject = Input.AccountName.Coalesce(),
                    Description = Input.Description.Coalesce()
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return frame.Create();
        }
    }

    protected override IAsyncEnumerable<BankAccountJson> GetItemsAsync(CancellationToken Token) => Cache;
}
