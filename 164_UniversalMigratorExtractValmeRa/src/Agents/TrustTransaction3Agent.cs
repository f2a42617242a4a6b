/*
 * Maps one legacy TrustTransaction3 record to a GlTransaction packet and then a GlActivity packet,
 * each gated by its own include option, in the same way as TrustTransaction2Agent. The one
 * difference is the type test: packets are produced only for Unknown_C. Both packets share an ID
 * and status derived from the record, and the activity points to that transaction. The activity's
 * GL category and bank account come from the GL master found in the cache under the record's GL
 * account reference code.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// Converts legacy TrustTransaction3 records into GlTransaction and GlActivity packets.
/// </summary>
internal class TrustTransaction3Agent : Agent<TrustTransaction3, Include_Any>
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
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransaction3 Input, QueryExtractorInputContext InputContext)
    {
        string TransactionId = GetTrustTransaction3Id(Input.Id);
        PacketStatus TransactionStatus = GetTransactionPacketStatus(Input.TransactionStatus);
        // Reversal overrides the mapped status: any reversed record becomes Suspended.
        TransactionStatus = Input.IsReversed ? PacketStatus.Suspended : TransactionStatus;

        // Only Unknown_C passes. Every other type skips both packets, so the record yields
        // nothing.
        bool IsInvalidTransactionType = Input.TrustTransaction3Type == TrustTransaction3Type.Unknown_C;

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

            // Yielded first, so a consumer sees the transaction before the activity that
            // references its ID.
            yield return GlTransactionFrame.CreateIfValid()!;
        }

        if (FlagOptions.IsEnabled(Include_GlActivity) && IsInvalidTransactionType)
        {
            // Default IDs when the cache has no match. nameof(Int64.MinValue) is the string
            // "MinValue", not a number.
            string? GLMasterId = nameof(Int64.MinValue);
            string? GlBankAccountId = nameof(Int64.MinValue);

            // FirstOrDefault picks the first master listed for this reference code, or null if
            // there is none, and the defaults then stay.
            GLMaster? GLMaster = Cache.ByIds[Input.GLAccountReferenceCode].FirstOrDefault();

            if (GLMaster is not null)
            {
                GLMasterId = GetGLMasterId(GLMaster.Id);
                // The category always takes the master's ID once a master is found. The bank
                // account takes it only when GLBankType is not None.
                GlBankAccountId = GLMaster.GLBankType != GLBankType.None ? GLMasterId : GlBankAccountId;
            }

            // The sign is flipped and a null Total_Override counts as 0, so an override of 75.50
            // is stored as -75.50.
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
