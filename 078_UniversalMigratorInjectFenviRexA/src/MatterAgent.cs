/*
 * Creates a matter in the target system through the default API client for each matter packet that
 * has no result ID yet, then links the packet's client contact to that matter. The client contact
 * and practice area IDs are looked up in maps of earlier injection results, and a missing practice
 * area falls back to the general practice-area cache. The packet status is mapped to an active or
 * inactive matter status. Once the matter exists, each collected relationship is added on its own,
 * and a failure is logged so the created matter is still returned.
 */
using CYNOVIA.FenviRex;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class MatterAgent : Agent<MatterPacket, long, MatterJson, Include_Matter>
{
    /// <summary>
    /// Maps contact packet IDs to the IDs those contacts received when injected, and is used to
    /// find the matter's client contact.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> Contacts
    {
        protected get;
        init;
    }

    public required Map_Id_To_Result<UserPacket, long> Users
    {
        protected get;
        init;
    }

    public required Map_Id_To_Result<PracticeAreaPacket, long> PracticeAreas
    {
        protected get;
        init;
    }

    public required NameToRelationshipTypeApiCache RelationshipTypes
    {
        protected get;
        init;
    }

    public required PracticeAreaApiCache PracticeAreaApiCache
    {
        protected get;
        init;
    }

    public required PracticeAreaApiCache_General PracticeAreaApiCache_General
    {
        protected get;
        init;
    }

    public required UserApiCache UserApiCache
    {
        protected get;
        init;
    }

    protected override async Task<MatterJson?> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        MatterJson? Output = null;
        ApiClient? Client = ApiClients.DefaultClient;
        // Nothing is sent when no client is configured or the frame already has a result ID, so a
        // matter is not created twice; Output then stays null.
        if (Client != null && Input.Result.Id.IsBlank())
        {
            // Looks up the injected ID of the packet's client contact in Contacts.
            long? ClientContact_Id = StorageAccess.GetIfPresentOrThrow(
                Input,
                Contacts,
                x => x.Final.ClientContact.Id,
                x => x.Final.ClientContact.Id);

            // When the mapped practice area ID is null, the general practice area's ID is used
            // instead, and that can itself be null.
            long? PracticeArea_Id = StorageAccess.GetIfPresentOrThrow(
                Input,
                PracticeAreas,
                x => x.Final.PracticeArea.Id,
                x => x.Final.PracticeArea.Id)
                ?? PracticeAreaApiCache_General.Value?.Id;

            // Each key is a contact ID and each value a role name, which is later looked up in
            // RelationshipTypes to find the relationship type.
            List<KeyValuePair<long, string>> Relationships = [];
            if (ClientContact_Id is long ContactRelation)
            {
                Relationships.Add(KeyValuePair.Create(ContactRelation, MatterRoles.Client));
            }

            // Archived packets are created as active matters too, and every other status becomes
            // inactive.
            MatterStatus Status = Input.Final.Status switch
            {
                PacketStatus.Active =>
                    MatterStatus.Active,

                PacketStatus.Archived =>
                    MatterStatus.Active,

                _ =>
                    MatterStatus.Inactive
            };

            Output = await Client.Matters.AddAsync(
                new MatterRequest
                {
                    ActionName = Input.Final.SubjectAndDescription_Computed(),
                    PracticeArea_Id = PracticeArea_Id,
                    FileReference = Input.Final.ReferenceCode,
                    Status = Status
                }).DefaultAwait();

            // Relationships are added only after the matter exists, because each one needs
            // Output.Id.
            if (Output != null)
            {
                foreach (var Item in Relationships)
                {
                    try
                    {
                        // Looks up the relationship type by role name, and uses the unspecified
                        // type when the lookup gives null.
                        var Type = RelationshipTypes.ById.GetIfPresentOrThrow(Item.Value, x => FrameExceptions.InvalidEnum(x, [MatterRoles.Client], nameof(x)))
                            ?? RelationshipTypes.Unspecified;

                        // A type without an ID is skipped and no relationship is sent.
                        if (Type?.Id != null)
                        {
                            RelationshipJson? InsertRelationship = await Client.Relationship
                                .AddAsync(
                                    new RelationshipRequest
                                    {
                                        Contact_Id = Item.Key,
                                        Matter_Id = Output.Id,
                                        RelationshipType_Id = Type.Id
                                    }).DefaultAwait();
                        }
                    }
                    catch (Exception Exc)
                    {
                        // Logging instead of rethrowing keeps one failed relationship from losing
                        // the created matter or stopping the remaining relationships.
                        Context.Logger.Error(Exc);
                    }
                }
            }
        }
        return Output;
    }
}
