/*
 * Sends a contact frame to the API client as either a person or a company, depending on the
 * frame's kind. InjectItemAsync first checks the kind. If the frame already has a result id, it
 * parses that id, confirms the item type matches the kind, and uses the inner item id as the
 * upsert target. Each helper builds a command, attaches metadata through WithMeta with the user
 * result map, and upserts it.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Extensions;
using UniversalMigrator.Extensions.Columnar;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Default;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class ContactAgent : Agent<ContactPacket, Include_Contact, JsonBase>
{
   /// <summary>
   /// Required, so it must be set at construction; it is handed to WithMeta for every person and
   /// company command.
   /// </summary>
   public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

   protected override async Task<JsonBase> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
   {
      JsonBase? ret = null;

      StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, x => x.Final.Kind, [ContactPacketKind.Person, ContactPacketKind.Company]);
      var TargetId = Input.Result.Id;
      var Kind = Input.Final.Kind;

      // A blank result id skips parsing and reaches the upsert unchanged.
      if (TargetId.IsNotBlank())
      {
         var json = PolymorphicResult.Parse(TargetId);
         var kind = json.Item_Type switch
         {
            JsonType.Contacts => ContactPacketKind.Person,
            JsonType.Companies => ContactPacketKind.Company,
            _ => throw FrameExceptions.InvalidEnum(json.Item_Type, [JsonType.Contacts, JsonType.Companies]),
         };
         // A stored company id on a person frame, or the reverse, throws instead of upserting into
         // the other collection.
         if (Kind != kind)
            throw new InvalidOperationException($"It's '{kind}' when trying to upsert data as a '{Kind}");

         TargetId = json.Item_Id;
      }

      // If the kind matches neither branch, null is returned.
      if (Kind == ContactPacketKind.Person)
         ret = await InjectPersonAsync(Input, TargetId, Context, AgentContext);
      else if (Kind == ContactPacketKind.Company)
         ret = await InjectCompanyAsync(Input, TargetId, Context, AgentContext);
      return ret;
   }

   protected async Task<JsonBase> InjectPersonAsync(Frame<ContactPacket> Input, string TargetId, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
   {
      var Cmd = new PersonCommand()
      {
         First_Name = Input.Final.FirstName_Computed(),
         Middle_Name = Input.Final.MiddleName,
         Last_Name = Input.Final.LastName_Computed(),

         Name_Prefix = Input.Final.Prefix,
         Name_Suffix = Input.Final.Suffix,
      }.WithMeta(Input.Final, UserResults);

      var Ret = await AgentContext.ApiClient.Contact.UpsertItemAsync(TargetId, Cmd);
      return Ret;
   }

   protected async Task<JsonBase> InjectCompanyAsync(Frame<ContactPacket> Input,
                                                     string TargetId,
                                                     ConcurrentInjectorAgent9Context Context,
                                                     AgentContext AgentContext)
   {
      JsonBase? ret = null;

      if (ret == null)
      {
         try
         {
            // Falls back to VirtualRecords.UNKNOWN_NAME when the computed full name is blank. A
            // failure here is only logged, so the second attempt below still runs.
            var name = StringExtensions.Coalesce(new[] { Input.Final.FullName_Computed(), VirtualRecords.UNKNOWN_NAME }.WhereIsNotBlank());
            var cmd = new CompanyCommand() { Name = name }.WithMeta(Input.Final, UserResults);
            var json = await AgentContext.ApiClient.Company.UpsertItemAsync(TargetId, cmd);
            ret = json;
         }
         catch (Exception ex)
         {
            Context.Logger.Error(ex);
         }
      }

      if (ret == null)
      {
         try
         {
            // The retry appends the current UTC tick count to the computed full name, so its name
            // differs from the first attempt's. The blank-name fallback is not applied here.
            var name = Input.Final.FullName_Computed() + $" {DateTimeOffset.UtcNow.Ticks}";
            var cmd = new CompanyCommand() { Name = name }.WithMeta(Input.Final, UserResults);
            var json = await AgentContext.ApiClient.Company.UpsertItemAsync(TargetId, cmd);
            ret = json;
         }
         catch (Exception ex)
         {
            Context.Logger.Error(ex);
            // The item fails only when both attempts fail; the second error is logged and then
            // rethrown.
            throw;
         }
      }

      return ret;
   }
}
