/*
 * Emits a fixed set of three custom field definitions instead of reading a source: employer name
 * and doing-business-as for contacts, and statute date for matters. GetItemsAsync builds the
 * finished records, filtered by the two include settings. ConvertItemAsync then passes each one
 * through unchanged, which is why the item type is object.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Agents.Am.Extensions;
using UniversalMigrator.Agents.Am.Json.Extensions;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using StorageRecord = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CustomFieldDefinitionPacket>;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
   {
   public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
   public required Include_MatterCustomFieldDefinition  Include_MatterCustomFieldDefinition  { protected get; init; }
   
   /// <summary>
   /// Items are already complete storage records, so conversion is a pass-through of exactly one
   /// item.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync( object Input, QueryExtractorInputContext InputContext )
      {
      yield return Input;
      }
      
   /// <summary>
   /// EnumeratorCancellation lets a token given through WithCancellation reach this parameter.
   /// </summary>
   protected override async IAsyncEnumerable<object> GetItemsAsync( [EnumeratorCancellation] CancellationToken Token )
      {
      // Each definition uses its name as both id and subject; the kind sets text-line or date-time
      // storage.
      foreach ( (string parenttype, string id,string subject,string kind) in new[] { (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
                                                                                     (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, CustomFieldDefinitionPacketKind.TextLine),
                                                                                     (MigrationDbContextTables.MatterPacket,  CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldDefinitionPacketKind.DateTime) } )
         {

         // A definition is emitted when either include setting accepts its parent type, so one
         // setting alone can bring in definitions of both parents.
         if ( Include_ContactCustomFieldDefinition.Includes_Parent( parenttype ) || Include_MatterCustomFieldDefinition.Includes_Parent( parenttype ) )
            {
            // Only the id, kind, subject and parent type are set; there is no source content or
            // input metadata to attach.
            yield return new StorageRecord()
               {
               Original =
                  {
                  Id = id, Kind = kind, Subject = subject, Parent = { Type = parenttype },
                  },
               }.Create();
            }
         }
      }
   }
