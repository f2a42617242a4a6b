/*
 * Turns each distinct law code from the shared cache into a calendar entry category packet,
 * emitted only when that include is enabled. GetItemsAsync supplies the inputs, and
 * ConvertItemAsync maps each one to a single packet whose Id and ReferenceCode both come from the
 * law code's ReferenceCode.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class CalendarEntryCategoryAgent : Agent<LawCode, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required WhatCache Whats { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LawCode Input, QueryExtractorInputContext InputContext)
    {
        // The reference code doubles as the packet Id, so law codes sharing a reference code
        // produce packets with the same Id.
        string Id = Input.ReferenceCode.NullAsEmpty();
        if (Include_CalendarEntryCategory.IsEnabled())
        {
            Frame<CalendarEntryCategoryPacket> Packet = new()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode.NullAsEmpty(),
                    Subject = Input.Subject.NullAsEmpty()
                }
            };
            Frame<CalendarEntryCategoryPacket> Target = Packet.Create();
            yield return Target;
        }
    }

    /// <summary>
    /// Takes only the first entry of each group in Whats.ByIds, so each cached id yields one law
    /// code.
    /// </summary>
    protected override IAsyncEnumerable<LawCode> GetItemsAsync(CancellationToken Token)
        => Whats.ByIds.Select(x => x.First()).ToAsyncEnumerable();
}
