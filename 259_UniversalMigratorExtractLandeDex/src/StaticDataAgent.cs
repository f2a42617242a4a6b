/*
 * Emits a fixed set of contact custom field definition packets, filtered by an include setting,
 * and passes each item through its conversion step unchanged. GetItemsAsync builds a hard-coded
 * table of definitions. It keeps the rows whose parent table type the include setting accepts and
 * yields a created frame for each. ConvertItemAsync then yields its input as it is, so items leave
 * the agent in the shape GetItemsAsync produced.
 */
namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class StaticDataAgent : Agent<object, UniversalMigrator.Agents.Include_Any>
{
   #region UniversalMigrator.Extract.LandeDex.Agents.StaticDataAgent Members

   /// <summary>
   /// Yields exactly one result for each input, the input object itself, without calling the API or
   /// reading either context.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext, AgentContext Context)
   {
      yield return Input;
   }

   #endregion

   #region UniversalMigrator.Extract.LandeDex.Agents.StaticDataAgent Members

   protected override async IAsyncEnumerable<object> GetItemsAsync(System.Threading.CancellationToken Token)
   {
      (UniversalMigrator.Storage.PacketStatus Status, string Type, string Id, string Subject, string Kind)[] definitions =
      [
         (UniversalMigrator.Storage.PacketStatus.Active, UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket, GetClientCustomFieldDefinitionId(UniversalMigrator.Connectivity.LandeDex.ContactCustomFieldDefinition.Education._definition), UniversalMigrator.Extract.LandeDex.Properties.Resources.Contact_Custom_Field_Education, UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine),
         (UniversalMigrator.Storage.PacketStatus.Active, UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket, GetClientCustomFieldDefinitionId(UniversalMigrator.Connectivity.LandeDex.ContactCustomFieldDefinition.Memberships._definition), UniversalMigrator.Extract.LandeDex.Properties.Resources.Contact_Custom_Field_Memberships, UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine),
         (UniversalMigrator.Storage.PacketStatus.Active, UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket, GetClientCustomFieldDefinitionId(UniversalMigrator.Connectivity.LandeDex.ContactCustomFieldDefinition.NoteInfo._definition), UniversalMigrator.Extract.LandeDex.Properties.Resources.Contact_Custom_Field_NoteInfo, UniversalMigrator.Storage.CustomFieldDefinitionPacketKind.TextLine)
      ];

      foreach (var (status, type, id, subject, kind) in definitions)
      {
         // The filter works on the parent table type. Every row has the contact table as its
         // parent, so the include setting keeps either all three rows or none of them.
         if (Include_ContactCustomFieldDefinition.Includes_Parent(type))
         {
            // The nested object initializers set members on the existing Original and Parent
            // objects rather than replacing them, and Create then produces the item that is
            // yielded.
            yield return new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.CustomFieldDefinitionPacket>
            {
               Original =
               {
                  Status = status,
                  Id = id,
                  Kind = kind,
                  Subject = subject,
                  Parent =
                  {
                     Type = type
                  }
               }
            }.Create();
         }
      }
   }

   #endregion

   #region UniversalMigrator.Extract.LandeDex.Agents.StaticDataAgent Members

   /// <summary>
   /// Decides, by parent table type, which definition rows GetItemsAsync emits, and must be set
   /// when the agent is constructed.
   /// </summary>
   public required UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

   #endregion
}
