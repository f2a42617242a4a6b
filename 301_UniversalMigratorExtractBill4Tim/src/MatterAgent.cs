/*
 * Maps cached matter records into up to two frames each: a matter frame, and a participant frame
 * that links the matter to its assigned user as responsible attorney. Each frame is gated by its
 * own include, so disabling both yields nothing for the record. Both frames are keyed by the same
 * SourceId, which ties the participant back to its matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

class MatterAgent : Agent<MatterJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required MatterApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
    {
        // SourceId is the matter's Id and also, in the participant frame, both the participant
        // row's own Id and its Matter Id, giving one participant row per matter.
        string SourceId = $"{Input.Id}";

        // Status mapping: Closed and ClosedPendingPayment both become Inactive, Deleted becomes
        // Cancelled, and any other value, including ones not listed, falls through to Active.
        // Date_Opened and Created.At both take CreatedDate. Unlike the payment agents, no Source
        // content is set.
        if (Include_Matter.IsEnabled())
            yield return
            new Frame<MatterPacket>()
            {
                Original =
                {
                    Status =
                    MatterJsonStatus.Closed.Equals(Input.Status) ? PacketStatus.Inactive :
                    MatterJsonStatus.ClosedPendingPayment.Equals(Input.Status) ? PacketStatus.Inactive :
                    MatterJsonStatus.Deleted.Equals(Input.Status) ? PacketStatus.Cancelled :
                    PacketStatus.Active,
                    
                    Id = SourceId,
                    ReferenceCode = Input.CustomId.Coalesce(),
                    Subject = Input.ProjectName.Coalesce(),
                    Description = Input.Description.Coalesce(),
                    Date_Closed = Input.ClosedDate,
                    Date_Opened = Input.CreatedDate,
                    ClientContact =
                    {
                        Id = ClientContactId(Input.ClientId),
                    },
                    PracticeArea =
                    {
                        Id = Input.ProjectType.Coalesce(),
                    },
                    Created =
                    {
                        At = Input.CreatedDate,
                    }
                }
            }
            .Create();

        // The participant is typed as a user packet whose Id is AssignedTo. This frame ends with
        // CreateIfValid, where the matter frame uses Create.
        if (Include_MatterParticipatingUser.IsEnabled())
            yield return
            new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = SourceId,
                    Matter =
                    {
                        Id = SourceId,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{Input.AssignedTo}",
                        Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    }
                }
            }
            .CreateIfValid();
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }   
}
