/*
 * Turns each legacy RateClass record into one RateClassPacket frame, but only when the
 * Include_RateClass flag is enabled. An active record maps to Active status and any other record
 * maps to Inactive.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(RateClass Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_RateClass))
            yield return new Frame<RateClassPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                        Id = Id,
                        ReferenceCode = Input.DisplayNumber ?? a.cb.vt(),
                        Subject = Input.Subject ?? a.cb.vt()
                    }
                }
                .WithMeta(Input)
                .Create();
    }
}
