/*
 * Turns interest-bearing deposit groups into general-ledger activity frames, one per investment
 * transaction, each tied to the group's matter. GetItemsAsync supplies the groups by returning the
 * Cache query unchanged, and ConvertItemAsync maps one group at a time. No frames come out while
 * the GL activity include is disabled, and each frame carries the serialized raw transaction as
 * its source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    class MatterInterestBearingDepositTransactionAgent
        : Agent<InterestBearingDepositResponseJson, Include_Any>
    {
        /// <summary>
        /// Checked once per group: when it is disabled, ConvertItemAsync yields nothing for that
        /// group.
        /// </summary>
        public required Include_GlActivity Include_GlActivity
        {
            protected get;
            init;
        }
        public required MatterInterestBearingDepositAccountDetailsQuery Cache
        {
            protected get;
            init;
        }

        /// <summary>
        /// Lazily yields one result per transaction in the group, so a null or empty transaction
        /// list gives an empty sequence.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(InterestBearingDepositResponseJson Group, QueryExtractorInputContext InputContext)
        {
            string matterId = GetMatterId(Group.MatterId);
            string parentContext = MigrationDbContextTables.MatterPacket;

            if (Include_GlActivity.IsEnabled())
            {
                // For each investment transaction
                foreach (var item in Group.InvestmentTransactionList.EmptyIfNull())
                {
                    // Amount is the net of the two columns: a deposit of 500 and a withdrawal of 0
                    // gives 500, while 0 and 200 gives -200. A missing transaction Id becomes an
                    // empty string before it is combined with the matter id, and Parent points at
                    // the matter packet.
                    Frame<GlActivityPacket> frame = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, item.Id ?? ""),
                            Kind = Convert_TransactionTypeId_To_GlActivityType(item.TransactionTypeId),
                            ReferenceCode = item.TransactionNumber ?? "",

                            Description = item.Reason ?? "",
                            Date = item.TransactionDate,

                            Amount = item.AmountDeposit - item.AmountWithdrawal,

                            Parent = PolymorphicIds.From(matterId, parentContext),

                            GlBankAccount = { Id = item.BankAccountGUID ?? "" },
                            GlCategory = { Id = StaticData.GlCategoryNames.InterestBearingAccounts },

                            Created = { At = item.EntryDate },
                        },

                        Source = { Content = Serialize(item) }
                    };

                    yield return frame.CreateIfValid();
                }
            }
        }

        protected override IAsyncEnumerable<InterestBearingDepositResponseJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
