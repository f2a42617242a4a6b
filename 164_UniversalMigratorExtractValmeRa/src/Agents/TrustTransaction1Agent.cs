/*
 * Converts each trust transaction into a GL transaction packet and a GL activity packet, each
 * behind its own include flag. Only some transaction types are carried over, and both packets
 * share the same id and status. The activity resolves its GL category and bank account through a
 * cache of GL masters keyed by reference code, and it points back at the GL transaction by the
 * shared id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class TrustTransaction1Agent : Agent<TrustTransaction1, Include_Any>
{
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    public required GLMasterCache_ByReferenceCode Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransaction1 Input, QueryExtractorInputContext InputContext)
    {
        // Both packets use this id, so the activity's GlTransaction reference matches the
        // transaction packet built below.
        string TrustTransaction1Id = GetTrustTransaction1Id(Input.Id);
        PacketStatus TrustTransaction1Status = GetTransactionPacketStatus(Input.TransactionStatus);

        // A reversed transaction is marked garbage whatever its transaction status maps to.
        TrustTransaction1Status = Input.IsReversed ? PacketStatus.Garbage : TrustTransaction1Status;

        // Because && binds tighter than ||, the last clause reads as CheckDeposit with a subtype
        // other than Unknown_2. Transfers between trust accounts and e-transfer deposits always
        // qualify, while invoice payments qualify only in the regular period.
        bool IncludeInCommonPlaceTransaction = Input.TrustTransaction1Type is TrustTransaction1Type.TrustToTrustTransfer or TrustTransaction1Type.ETransferDeposit
            || (Input.TrustTransaction1Type is TrustTransaction1Type.InvoicePayment && Input.TrustTransactionPeriod is TrustTransactionPeriod.Regular)
            || Input.TrustTransaction1Type is TrustTransaction1Type.CheckDeposit && Input.TrustTransactionSubType is not TrustTransactionSubType.Unknown_2;

        if (Include_GlTransaction.IsEnabled() && IncludeInCommonPlaceTransaction)
        {
            Frame<GlTransactionPacket> Entity = new()
            {
                Status = TrustTransaction1Status,
                Id = TrustTransaction1Id,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
                Description = Input.Description,
                Date = Input.Date.WithTimeZone(await TargetTimeZone),
                Created = { At = Input.Created_At.WithTimeZone(await TargetTimeZone) },
                Updated = { At = Input.Updated_At.WithTimeZone(await TargetTimeZone) },
            };

            yield return Entity.CreateIfValid();
        }

        if (Include_GlActivity.IsEnabled() && IncludeInCommonPlaceTransaction)
        {
            // Both ids stay "Unknown" when no GL master is found for the account reference code.
            string GlCategoryId = "Unknown";
            string GlBankAccountId = "Unknown";

            // Takes the first GL master listed under the transaction's GL account reference code,
            // or null when that lookup yields none.
            GLMaster? GlMaster = Cache.ByIds[Input.GLAccountReferenceCode].FirstOrDefault();

            if (GlMaster is not null)
            {
                GlCategoryId = GetGLMasterId(GlMaster.Id);

                // Only a bank-type GL master also serves as the bank account, and it reuses the
                // category id. A non-bank master leaves the bank account as "Unknown".
                if (GlMaster.GLBankType is not GLMasterGLBankType.NotBank)
                {
                    GlBankAccountId = GlCategoryId;
                }
            }

            // The amount flips the sign of the override total, which is treated as zero when
            // missing: 250 becomes -250. The parent is the transaction's matter.
            Frame<GlActivityPacket> Entity = new()
            {
                Status = TrustTransaction1Status,
                Id = TrustTransaction1Id,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
                Description = Input.Description,
                Date = Input.Date.WithTimeZone(await TargetTimeZone),
                Amount = (Input.Total_Override ?? 0) * -1,
                Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                GlBankAccount = { Id = GlBankAccountId },
                GlCategory = { Id = GlCategoryId },
                GlTransaction = { Id = TrustTransaction1Id },
                Created = { At = Input.Created_At.WithTimeZone(await TargetTimeZone) },
                Updated = { At = Input.Updated_At.WithTimeZone(await TargetTimeZone) },
            };

            yield return Entity.CreateIfValid();
        }
    }
}
