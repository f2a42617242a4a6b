/*
 * Turns each Matter taken from the matter cache into migration packets: the matter itself, two
 * participating-user links and three custom field values. Each group is emitted only when its own
 * include flag is enabled. The matter packet's id is the source Id as text, and every other packet
 * reuses it as its matter or parent id, so all of them point back to the same matter. Packets are
 * yielded lazily, in that order, one input at a time.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

using Legacy;
using Include = UniversalMigrator.Agents.Include_Any;

using static UniversalMigrator.Agents.FlagOptions;
using static CustomFieldDefinitionPacketNames;
using static Frame;
using static FrameExtensions;
using static MigrationDbContextTables;
using static StringExtensions;

internal class MatterAgent : Agent<Matter, Include> {

    public required Include_Matter Include_Matter { protected get; init; }
    
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    
    /// <summary>
    /// Source of the matters to convert; GetItemsAsync returns it directly.
    /// </summary>
    public required MatterCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext) {
        
        var packetId = $"{Input.Id}";
        // Table name of the matter packet, reused below as the parent type and as the prefix of
        // custom field definition ids.
        var packetType = MatterPacket;
        
        if (Include_Matter.IsEnabled()) {
            
            var packet = new MatterPacket {
          
                Status = GetPacketStatus(Input.Status),
                Id = packetId,
                ReferenceCode = Input.Display_Number,
                Description = Input.Description.WithoutDuplicateSpaces(),
                Date_Opened = Input.Opened_At.WithTimeZone(((AsyncValue<TimeZoneInfo>)TargetTimeZone).Value),

                ClientContact = {
                    Id = $"{Input.ClientId}"
                },      
                PracticeArea = {
                    Id = $"{Input.PracticeArea}"
                }
            };
            
            yield return packet.Create();
        }

        if (Include_MatterParticipatingUser.IsEnabled()) {

            (string Role, long? Id)[] participants = [
                (SupervisingAttorney, Input.Responsible_User_Id),
                (ResponsibleAttorney, Input.Assigned_User_Id ?? Input.Responsible_User_Id)
            ];
            
            foreach ((string role, long? id) in participants) {
                
                var matterId = packetId;
                // A null id interpolates to an empty string.
                var participatingEntityId = $"{id}";
                var participatingEntityRole = role;
                var participatingEntityType = UserPacket;
                
                var packet = new MatterParticipatingEntityPacket {
            
                    Id = AggregateId(matterId, participatingEntityRole),
                    Matter = {
                        Id = matterId
                    },
                    Participant = {
                        Type = participatingEntityType,
                        Id = participatingEntityId,
                        Role = participatingEntityRole,
                    }
                };
                
                yield return packet.CreateIfValid();
            }
        }

        if (Include_MatterCustomFieldValue.IsEnabled()) {

            (string CustomFieldId, string? CustomFieldValue)[] customFieldValues = [

                (External_ReferenceCode, Storage.CustomFieldValuePacket.StringValue(Input.CrossReference)),

                (CourtCase_Number, Storage.CustomFieldValuePacket.StringValue(Input.CourtNumber)),
                (CustomFieldDefinitionPacketNames.Location, Storage.CustomFieldValuePacket.StringValue(Input.Location))
            ];
            
            foreach ((string customFieldId, string? customFieldValue) in customFieldValues) {

                var parentId = packetId;
                var parentType = packetType;

                var packet = new CustomFieldValuePacket {

                    Id = AggregateId(parentId, parentType, customFieldId),
                    Value = customFieldValue,
                    Parent = PolymorphicIds.From(parentId, parentType),
                    CustomFieldDefinition = {
                        Id = AggregateId(parentType, customFieldId),
                    }
                };

                yield return packet.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// Items are enumerated straight from the cache as the async source.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
}
