/*
 * Turns trust ledger groups into general-ledger activity frames, one per trust ledger entry of the
 * group's matter, filed under the trust accounts category. GetItemsAsync supplies the groups by
 * returning the Cache query unchanged. ConvertItemAsync maps each group, looking up each entry's
 * payment type in PaymentTypeCache to fill the subject. Output only appears while the GL activity
 * include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    class MatterTrustTransactionAgent : Agent<TrustResponseJson, Include_Any>
    {
        public required Include_GlActivity Include_GlActivity { protected get; init; }
        public required MatterTrustAccountDetailsQuery Cache { protected get; init; }
        /// <summary>
        /// Read only through its ById lookup, which is keyed by the payment type GUID.
        /// </summary>
        public required PaymentTypeCache PaymentTypeCache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustResponseJson Group, QueryExtractorInputContext InputContext)
        {
            string matterId = GetMatterId(Group.Matter_Id);
            string parentContext = MigrationDbContextTables.MatterPacket;

            if (Include_GlActivity.IsEnabled())
            {
                // For each trust transaction
                foreach (var item in Group.TrustLedgerMatterList.EmptyIfNull())
                {
                    // A failed lookup leaves paymentType null, so Subject falls back to an empty
                    // string and the entry is still converted.
                    PaymentTypeCache.ById.TryGetValue(item.PaymentTypeGUID, out var paymentType);

                    // Uses the same net rule as deposits: a deposit of 0 and a withdrawal of 300
                    // gives an Amount of -300. The Id is built from the matter id and the
                    // transaction item GUID, with an empty string used when the GUID is missing.
                    Frame<GlActivityPacket> frame = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, item.TransactionItemGUID ?? ""),
                            Kind = Convert_MatterTrustTransactionType_To_GlActivityType(item.TransactionType),
                            ReferenceCode = item.TransactionNumber ?? "",

                            Subject = paymentType?.NameFull ?? "",
                            Description = item.TransactionDescription ?? "",
                            Date = item.TransactionDate,

                            Amount = item.AmountDeposit - item.AmountWithdrawal,
                            
                            Parent = PolymorphicIds.From(matterId, parentContext),

                            GlBankAccount = { Id = item.AccountGUID ?? "" },
                            GlCategory = { Id = StaticData.GlCategoryNames.TrustAccounts },
                            
                            Created = { At = item.EntryDate },
                        },

                        Source = { Content = Serialize(item) }
                    };

                    yield return frame.CreateIfValid();
                }
            }
        }

        protected override IAsyncEnumerable<TrustResponseJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
