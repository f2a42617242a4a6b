/*
 * Links migrated contacts to migrated matters by creating one relationship per participant frame
 * through the default API client. Frames are first narrowed to contact participants. For each
 * frame whose result Id is blank, the participant and matter ids are turned into long ids through
 * the Contacts and Matters maps. The participant role is then mapped to a relationship type id,
 * and all three are posted as a new relationship.
 */
using System.Data;
using System.Text.Json;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

class MatterParticipatingContactAgent
    : Agent<MatterParticipatingEntityPacket, string,
            RelationshipJson,
            Include_MatterParticipatingContact>
{
    /// <summary>
    /// Contacts and Matters are read through StorageAccess.GetOrThrow to turn the frame's
    /// participant and matter ids into the long ids the request needs.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
    public required NameToRelationshipTypeApiCache RelationshipTypes { protected get; init; }

    protected override async Task<RelationshipJson> InjectItemAsync(
        Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (ApiClients.DefaultClient is { } api)
        {
            // Only frames with a blank result Id are posted; any other frame, or a missing default
            // client, falls through to return null.
            if (Input.Result.Id.IsBlank())
            {
                // From the API docs:
                // "Contact_Id"
                // A contact must be associated with the Relationship.Required,
                // unless Matter_Id has a value. integer($int64) Contact_Id
                var Contact_Id = (long)this.StorageAccess.GetOrThrow(
                    Input, Contacts, X => X.Final.Participant.Id, X => X.Final.Participant.Id)!;
                // "Matter_Id"
                // A matter must be associated with the Relationship.Required, unless Contact_Id has a value.
                var Matter_Id = (long)this.StorageAccess.GetOrThrow(
                    Input, Matters, X => X.Final.Matter.Id, X => X.Final.Matter.Id)!;

                // "RelationshipType_Id"
                // The Relationship's RelationshipType.required integer($int64)

                var Final_Role = ParticipantType_SafeNameOrDefault(Input.Final.Participant.Role);
                // The role name is a key into RelationshipTypes.ById; a role not among the keys is
                // passed to StorageAccess.InvalidEnum along with the known keys.
                var RelationshipType_Id = RelationshipTypes.ById
                    .GetIfPresentOrThrow(Final_Role,
                        X => this.StorageAccess.InvalidEnum(Input,
                            Final_Role, Y => Y.Final.Participant.Role, RelationshipTypes.ById.Keys))?.Id!;

                var Request = new RelationshipRequest
                {
                    Contact_Id      = Contact_Id,
                    Matter_Id       = Matter_Id,
                    RelationshipType_Id = RelationshipType_Id!,
                };
                // POST /relationships Add a new Relationship
                var Response = await api.Relationship.AddAsync(Request).DefaultAwait();
                return Response!;
            }
        }
        return null!;
    }

    protected override IQueryable<Frame<MatterParticipatingEntityPacket>>
        ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
    {
        var Base = base.ActionPlanBuilder_ApplyFilter(DbSet);
        // Keeps only participants whose Type is ContactPacket, so every frame reaching
        // InjectItemAsync has a participant the Contacts map can look up.
        var Result = Base.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
        return Result;
    }
}
