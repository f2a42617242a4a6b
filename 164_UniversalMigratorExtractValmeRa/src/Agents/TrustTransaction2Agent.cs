/*
 * Turns one legacy TrustTransaction2 record into up to two packets, a GlTransaction and then a
 * GlActivity, each only when its include option is enabled. Both packets carry the same ID,
 * status, reference code, subject, description and dates shifted to the target time zone. The
 * activity also links back to the transaction by that ID, to a matter as its parent, and to a GL
 * category and bank account resolved through the GL master cache by the record's GL account
 * reference code.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// Converts legacy TrustTransaction2 records into GlTransaction and GlActivity packets.
/// </summary>
internal class TrustTransaction2Agent : Agent<TrustTransaction2, Include_Any>
{
    /// <summary>
    /// The GlTransaction packet include option.
    /// </summary>
    public required Include_GlTransaction Include_GlTransaction { protected get; init; }

    /// <summary>
    /// The GlActivity packet include option.
    /// </summary>
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    /// <summary>
    /// The GL master cache.
    /// </summary>
    public required GLMasterCache_ByReferenceCode Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransaction2 Input, QueryExtractorInputContext InputContext)
    {
        string TransactionId = GetTrustTransaction2Id(Input.Id);
        PacketStatus TransactionStatus = GetTransactionPacketStatus(Input.TransactionStatus);
        // A reversed record is always marked Suspended, replacing whatever status
        // GetTransactionPacketStatus mapped from TransactionStatus.
        TransactionStatus = Input.IsReversed ? PacketStatus.Suspended : TransactionStatus;

        // True only for Unknown_P or Unknown_Q. Both blocks below require it, so a record of any
        // other type yields no packets at all.
        bool IsInvalidTransactionType = Input.TrustTransaction2Type == TrustTransaction2Type.Unknown_P || Input.TrustTransaction2Type == TrustTransaction2Type.Unknown_Q;

        if (FlagOptions.IsEnabled(Include_GlTransaction) && IsInvalidTransactionType)
        {
            Frame<GlTransactionPacket> GlTransactionFrame = new Frame<GlTransactionPacket>
            {
                Original = new GlTransactionPacket
                {
                    Status = TransactionStatus,
                    Id = TransactionId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
                }
            };

            // The transaction is yielded before the activity, whose GlTransaction ID refers to
            // this same TransactionId.
            yield return GlTransactionFrame.CreateIfValid()!;
        }

        if (FlagOptions.IsEnabled(Include_GlActivity) && IsInvalidTransactionType)
        {
            // Fallbacks for when no master is found: nameof yields the literal text "MinValue", so
            // both IDs become that string.
            string? GLMasterId = nameof(Int64.MinValue);
            string? GlBankAccountId = nameof(Int64.MinValue);

            // Takes the first cached master for the account reference code, or null when that
            // lookup holds none.
            GLMaster? GLMaster = Cache.ByIds[Input.GLAccountReferenceCode].FirstOrDefault();

            if (GLMaster is not null)
            {
                GLMasterId = GetGLMasterId(GLMaster.Id);
                // The bank account reuses the master's ID only when the master has a bank type. A
                // master of type None keeps the fallback, while its category ID is still set.
                GlBankAccountId = GLMaster.GLBankType != GLBankType.None ? GLMasterId : GlBankAccountId;
            }

            // Amount negates Total_Override and treats null as zero: 150.00 becomes -150.00, and a
            // missing override becomes 0.
            Frame<GlActivityPacket> GlActivityFrame = new Frame<GlActivityPacket>
            {
                Original = new GlActivityPacket
                {
                    Status = TransactionStatus,
                    Id = TransactionId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Amount = Input.Total_Override.GetValueOrDefault() * decimal.MinusOne,
                    Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                    GlBankAccount = { Id = GlBankAccountId },
                    GlCategory = { Id = GLMasterId },
                    GlTransaction = { Id = TransactionId },
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
                }
            };

            yield return GlActivityFrame.CreateIfValid()!;
        }
    }
}
