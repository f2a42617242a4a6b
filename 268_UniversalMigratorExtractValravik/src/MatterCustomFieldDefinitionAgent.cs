/*
 * Turns matter custom field definitions from a cached list into custom field definition packets
 * for storage. The base agent gets its items from GetItemsAsync, which returns the cache itself as
 * the async sequence, and passes each item to ConvertItemAsync. That method classifies the field
 * by its control type and requires an Id. It yields at most one packet, and only when the matter
 * custom field definition include is enabled.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using HtmlAgilityPack;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents
{
  internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
  {
    /// <summary>
    /// Checked once per item; when it is not enabled, ConvertItemAsync yields nothing.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// GetItemsAsync returns this cache unchanged, so the cache itself is the async item stream.
    /// </summary>
    public required MatterCustomFieldDefinitionListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
    {
      // Every definition from this agent is attached to the matter table; only the parent type is
      // set, not a parent id.
      var ParentPacketType = MigrationDbContextTables.MatterPacket;
      // Maps each control type to a stored kind, and many input styles collapse onto one kind:
      // vPhone, vFax and vPercentage all become TextLine. Preset drop-downs, preset multi-selects,
      // users and contacts map to a table value instead of a CustomFieldDefinitionPacketKind
      // member. Any control not listed becomes Unknown rather than failing.
      var PacketKind = Input.TypeControl switch
      {
        CustomFieldDefinitionJsonTypeControl.vImageBox => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vInputBox => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vCheckBox => CustomFieldDefinitionPacketKind.CheckBox,
        CustomFieldDefinitionJsonTypeControl.vDateBox => CustomFieldDefinitionPacketKind.Date,
        CustomFieldDefinitionJsonTypeControl.vPresetDropDown => MigrationDbContextTables.CustomFieldPresetPacket,
        CustomFieldDefinitionJsonTypeControl.vTextArea => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionJsonTypeControl.vPresetMulti => MigrationDbContextTables.CustomFieldPresetPacket,
        CustomFieldDefinitionJsonTypeControl.vStatusList => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vNumberBox => CustomFieldDefinitionPacketKind.Number,
        CustomFieldDefinitionJsonTypeControl.vWebSite => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vPhone => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vFax => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vMask => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vInt => CustomFieldDefinitionPacketKind.Integer,
        CustomFieldDefinitionJsonTypeControl.vBinary => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionJsonTypeControl.vTinyLink => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vPercentage => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vLocation => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vRegNum => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vTimeBox => CustomFieldDefinitionPacketKind.Time,
        CustomFieldDefinitionJsonTypeControl.vTimeBox2 => CustomFieldDefinitionPacketKind.Time,
        CustomFieldDefinitionJsonTypeControl.vYesNo => CustomFieldDefinitionPacketKind.CheckBox,
        CustomFieldDefinitionJsonTypeControl.vTinyString => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vTinyString2 => CustomFieldDefinitionPacketKind.TextLine,
        CustomFieldDefinitionJsonTypeControl.vLink => CustomFieldDefinitionPacketKind.WebAddress,
        CustomFieldDefinitionJsonTypeControl.vEmail => CustomFieldDefinitionPacketKind.TextArea,
        CustomFieldDefinitionJsonTypeControl.vDateTime => CustomFieldDefinitionPacketKind.DateTime,
        CustomFieldDefinitionJsonTypeControl.vUser => MigrationDbContextTables.UserPacket,
        CustomFieldDefinitionJsonTypeControl.vContact => MigrationDbContextTables.ContactPacket,
        _ => CustomFieldDefinitionPacketKind.Unknown,
      };
      // Checked before the include flag, so a definition without an Id throws even when packets
      // are disabled.
      var Id = Input.Id ?? throw new NullReferenceException();

      if (Include_MatterCustomFieldDefinition.IsEnabled())
      {
        // Title is asserted non-null and passed through Coalesce. The whole input is serialized
        // into Source, so the raw JSON travels with the packet.
        var Packet = new Frame<CustomFieldDefinitionPacket>
        {
          Original =
          {
            Id = Id,
            Kind = PacketKind,
            Subject = Input.Title!.Coalesce(),
            Parent =
            {
              Type = ParentPacketType,
            },
          },
          Source =
          {
            Content = Serialize(Input),
          },
        }.Create();

        yield return Packet;
      }
    }

    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
      return Cache;
    }
  }
}
