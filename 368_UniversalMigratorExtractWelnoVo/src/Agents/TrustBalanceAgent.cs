/*
 * Turns legacy trust balance rows into general-ledger activity, emitting at most one packet per
 * matter, for its latest balance, and nothing for the other rows.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class TrustBalanceAgent : Agent<Legacy.TrustBalance, Include_Any>
{
   required public Include_GlActivity Include_GlActivity { protected get; init; }

   required public TrustBalanceCache_ByMatterId TrustBalances { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.TrustBalance Input, QueryExtractorInputContext InputContext)
   {
      var Id = GetTrustBalanceId(Input.Id);

      // Fetches every balance for this row's matter. MaxBy returns the first row with the greatest
      // Date, so when two rows share a date only that first row emits.
      var LastTrustBalanceByTimestamp =
         TrustBalances.ByIds[Input.MatterId].MaxBy(x => x.Date);

      if ((Include_GlActivity.IsEnabled()) && (Input == LastTrustBalanceByTimestamp))
      {
         var Out = Frame.Create<GlActivityPacket>(x =>
         {
            x.Original.Id = Id;
            x.Original.Kind = GlActivityKind.TrustBalance;
            x.Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);
            // A missing amount becomes the type's default value rather than failing.
            x.Original.Amount = Input.Amount.GetValueOrDefault();

            x.Original.Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket);
         });

         yield return Out;
      }
   }
}
