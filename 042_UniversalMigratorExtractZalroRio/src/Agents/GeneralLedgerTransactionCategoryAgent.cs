/*
 * Converts one legacy general-ledger transaction category into a GL category packet, but only when
 * the GL category include is enabled; otherwise nothing is yielded. Archived input becomes
 * Archived status, anything else Open.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class GeneralLedgerTransactionCategoryAgent : Agent<GeneralLedgerTransactionCategory, Include_Any>
{
    public required Include_GlCategory Include_GlCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (GeneralLedgerTransactionCategory Input, QueryExtractorInputContext InputContext)
    {
        var PacketId = $"{Input.Id}";

        if (Include_GlCategory.IsEnabled())
        {
            PacketStatus PacketStatus = (Input.IsArchived ? PacketStatus.Archived : PacketStatus.Open);
            // The subject label is picked from the input's Subjects values through the base
            // agent's GetLanguageValue.
            var SubjectLabel = GetLanguageValue(Input.Subjects);

            var Packet = new Frame<GlCategoryPacket>();
            Packet.Original.Status = PacketStatus;
            Packet.Original.Id = PacketId;
            Packet.Original.ReferenceCode = Input.ReferenceCode;
            Packet.Original.Subject = SubjectLabel;

            // CreateIfValid turns the filled-in frame into the yielded packet.
            yield return Packet.CreateIfValid();
        }
    }
}
