/*
 * Assigns one migrated user to one migrated matter in a particular role by updating that matter
 * through the API. The user's and matter's target IDs come from the Users and Matters maps, which
 * hold earlier injection results. The participant's role decides which single matter field
 * receives the user ID, and any other role stops the item with an exception. The updated matter is
 * handed back as this item's result only when the item has no stored result ID yet.
 */
using System;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Clio.Agents
{
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.InMemory;
    using CYNOVIA.Clio.Entities.Json;
    using CYNOVIA.Clio.Http.Data;
    using CYNOVIA.Clio.Http.Operations;
    using CYNOVIA.Clio.Caching;

    internal class MatterParticipatingUserAgent : Agent<
        MatterParticipatingEntityPacket, MatterJson, Include_Any>
    {
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
        public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

        protected override async Task<MatterJson?> InjectItemAsync(
            Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            MatterJson? Result = null;

            // The participant ID in the packet is used to find the user's target ID in the Users
            // map, so users must be injected before their participations.
            long UserId = this.StorageAccess.GetOrThrow(Input, this.Users,
                x => x.Final.Participant.Id, x => x.Final.Participant.Id);

            // The matter's target ID is found the same way, so the matters must also already be
            // injected.
            long MatterId = this.StorageAccess.GetOrThrow(Input, this.Matters,
                x => x.Final.Matter.Id, x => x.Final.Matter.Id);

            MatterRequest RequestBody;

            // Each role fills exactly one field and leaves the rest of the request unset. For
            // example, a Paralegal role with user ID 17 sends only Responsible_Staff_Id = 17.
            if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.ResponsibleAttorney)
            {
                RequestBody = new MatterRequest() { Responsible_Attorney_Id = UserId };
            }
            else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.OriginatingAttorney)
            {
                RequestBody = new MatterRequest() { Originating_Attorney_Id = UserId };
            }
            else if (Input.Final.Participant.Role == CustomFieldDefinitionPacketNames.Paralegal)
            {
                RequestBody = new MatterRequest() { Responsible_Staff_Id = UserId };
            }
            else
            {
                // The three accepted role names are passed along so the exception can report them
                // next to the value that was not recognised.
                throw this.StorageAccess.InvalidEnum(Input, Input.Final.Participant.Role, x => Input.Final.Participant.Role,
                    [CustomFieldDefinitionPacketNames.ResponsibleAttorney, CustomFieldDefinitionPacketNames.OriginatingAttorney, CustomFieldDefinitionPacketNames.Paralegal]);
            }

            if (this.ApiClients.BestOrAny(Input) is not CachedApiClient ApiClient)
            {
                throw new NoValidApiClientException();
            }

            // The update goes through the non-caching path of the client.
            MatterJson UpdatedMatter = await ApiClient.WithoutCaching.Matters.UpdateItem.WithId(MatterId).
                ByData(RequestBody).AsDataOrExceptionAsync();

            // When the item already has a result ID, Result stays null, so the method returns null
            // for repeat runs.
            if (Input.Result.Id.IsBlank())
            {
                Result = UpdatedMatter;
            }

            return (Result);
        }
    }
}
