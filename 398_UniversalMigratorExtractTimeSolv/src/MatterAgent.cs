/*
 * Turns each TimeSolv project record into a matter packet and into participating-user packets for
 * its responsible and originating timekeepers. GetItemsAsync hands the ProjectApiQuery to the base
 * Agent as the item source. ConvertItemAsync then yields packets for each record, each group gated
 * by its include flag. All packets from one project are keyed by that project's Id formatted as a
 * string.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class MatterAgent : Agent<ProjectJson
                                  ,Include_Any>
{
    #region Flags

    public required Include_Matter                   Include_Matter                          { protected get; init;}
    public required Include_MatterParticipatingUser  Include_MatterParticipatingUser         { protected get;init; }

    #endregion

    #region Services

    public required ProjectApiQuery  Cache              { protected get; init; }

    #endregion

    #region Overrides

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectJson                 Input
                                                                      ,QueryExtractorInputContext  InputContext)
    {
        var Id = $"{Input.Id}";

        if (Include_Matter.IsEnabled())
        {
            var Matter = new Frame<MatterPacket>();
            // Status comes from IsActive through GetPacketStatus, and ReferenceCode and Subject
            // take ProjectId and ProjectName through Coalesce.
            Matter.Original.Status                    = GetPacketStatus(Input.IsActive);
            Matter.Original.Id                        = Id;
            Matter.Original.ReferenceCode             = Input.ProjectId.Coalesce();
            Matter.Original.Subject                   = Input.ProjectName.Coalesce();
            Matter.Original.Date_Closed               = Input.ClosedDate;
            Matter.Original.Date_Opened               = Input.OpenDate;
            // The client goes through the same ClientContactId mapping that InvoiceAgent uses.
            // Because of this, a client's matters and invoices point at the same contact id.
            Matter.Original.ClientContact.Id          = ClientContactId(Input.ClientId);
            Matter.Source.Content                      = Serialize(Input);
            yield return Matter.WithMeta(Input)
                               .Create();
        }

        
        // Each tuple describes one role: whether to emit it, the timekeeper id after
        // ParsingExtensions.ZeroIsNull, the role name from CustomFieldDefinitionPacketNames, and a
        // commission percent that only the originating role carries.
        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (bool flag, long? typeId, string packetName, decimal? percent)[] tuplas =
            {
                (
                    Include_MatterParticipatingUser.IsEnabled(),ParsingExtensions.ZeroIsNull(Input.ResponsibleTimeKeeperId),
                    CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    null as decimal?
                ),
                (
                    Include_MatterParticipatingUser.IsEnabled(),ParsingExtensions.ZeroIsNull(Input.OriginatingTimeKeeperId),
                    CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    Input.OriginatingCommissionPercent 

                )
            };

            foreach (var (flag, typeId, packetName, percent) in tuplas)
            {
                if (!flag)
                    continue;
            
                var packet = new Frame<MatterParticipatingEntityPacket>();

                // The id combines the matter id with the role name. A project with both
                // timekeepers therefore yields two packets whose ids differ only by role.
                packet.Original.Id                            =
                    Frame.AggregateId(Id, packetName);
                packet.Original.Matter.Id                     = Id;
                packet.Original.Participant.Type              = MigrationDbContextTables.UserPacket;
                // A null timekeeper id becomes an empty Participant.Id, because interpolating null
                // gives an empty string. The packet is then finished with CreateIfValid rather
                // than Create.
                packet.Original.Participant.Id                = $"{typeId}";
                packet.Original.Participant.Role              = packetName;
                yield return packet.CreateIfValid();
            }
        }
    }
    
    protected override IAsyncEnumerable<ProjectJson> GetItemsAsync(CancellationToken Token)
    {
        // As in InvoiceAgent, the query object is returned as the stream itself, and Token is not
        // forwarded.
        return Cache;
    }

    #endregion
}
