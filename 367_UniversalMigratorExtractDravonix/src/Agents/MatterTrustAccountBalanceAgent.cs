/*
 * Turns each matter trust account balance into a single general-ledger activity packet when its
 * include flag is on. The packet keeps the balance record's own id, uses the balance as its
 * amount, and is attached to the matter packet of the same matter id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class MatterTrustAccountBalanceAgent: Agent<MatterTrustAccountBalance, Include_Any>
    {
        protected override async IAsyncEnumerable<dynamic> ConvertItemAsync(MatterTrustAccountBalance Input, QueryExtractorInputContext InputContext)
        {
            var itemId = $"{Input.Id}";

            if (Include_MatterTrustAccountBalance.IsEnabled())
            {
                // The parent pairs the matter id with the matter packet table, linking this
                // activity to the packet that the matter agent emits.
                var packet = new Frame<GlActivityPacket>
                {
                    Original =
                    {
                        Id = itemId,

                        Amount = Input.Balance,

                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    },
                }.Create();

                yield return packet;
            }
        }

        public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }
    }
