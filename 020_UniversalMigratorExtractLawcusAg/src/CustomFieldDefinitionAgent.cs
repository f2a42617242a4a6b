/*
 * Turns cached custom field definitions into migration packets, one group at a time. GetItemsAsync
 * streams the groups held by the cache. For each group, ConvertItemAsync reads only its first
 * definition and maps the key's parent type to the contact or matter table. A divider becomes a
 * category packet. Any other type becomes a definition packet, plus one preset packet per distinct
 * option and one participation packet per group name linking it to a category. Each kind of packet
 * is emitted only when its contact or matter include option accepts the parent type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// Each input item is a group keyed by the parent type and a string, as supplied by the cache's
/// ByIds.
/// </summary>
internal class CustomFieldDefinitionAgent : Agent<IGrouping<(CustomFieldDefinitionJsonParentType, string), CustomFieldDefinitionJson>, Include_Any>
{
   #region Engine Options

   /// <summary>
   /// These options are set through object initializers. Each contact and matter pair below gates
   /// one kind of packet in ConvertItemAsync.
   /// </summary>
   public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

   public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

   public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }

   public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

   public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

   public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

   public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

   public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

   #endregion

   /// <summary>
   /// Supplies the grouped definitions that GetItemsAsync streams.
   /// </summary>
   public required CustomFieldDefinitionApiCache Cache { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<(CustomFieldDefinitionJsonParentType, string), CustomFieldDefinitionJson> GroupInput, QueryExtractorInputContext InputContext)
   {
      // Only the first definition of the group is read, so any further entries under the same key
      // produce nothing.
      var CustomFieldDefinitionJson = GroupInput.First();
      var ParentType = GroupInput.Key.Item1 switch
      {
         CustomFieldDefinitionJsonParentType.CONTACT => MigrationDbContextTables.ContactPacket,
         CustomFieldDefinitionJsonParentType.MATTER => MigrationDbContextTables.MatterPacket,
      };
      // The id comes from the name and the parent table. Applying the same helper to a group name
      // in the participation step therefore yields the id of the category packet emitted for a
      // divider of that name.
      var CustomFieldDefinitionId = AgentHelpers.GetDynamicCustomFieldId(CustomFieldDefinitionJson.Name, ParentType);
      // The serialized JSON becomes the source content of category and definition packets; preset
      // and participation packets carry none.
      var CustomFieldDefinitionJsonAsString = Serialize(CustomFieldDefinitionJson);

      if (CustomFieldDefinitionJson.Type == CustomFieldDefinitionJsonType.DIVIDER)
      {
         // Both the contact and the matter option are asked about the same ParentType, and either
         // one accepting it is enough.
         if (Include_ContactCustomFieldCategory.Includes_Parent(ParentType) || Include_MatterCustomFieldCategory.Includes_Parent(ParentType))
         {
            var CustomFieldCategoryPacket = new Frame<CustomFieldCategoryPacket>
            {
               Original =
               {
                  Id = CustomFieldDefinitionId,
                  Subject = CustomFieldDefinitionJson.Name.Coalesce(),
                  Parent = { Type = ParentType }
               },
               Source = { Content = CustomFieldDefinitionJsonAsString }
            }.Create();

            yield return CustomFieldCategoryPacket;
         }
      }
      else
      {
         if (Include_ContactCustomFieldDefinition.Includes_Parent(ParentType) || Include_MatterCustomFieldDefinition.Includes_Parent(ParentType))
         {
            // Plain field types map to packet kinds. Select, user, contact and matter types map to
            // table values instead, and any unlisted type becomes Unknown.
            var customFieldDefinitionPacketKind = CustomFieldDefinitionJson.Type switch
            {
               CustomFieldDefinitionJsonType.TEXT_LINE => CustomFieldDefinitionPacketKind.TextLine,
               CustomFieldDefinitionJsonType.TEXT_AREA => CustomFieldDefinitionPacketKind.TextArea,
               CustomFieldDefinitionJsonType.DATE => CustomFieldDefinitionPacketKind.Date,
               CustomFieldDefinitionJsonType.CHECKBOX => CustomFieldDefinitionPacketKind.CheckBox,
               CustomFieldDefinitionJsonType.SELECT => MigrationDbContextTables.CustomFieldPresetPacket,
               CustomFieldDefinitionJsonType.EMAIL => CustomFieldDefinitionPacketKind.EmailAddress,
               CustomFieldDefinitionJsonType.NUMBER => CustomFieldDefinitionPacketKind.Integer,
               CustomFieldDefinitionJsonType.USER => MigrationDbContextTables.UserPacket,
               CustomFieldDefinitionJsonType.CONTACT => MigrationDbContextTables.ContactPacket,
               CustomFieldDefinitionJsonType.MATTER => MigrationDbContextTables.MatterPacket,
               _ => CustomFieldDefinitionPacketKind.Unknown
            };

            // A definition flagged IsDefault is marked GLOBAL and any other PRIVATE; IsRequired is
            // copied as is.
            var CustomFieldDefinitionPacket = new Frame<CustomFieldDefinitionPacket>
            {
               Original =
               {
                  Id = CustomFieldDefinitionId,
                  Kind = customFieldDefinitionPacketKind,
                  Subject = CustomFieldDefinitionJson.Name.Coalesce(),
                  Required = CustomFieldDefinitionJson.IsRequired,
                  Visibility = CustomFieldDefinitionJson.IsDefault ? CustomFieldDefinitionPacketVisibility.GLOBAL : CustomFieldDefinitionPacketVisibility.PRIVATE,
                  Parent = { Type = ParentType }
               },
               Source = { Content = CustomFieldDefinitionJsonAsString }
            }.Create();

            yield return CustomFieldDefinitionPacket;
         }

         if (Include_ContactCustomFieldPreset.Includes_Parent(ParentType) || Include_MatterCustomFieldPreset.Includes_Parent(ParentType))
         {
            // The options come from one comma-separated string. For example, "Red, Blue,,Red "
            // splits to "Red", " Blue" and "Red ", trims to Red, Blue and Red, and deduplicates to
            // Red and Blue, so two preset packets are made.
            var Options = CustomFieldDefinitionJson.Option.Coalesce()
                                                   .SplitComma(StringSplitOptions.RemoveEmptyEntries)
                                                   .Select(x => x.Trim())
                                                   .WhereIsNotBlank()
                                                   .Distinct()
                                                   .ToList();

            foreach (var Option in Options)
            {
               // Preset ids combine the definition id with the option text, so deduplicating first
               // keeps the same inputs from reaching AggregateId twice.
               var CustomFieldPresetPacket = new Frame<CustomFieldPresetPacket>
               {
                  Original =
                  {
                     Id = Frame.AggregateId(CustomFieldDefinitionId, Option),
                     Subject = Option,
                     CustomFieldDefinition = { Id = CustomFieldDefinitionId }
                  }
               }.Create();

               yield return CustomFieldPresetPacket;
            }
         }

         if (Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(ParentType) || Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(ParentType))
         {
            // Each group name links this definition to a category, giving one participation packet
            // per name.
            foreach (var Group in CustomFieldDefinitionJson.Groups.EmptyIfNull())
            {
               // The participant is this definition. The category id is built from the group name
               // by the same helper used for divider ids.
               var CustomFieldCategoryParticipatingEntityPacket = new Frame<CustomFieldCategoryParticipatingEntityPacket>
               {
                  Original =
                  {
                     Id = Frame.AggregateId(CustomFieldDefinitionId, Group),
                     CustomFieldCategory = { Id = AgentHelpers.GetDynamicCustomFieldId(Group, ParentType) },
                     Participant = { Type = MigrationDbContextTables.CustomFieldDefinitionPacket, Id = CustomFieldDefinitionId }
                  }
               }.Create();

               yield return CustomFieldCategoryParticipatingEntityPacket;
            }
         }
      }
   }

   protected override IAsyncEnumerable<IGrouping<(CustomFieldDefinitionJsonParentType, string), CustomFieldDefinitionJson>> GetItemsAsync(CancellationToken Token)
   {
      // Items come straight from the cache with no filtering; the include checks happen per item
      // in ConvertItemAsync.
      return Cache.ByIds.ToAsyncEnumerable();
   }
}
