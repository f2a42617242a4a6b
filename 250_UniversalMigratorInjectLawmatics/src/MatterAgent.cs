/*
 * Turns a matter packet into a Lawmatics matter command and upserts it through the API client. The
 * status and sub-status are tried from three sources in turn. The first is the stored matter-stage
 * result. The second is a cached sub-status whose name matches the packet status. The third is a
 * cached sub-status with the same status whose name parses back to that status. Practice area,
 * metadata built from the user results, and the client contact or company id come from other
 * agents' stored results, supplied through the required init properties.
 */
using HtmlAgilityPack;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics.Agents
{
  internal class MatterAgent : Agent<MatterPacket, Include_Matter, JsonBase>
  {
    public required Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults { protected get; init; }

    public required Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreaResults { protected get; init; }

    public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

    public required Map_Id_To_Result<MatterStagePacket, MatterStageResult> MatterStageResults { protected get; init; }

    /// <summary>
    /// Its Values are scanned by both fallback searches below; entries with null Attributes are
    /// skipped.
    /// </summary>
    public required MatterSubStatusApiCache_ByName StatusCache { protected get; init; }

    protected async override Task<JsonBase> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
      var status = AgentHelpers.ToMatterJsonStatus(Input.Final.Status);
      string? subStatusId = null;

      // Try to get sub-status from MatterStage
      if (subStatusId.IsBlank())
      {
        var MatterStage = this.StorageAccess.GetIfPresentOrThrow(Input, MatterStageResults, static (x) => x.Final.MatterStage.Id);
        if (MatterStage is MatterStageResult stageResult)
        {
          // A stage result may carry a status, an id, both or neither; each present value replaces
          // its counterpart on its own.
          if (stageResult.MatterStage_Status is MatterJsonStatus Status)
            status = Status;
          if (stageResult.MatterStage_Id is string Id)
            subStatusId = Id;
        }
      }

      // Determine sub-status based on packet status
      if (subStatusId.IsBlank())
      {
        // The first cached sub-status whose name equals this text supplies both the sub-status id
        // and its status.
        var statusText = $"{Input.Final.Status}".AsText();

        // Look for a matching sub-status by name
        foreach (var subStatusFrame in this.StatusCache.Values)
        {
          if (subStatusFrame.Attributes != null && statusText.Equals(subStatusFrame.Attributes.Name))
          {
            subStatusId = subStatusFrame.Id;
            status = subStatusFrame.Attributes.Status;
            break;
          }
        }

        // If no match found, use default based on similar status
        if (subStatusId.IsBlank())
        {
          foreach (var subStatusFrame in this.StatusCache.Values)
          {
            if (subStatusFrame.Attributes != null && subStatusFrame.Attributes.Status == status)
            {
              // Only sub-statuses named after a packet status that maps to the current status are
              // accepted, so a sub-status that shares the status under some other name is passed
              // over.
              if (PacketStatuses.Parse(subStatusFrame.Attributes.Name) is PacketStatus packetStatus && AgentHelpers.ToMatterJsonStatus(packetStatus) == status)
              {
                subStatusId = subStatusFrame.Id;
                status = subStatusFrame.Attributes.Status;
                break;
              }
            }
          }
        }
      }

      var practiceArea = this.StorageAccess.GetIfPresentOrThrow(Input, PracticeAreaResults, (x) => x.Final.PracticeArea.Id);

      var Command = AgentHelpers.WithMeta<MatterCommand>
        (
        new()
        {
          Practice_Area_Id = practiceArea,
          Case_Title = Input.Final.Subject_Computed(),
          Case_Blurb = Input.Final.Description_Computed(),
          Status = status
        },
        Input.Final,
        UserResults
        );

      // Sub_Status_Id stays unset when no step found an id.
      if (subStatusId.IsNotBlank())
      {
        Command = Command with
        {
          Sub_Status_Id = subStatusId
        };
      }

      // Determine Contact_Id or Company_Id based on ClientContact type
      var (contactOrCompanyId, jsonType) = this.StorageAccess.GetContactJsonType(Input, (x) => x.Final.ClientContact.Id, ContactResults);

      // Any type other than Contact is sent as Company_Id.
      if (jsonType == JsonType.Contact)
        Command = Command with { Contact_Id = contactOrCompanyId };
      else
        Command = Command with { Company_Id = contactOrCompanyId };

      // The upsert is keyed by the packet's result id, and the API response is returned as the
      // agent's result.
      return await AgentContext.ApiClient.Matter.UpsertItemAsync(Input.Result.Id, Command).DefaultAwait();
    }
  }
}
