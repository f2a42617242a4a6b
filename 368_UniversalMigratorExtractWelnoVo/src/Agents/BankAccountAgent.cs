/*
 * Turns each legacy bank account into zero or one general-ledger bank account packet. The packet
 * is yielded only when the GL bank account include flag is on, with false passed as the fallback.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class BankAccountAgent : Agent<BankAccount, Include_Any>
{
    public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BankAccount Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetBankAccountId(Input.Id);

        if (FlagOptions.IsEnabled(Include_GlBankAccount, false))
        {
            // Only Trust maps to the trust kind; every other account type becomes an operating
            // account.
            var Kind = Input.BankAccountType == BankAccountType.Trust ? PacketKind.GlBankAccountTrust : PacketKind.GlBankAccountOperating;

            // The parent is the account's contact, wrapped as a polymorphic id so the packet can
            // refer to a contact record.
            var Frame = new Frame<GlBankAccountPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = Kind,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Parent = PolymorphicIds.FromContact(GetContactId(Input.ContactId)),
                },
            };

            yield return Frame.Create();
        }
    }
}
