/*
 * Turns one legacy general-ledger row into up to two output frames: a transaction header and a
 * signed activity line. Each frame is emitted only when its own include switch is on. Both frames
 * carry the same derived transaction id, and the activity frame also points back to it through its
 * GlTransaction link, so the two can be joined. Each frame also stores the serialized raw row as
 * its source content.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class GLTransactionAgent : Agent<GLTransaction, Include_Any>
{
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GLTransaction Input, QueryExtractorInputContext InputContext)
    {
        // This id is computed once so that the header frame, the activity frame and the activity's
        // back-reference all use the same value.
        string? TransactionId = GetGLTransactionId(Input.Id);

        if(Include_GlTransaction.IsEnabled())
        {
            yield return new Frame<GlTransactionPacket>
            {
                Original =
                {
                    Id = TransactionId,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = Input.ReferenceTo,
                    Description = Input.Description,
                    Date = Input.TransDate,
                },
                Source = { Content = SerializeToString(Input) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
        }

        if(Include_GlActivity.IsEnabled())
        {
            // Debits become negative and credits stay positive. A null amount stays null after the
            // multiply and is dropped before summing. So a debit of 30 with a credit of 10 gives
            // -20, and a debit of 50 with no credit gives -50.
            int DebitMultiplier = -1;
            decimal Amount = new decimal?[]
            {
                Input.DebitAmount * DebitMultiplier,
                Input.CreditAmount,
            }.WhereIsNotNull().Sum();

            yield return new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = TransactionId,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = Input.ReferenceTo,
                    Description = Input.Description,
                    Date = Input.TransDate,
                    Amount = Amount,
                    GlBankAccount = { Id = GetBankAccountId(Input.BankAccountId) },
                    GlCategory = { Id = GetChartOfAccountId(Input.CategoryId) },
                    GlTransaction = { Id = TransactionId }
                },
                Source = { Content = SerializeToString(Input) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
        }
    }
}
