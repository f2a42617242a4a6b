/*
 * Turns one fee judgment record into fee activity packets, one for each of its five amounts:
 * principal, interest, fees, costs and other. Every packet belongs to the judgment's matter. Each
 * one reuses the judgment's reference code, description and date, with the date converted to the
 * target time zone. Nothing is produced unless the fee-activity include is switched on.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class FeeJudgmentAgent : Agent<FeeJudgment, Include_Any>
{
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeJudgment Input, QueryExtractorInputContext InputContext)
    {
        string BaseId = GetFeeJudgmentId(Input.Id);


        // The default is false, so an unset include makes this agent yield nothing for every
        // judgment.
        if (FlagOptions.IsEnabled(Include_FeeActivity, Default: false))
        {
            var Items = new[]
            {
                (FeeJudgmentPrincipal, Input.Principal),
                (FeeJudgmentInterest, Input.Interest),
                (FeeJudgmentFees, Input.Fees),
                (FeeJudgmentCosts, Input.Costs),
                (FeeJudgmentOther, Input.Other),
            };

            // A null amount still yields a packet, with its total overridden to 0. Each judgment
            // therefore always gives exactly five packets, and each packet's id is built from its
            // subject and the shared base id.
            foreach ((string Subject, decimal? Total) in Items)
            {
                string Id = UniversalMigrator.Storage.Frame.PrefixId(Subject, BaseId);

                var Frame = new Frame<FeeActivityPacket>
                {
                    Original =
                    {
                        Status = PacketStatus.Normal,

                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,

                        Subject = Subject,
                        Description = Input.Description,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Total = { Override = Total ?? 0 },
                        Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                    },
                };

                // The template id is the subject string itself, which ties each packet to the
                // template keyed by that subject.
                Frame.Original.FeeActivityTemplate.Id = Subject;

                yield return Frame.Create();
            }
        }
    }
}
