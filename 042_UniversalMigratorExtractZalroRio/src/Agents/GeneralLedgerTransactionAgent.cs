/*
 * Splits each general ledger transaction into up to two packets, each behind its own include
 * switch. A GlTransactionPacket holds the subject and transaction date, and a GlActivityPacket
 * holds the amount, bank account, category and matter parent. Both packets use the same string id,
 * and the activity's GlTransaction field carries that id, linking the two.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class GeneralLedgerTransactionAgent : Agent<GeneralLedgerTransaction, Include_Any>
{
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }
    public required Include_GlActivity    Include_GlActivity    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GeneralLedgerTransaction Input, QueryExtractorInputContext InputContext)
    {
        var id = $@"{Input.Id}";
        if (Include_GlTransaction.IsEnabled(false))
        {
            var gl = new Frame<GlTransactionPacket>
            {
                Original =
                {
                    Id      = id,
                    Subject = Input.Subject,
                    Date    = Input.TransactionDate.WithTimeZone(TargetTimeZone.Value)
                }
            }.CreateIfValid();
            yield return gl;
        }

        if (Include_GlActivity.IsEnabled(false))
        {
            // With only one candidate, the matter id and its packet table either pass through or
            // come back blank, and Parent is built from whichever pair is returned.
            var (matterId, packetName) = PolymorphicIds.FirstValidOrBlank(
            [
                ($@"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
            ]);

            // The activity date comes from Input.Date, while the transaction packet uses
            // Input.TransactionDate.
            var ac = new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = id, Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Amount = Input.Amount,
                    Parent = PolymorphicIds.From(matterId, packetName),
                    GlBankAccount =
                    {
                        Id = $@"{Input.BankAccountId}"
                    },
                    GlCategory =
                    {
                        Id = $@"{Input.CategoryId}"
                    },
                    GlTransaction =
                    {
                        Id = id
                    }
                }
            }.CreateIfValid();
            yield return ac;
        }
    }
}
