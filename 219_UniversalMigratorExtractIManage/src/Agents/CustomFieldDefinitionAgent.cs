/*
 * Builds one custom-field definition for each id in CustomColumns.All when the include setting is
 * enabled. GetItemsAsync finds a caption for each column from two caption caches, maps the column
 * kind to a definition kind, and yields a created Frame whose parent type is the document-file
 * packet. ConvertItemAsync passes each item through unchanged, so the agent's output is what
 * GetItemsAsync yields.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents;

internal class CustomFieldDefinitionAgent : Agent<object, Include_Any>
{
    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
    public required CaptionCache_ByKind_ByLanguageId CaptionCache1 { protected get; init; }
    public required CaptionCache_ByKind CaptionCache2 { protected get; init; }

    /// <summary>
    /// Yields the input unchanged, with no conversion.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        ImmutableArray<int> Ids = CustomColumns.All.Keys;

        foreach (int Id in Ids)
        {
            // Checked again for each id; when disabled, the loop yields nothing at all.
            if (!Include_DocumentFileCustomFieldDefinition.IsEnabled(false))
            {
                continue;
            }

            int LanguageId = 1033;

            CaptionKind CaptionKind = CaptionKinds.FromCustomTableId(Id);

            // Looks up by kind and language first and falls back to the kind-only cache; Caption
            // is null when both give nothing.
            Caption? Caption = (CaptionCache1.ByIds[(CaptionKind, LanguageId)].FirstOrDefault() ?? CaptionCache2.ByIds[CaptionKind].FirstOrDefault());

            // The subject is the caption's subject unless that is missing or blank, in which case
            // it is the kind's name.
            string Subject = new string?[] { Caption?.Subject, $"{CaptionKind}" }.WhereIsNotBlank().Coalesce();

            string ParentTypeId = MigrationDbContextTables.DocumentFilePacket;

            // All three picklist kinds map to the preset packet, and any kind not listed maps to
            // Unknown.
            string KindId = CustomColumns.GetKind(Id) switch
            {
                CustomColumnKind.Picklist1 => MigrationDbContextTables.CustomFieldPresetPacket,
                CustomColumnKind.Picklist2 => MigrationDbContextTables.CustomFieldPresetPacket,
                CustomColumnKind.Picklist3 => MigrationDbContextTables.CustomFieldPresetPacket,
                CustomColumnKind.String => CustomFieldDefinitionPacketKind.TextLine,
                CustomColumnKind.Double => CustomFieldDefinitionPacketKind.Number,
                CustomColumnKind.DateTime => CustomFieldDefinitionPacketKind.DateTime,
                CustomColumnKind.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
                _ => CustomFieldDefinitionPacketKind.Unknown
            };

            // The column id goes through AgentHelpers.GetCustomId instead of being used as it
            // stands.
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = AgentHelpers.GetCustomId(Id),
                    Kind = KindId,
                    Subject = Subject,
                    Parent =
                    {
                        Type = ParentTypeId,
                    }
                }
            }.Create();
        }
    }
}
