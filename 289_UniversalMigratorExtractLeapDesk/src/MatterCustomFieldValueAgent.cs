/*
 * Turns each cached matter sync record into a stream of custom field value frames, each one
 * parented to the matter packet. GetItemsAsync supplies the records from the matter package cache.
 * ConvertItemAsync yields frames only when the custom field value include is enabled, and it works
 * in three passes: values from definable tables, values from the matter's custom field list, and
 * values copied from built-in matter properties under fixed definition names. The matter type and
 * category caches resolve the type and category lookups in the third pass.
 */
using Microsoft.Extensions.Logging;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class MatterCustomFieldValueAgent
 : Agent<SubscribeMatter.Sync, Include_Any>
{
 /// <summary>
 /// This gate is checked once per matter, and when it is disabled ConvertItemAsync yields nothing.
 /// </summary>
 public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
 public required MatterPackageCacheQuery Cache { protected get; init; }
 public required MatterTypeCache MatterTypes { protected get; init; }
 public required MatterCategoryCache MatterCategories { protected get; init; }
 
 protected override async IAsyncEnumerable<object> ConvertItemAsync(SubscribeMatter.Sync Input, QueryExtractorInputContext InputContext)
 {
  // A missing id falls back to the text "MatterId", so matters without an id share that value in
  // every id built below.
  var matterId = Input.MatterId ?? nameof(Input.MatterId);
  var facetParentTable = MigrationDbContextTables.MatterPacket;
  
  #region >>~ Information | Custom Fields ~<<

  if (Include_MatterCustomFieldValue.IsEnabled())
  {
   foreach (var definableTable in Input.Matter?.DefinableTables?.DefinableTable.EmptyIfNull() ?? [])
   {
    var definableTableId = definableTable.DefinableTableId ?? nameof(definableTable.DefinableTableId);
    var recordId = definableTable.RecordId ?? nameof(definableTable.RecordId);

    // Only a record id that is present but blank skips the table, because a null one has already
    // become the text "RecordId".
    if (recordId.IsNotBlank())
    {
     // Grouping by field id lets repeated entries of one field be numbered by position within the
     // group, so two values of field F get positions 0 and 1 and so get distinct ids.
     var fieldEntries = GetCustomFields(definableTable.Fields)
      .GroupBy(x => x.FieldId)
      .ToList();
     
     foreach (var fields in fieldEntries)
     {
      foreach (var (position, field) in fields.WithIndexes())
      {
       // Pre-calculations
       var fieldId = field.FieldId ?? nameof(field.FieldId);
       var fieldValue = field.Value ?? nameof(field.Value);
       // An Order that doesn't parse as a number leaves DisplayOrder null, but the raw Order text
       // still goes into the value id.
       var displayOrder = definableTable.Order?.Parse().AsLong().TryGetValue();

       // Processing
       var customFieldValuePacketId = Frame.AggregateId(
        definableTableId, fieldId, definableTable.Order, matterId, recordId, $"{position}" 
       );
       
       // The definition id depends only on the table and the field, so every record of the same
       // definable table points at one shared definition.
       var customFieldPacketId = Frame.AggregateId(
        definableTableId,
        fieldId
       );

       var customFieldValueFrame = new Frame<CustomFieldValuePacket>
       {
        Original =
        {
         Id = customFieldValuePacketId,
         DisplayOrder = displayOrder,
         Value = fieldValue,
         Parent = PolymorphicIds.From(matterId, facetParentTable),
         CustomFieldDefinition =
         {
          Id = customFieldPacketId
         },
        },
        Source =
        {
         Content = Serialize(field)
        }
       }.CreateIfValid();

       yield return customFieldValueFrame;
      }
     }
    }
   }

   // In the second pass, ids combine the matter, the field id and the display sequence, so two
   // entries with the same field and sequence produce the same id.
   foreach (var customField in Input.Matter?.CustomFields?.CustomField.EmptyIfNull() ?? [])
   {
    var customFieldValueFrame = new Frame<CustomFieldValuePacket>
    {
     Original =
     {
      Id = Frame.AggregateId(
       matterId,
       customField.FieldId,
       $"{customField.DisplaySequence}"
      ),
      DisplayOrder = customField.DisplaySequence,
      Value = customField.Value.Coalesce(),
      Parent = PolymorphicIds.From(matterId, facetParentTable),
      CustomFieldDefinition =
      {
       Id = customField.FieldId.Coalesce()
      },
     },
     Source =
     {
      Content = Serialize(customField)  
     } 
    }.CreateIfValid();

    yield return customFieldValueFrame;
   }

   // Note: Below Custom Fields are used to clone data from Inbuilt fields so that inbuilt field data is retained and can be RE-Mapped.
   #region >>~ Cloned from Inbuilt ~<<

   var matterType = MatterTypes.ById.TryGetValue(Input.Matter?.Type, null);

   // Each pair is a definition name and a value read from the matter or resolved through a lookup,
   // and a frame is built for every pair whatever its value.
   foreach (
    var (key, value) in
    new (string, string?)[] {
     // Archive Fields
     (CustomFieldDefinitionPacketNames.Archive_Box, Input.Matter?.Archive?.BoxNumber),
     (CustomFieldDefinitionPacketNames.Archive_Date, Input.Matter?.Archive?.ArchiveDate),
     (CustomFieldDefinitionPacketNames.Archive_ReferenceCode, Input.Matter?.Archive?.ArchiveNumber),
     (CustomFieldDefinitionPacketNames.Archive_Status, Input.Matter?.Archive?.IsArchived),
     (CustomFieldDefinitionPacketNames.Archiver_Name, Input.Matter?.Archive?.ArchivedBy),
     (CustomFieldDefinitionPacketNames.Destroyed_At, Input.Matter?.Archive?.DateOfDestruction),

     // Other Inbuilt fields
     (CustomFieldDefinitionPacketNames.Billing_Note, Input.Matter?.DebtorNote),
     (CustomFieldDefinitionPacketNames.Location, Input.Matter?.File?.Location),
     (CustomFieldDefinitionPacketNames.Referral_Source, Input.Matter?.WorkObtained),

     // Look-Ups
     (StaticData.CustomFieldDefinitionNames.Matter.BillingCategory, GetBillingCategoryId(Input.Matter?.BillingCategoryId)),
     (StaticData.CustomFieldDefinitionNames.Matter.Category, GetMatterCategoryId(matterType?.MatterCategoryMatterCategoryId)),
     (StaticData.CustomFieldDefinitionNames.Matter.Type, GetMatterTypeId(matterType?.Name)),
     (StaticData.CustomFieldDefinitionNames.Matter.MinimumTrustBalance, Input.Matter?.Financial?.MinimumTrustRetainerBalance),
     (StaticData.CustomFieldDefinitionNames.Matter.ReportingGroup, GetReportingGroupId(Input.Matter?.ReportingGroupId))
    }
   )
   {
    // The value id is the matter plus the definition name, and the definition id is the matter
    // packet table plus the name. Each cloned field therefore has one definition shared across
    // matters. This pass sets no DisplayOrder and no source content.
    var customFieldValueFrame = new Frame<CustomFieldValuePacket>
    {
     Original =
     {
      Id = Frame.AggregateId(
       matterId,
       key
      ),
      Value = value.Coalesce(),
      Parent = PolymorphicIds.From(matterId, facetParentTable),
      CustomFieldDefinition =
      {
       Id = Frame.AggregateId(
        facetParentTable,
        key
       )
      },
     }
    }.CreateIfValid();

    yield return customFieldValueFrame;
   }

   #endregion
  }
  
  #endregion
 }

 /// <summary>
 /// The cache query itself is returned as the item stream, and the token is not passed to it.
 /// </summary>
 protected override IAsyncEnumerable<SubscribeMatter.Sync> GetItemsAsync(CancellationToken Token) => Cache;
}
