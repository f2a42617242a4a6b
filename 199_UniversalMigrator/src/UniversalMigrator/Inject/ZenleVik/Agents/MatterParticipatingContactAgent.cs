/*
 * Sends each stored matter-participant record whose participant is a contact to the target API as
 * a matter-contact link. It looks up the matter id, contact id and contact kind from maps filled
 * earlier and posts the link. For billing roles it also sets the contact as the matter's billing
 * contact.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, Include_MatterParticipatingContact, JsonBase<long>>
{
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }
    public required Map_Id_To_ContactType ContactTypes { protected get; init; }
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

    protected override async Task<JsonBase<long>> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson? User)
    {
        JsonBase<long>? Result = null;

        // Both the matter and the contact must already be mapped, or GetOrThrow fails this item
        // before any request is sent.
        long MatterId = this.StorageAccess.GetOrThrow(Input, this.Matters, x => x.Final.Matter.Id);
        long ContactId = this.StorageAccess.GetOrThrow(Input, this.Contacts, x => x.Final.Participant.Id);

        // Organization maps to Company, and any other kind found in the map maps to Person.
        ContactJsonType ContactType = this.ContactTypes.Id_To_Value.GetOrThrow(Input.Final.Participant.Id,
            FrameExceptions.MissingContact) is ContactPacketKind.Organization ? ContactJsonType.Company : ContactJsonType.Person;

        var Request = new MatterContactCommand
        {
            Matter = new() { Id = MatterId },
            Contact = new() { Id = ContactId },
            ContactType = ContactType,
            Role = Input.Final.Participant.Role,
        }.WithMeta(Context.Logger, Input.Final, this.Users);

        var Output = await this.Concurrent_Http_Requests.InvokeAsync(() => ApiClient.MatterContact.InsertAsync(Request)).DefaultAwait();
        // If the insert returns null, the result falls back to the matter id.
        Result = Output ?? new() { Id = MatterId };

        // A role whose text matches either of these two names also sets the matter's billing
        // contact.
        if (Input.Final.Participant.Role.AsText().Equals(CustomFieldDefinitionPacketNames.BillingRecipient)
            || Input.Final.Participant.Role.AsText().Equals(MatterParticipantsPacketKindNames.BillingContact))
        {
            try
            {
                var Update = new MatterCommand { Billing_Contact = new() { Id = ContactId } };
                await this.Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Matter.UpdateAsync(MatterId, Update)).DefaultAwait();
            }
            catch (Exception e)
            {
                // A failed billing update is ignored, so the link already created still counts as
                // success.
                e.Ignore();
            }
        }
        return Result;
    }
    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
    {
        // Only participants of type ContactPacket reach InjectItemAsync.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
    }
}
