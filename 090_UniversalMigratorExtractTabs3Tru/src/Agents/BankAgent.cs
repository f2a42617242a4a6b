/*
 * Turns each cached Bank record into a GL bank account packet, when that output is enabled.
 * GetItemsAsync hands back the cache itself as the async source, and ConvertItemAsync maps each
 * record to a packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;


namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Agents
{
    internal class BankAgent : Agent<Bank, Include_Any>
    {
        public required Include_GlBankAccount Include_GlBankAccount { protected get; init; }
        public required BankCache Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Bank Input, QueryExtractorInputContext InputContext)
        {
            // The id is worked out before the enabled check, so it is computed even when no packet
            // is produced.
            string BankAccountId = GetBankAccountId(Input.Id);
            
            // When disabled, the bank yields nothing and the sequence ends empty.
            if (Include_GlBankAccount.IsEnabled())
            {
                var GlBankAccount = new Frame<GlBankAccountPacket>();
                GlBankAccount.Original.Status = Input.IsInactive ? PacketStatus.Inactive : PacketStatus.Active;
                GlBankAccount.Original.Id = BankAccountId;
                GlBankAccount.Original.ReferenceCode = $"{Input.Bank_Number}";
                GlBankAccount.Original.Description = Input.Bank_Description;
                // The whole input record is serialized as source content, next to the mapped
                // fields.
                GlBankAccount.Source.Content = SerializeToString(Input);
                yield return GlBankAccount.Create();
            }
        }
        protected override IAsyncEnumerable<Bank> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
