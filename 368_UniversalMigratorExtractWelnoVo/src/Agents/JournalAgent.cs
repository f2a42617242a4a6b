/*
 * Converts one legacy journal record into up to two output packets: a GL transaction and a GL
 * activity. The activity is only built when the journal has a deposit id that is found in the
 * deposit cache. Each packet is gated by its own include flag, so either one can be produced
 * without the other. The activity links back to the transaction by sharing the same journal id. It
 * takes its amount and bank account from the cached deposit and its parent from the journal's
 * matter.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class JournalAgent
    : Agent<Journal, Include_Any>
{
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }
    public required Include_GlActivity Include_GlActivity { protected get; init; }
    public required DepositCache Deposits { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Journal Input, QueryExtractorInputContext InputContext)
    {
        // JournalId serves as the Id of both packets and as the activity's GlTransaction
        // reference, which ties the activity to the transaction yielded above.
        string JournalId = GetJournalId(Input.Id);

        if (FlagOptions.IsEnabled(Include_GlTransaction))
        {
            var Packet = new Frame<GlTransactionPacket>()
            {
                Original =
                {
                    Id = JournalId,
                    DisplayOrder = Input.DisplayOrder,
                    Date = Input.Date_Transaction.WithTimeZone(TargetTimeZone.Value),
                }
            };

            yield return Packet.Create();
        }

        // Blank deposit ids are skipped before the cache lookup, so a journal without a deposit
        // yields no activity.
        if (FlagOptions.IsEnabled(Include_GlActivity) && Input.DepositId.IsNotBlank())
        {
            // Only the first cached deposit under the id is used; when the lookup yields nothing,
            // no activity is yielded.
            if (Deposits.ByIds[Input.DepositId].FirstOrDefault() is
                {
                    } Deposit)
            {
                var Packet = new Frame<GlActivityPacket>()
                {
                    Original =
                    {
                        Id = JournalId,
                        DisplayOrder = Input.DisplayOrder,
                        Date = Input.Date_Transaction.WithTimeZone(TargetTimeZone.Value),
                        Amount = Deposit.Amount,
                        Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                        GlBankAccount =
                        {
                            Id = GetBankAccountId(Deposit.BankAccountId)
                        },
                        GlCategory =
                        {
                            Id = GetChartOfAccountId(Input.CategoryId)
                        },
                        GlTransaction =
                        {
                            Id = JournalId
                        }
                    }
                };

                yield return Packet.CreateIfValid()!;
            }
        }
    }
}
