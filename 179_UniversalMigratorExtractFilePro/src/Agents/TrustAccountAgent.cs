/*
 * Converts each legacy trust account record into a GlActivityPacket frame attached to its matter,
 * emitted only when Include_MatterTrustAccountBalance is enabled. Both dates are moved into the
 * target time zone, and the parent link is built from the matter id together with the MatterPacket
 * table.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class TrustAccountAgent : Agent<TrustAccount, Include_Any>
{
    public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustAccount Input, QueryExtractorInputContext InputContext)

    {
        // Unlike the other agents here there is no random fallback; the id is just Input.Id
        // formatted as text, so a null Id becomes an empty string.
        string id = $"{Input.Id}";
        if (FlagOptions.IsEnabled(Include_MatterTrustAccountBalance, false))
        {
            // No Source content is set on this frame, unlike the template and user agents.
            yield return new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Amount = Input.Amount,
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                    GlBankAccount = { Id = Input.GlBankId },
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) }
                }
            }.Create();
        }
    }
}
