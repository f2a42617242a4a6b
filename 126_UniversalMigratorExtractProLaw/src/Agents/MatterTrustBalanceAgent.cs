/*
 * Turns each matter trust balance row into one general-ledger activity packet with the
 * trust-balance subject. The packet is linked to its matter packet as parent and to its bank
 * account by id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

class MatterTrustBalanceAgent : Agent<MatterTrustBalance, Include_MatterTrustAccountBalance> {
  protected override async IAsyncEnumerable<object> ConvertItemAsync (MatterTrustBalance Input, QueryExtractorInputContext InputContext) {

    // The packet reuses the row's Id, so its identity follows the source row, and it carries the
    // balance as its Amount.
    Frame<GlActivityPacket> Output = new Frame<GlActivityPacket>() {
        Original = {
          Id = Input.Id,
          Subject = GlActivityPacketSubjects.TrustAccountBalance,
          Amount = Input.Balance,
          Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
          GlBankAccount = { Id = Input.AccountId },
        }
    };
    yield return Output.Create();
  }

}
