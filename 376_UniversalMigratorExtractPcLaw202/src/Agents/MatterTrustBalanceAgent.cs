/*
 * Emits one GL activity packet for each matter trust balance, with the balance total as its amount
 * and the matter packet as its parent.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using static UniversalMigrator.Extract.PcLaw2021.SourceText;
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class MatterTrustBalanceAgent : Agent<MatterTrustBalance,
    Include_MatterTrustAccountBalance>
{
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterTrustBalance Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet id is the bare matter id, the same value used for the parent, with no
        // aggregate suffix. The description is the fixed text from ase().
        yield return new Frame<GlActivityPacket>
            {
                Original =
                {
                    Id = $"{Input.MatterId}",
                    Description = ase(),
                    Amount = Input.Total,
                    Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)
                }
            }
            .CreateIfValid();
    }
}
