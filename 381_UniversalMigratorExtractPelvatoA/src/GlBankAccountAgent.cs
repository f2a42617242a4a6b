/*
 * Turns each bank account from Cache into one GlBankAccount packet frame while the
 * Include_GlBankAccount flag is enabled. The frame's Kind is a readable account-type name, and its
 * Status follows IsInactive.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;


internal class GlBankAccountAgent
    : Agent<BankAccountJson, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    public required BankAccountApiCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccountJson Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id ?? "";

        if (FlagOptions.IsEnabled(Include_GlBankAccount))
        {
            // Operating, Trust and Credit map to fixed names. Any other parsed value falls back to
            // the raw AccountType text, which becomes an empty string when it is null.
            var kind = BankAccountJsonAccountTypes.Parse(Input.AccountType) switch
            {
                BankAccountJsonAccountType.Operating => "Operating",
                BankAccountJsonAccountType.Trust => "Trust",
                BankAccountJsonAccountType.Credit => "Credit",
                var Unknown => $"{Input.AccountType}",
            };

            var Frame = new Frame<GlBankAccountPacket>
            {
                Original = new()
                {
                    Status = (Input.IsInactive) ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = id,
                    Kind = kind,
                    Subject = Input.DisplayName ?? "",
                    Description = Input.BankName ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return Frame.Create(); // Account
        }
    }

    /// <summary>
    /// The cache itself is the item stream, and the token is not used.
    /// </summary>
    protected override IAsyncEnumerable<BankAccountJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
