/*
 * Converts each legacy document category into a document category packet when
 * Include_DocumentCategory is enabled, and yields nothing otherwise. The Id is resolved before the
 * flag is checked, and the packet gets status, Id and subject before metadata is attached and
 * Create builds it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LorraVex;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    //Platform DocumentCategory
    internal class DocumentCategoryAgent: Agent<UniversalMigrator.Extract.LorraVex.Legacy.DocumentCategory, Include_Any>
    {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.LorraVex.Legacy.DocumentCategory Input, QueryExtractorInputContext InputContext)
        {
            string Id;
            // A null source Id is replaced by a new Guid string, so the packet always has an Id,
            // though that Id changes each time the same row is converted.
            Id = Input.Id ?? Guid.NewGuid().ToString();
            if (FlagOptions.IsEnabled(Include_DocumentCategory))
            { 
                Frame<DocumentCategoryPacket> DocumentCategoryPacket;
                DocumentCategoryPacket = new Frame<DocumentCategoryPacket>();
                //RawValue: Input.IsActive
                //Converted
                //Previous Values: True, False
                DocumentCategoryPacket.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
                DocumentCategoryPacket.Original.Id = Id;
                //RawValue: Input.Subject
                DocumentCategoryPacket.Original.Subject = Input.Subject;
                DocumentCategoryPacket = AgentExtensions.WithMeta(DocumentCategoryPacket, Input).Create();
                yield return DocumentCategoryPacket;
            }
            else
                yield break;
        }
    }
}
