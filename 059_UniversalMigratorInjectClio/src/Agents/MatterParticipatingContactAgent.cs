/*
 * Injects matter participants that are contacts into Clio as relationships. For each frame it
 * resolves the Clio ids of the contact and the matter through the two maps. It then creates a
 * relationship, or updates the one already recorded. For billing-recipient or client roles it also
 * sends a matter update naming the contact, and failures there are only logged. The action-plan
 * filter keeps only contact participants.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

class MatterParticipatingContactAgent
    : Agent<MatterParticipatingEntityPacket, RelationshipJson, Include_MatterParticipatingContact
    >
{
    /// <summary>
    /// Maps contact packets to their Clio ids; the participant's id is resolved through it.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

    protected override async Task<RelationshipJson> InjectItemAsync(
        Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context
    )
    {
        RelationshipJson? result = null;

        // Both ids are resolved before any request, so a missing contact or matter stops the item
        // before anything is sent.
        var contactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id);
        var matterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);
        {
            RelationshipRequest body = new()
            {
                Contact_Id = contactId,
                Matter_Id = matterId,
                Description = Input.Final.Participant.Role,
            };
            // BestOrAny picks an API client for this frame; a null result ends in
            // NoValidApiClientException.
            var target = ApiClients.BestOrAny(new[] { Input });
            if (target is not null)
            {
                // A blank result id means no relationship exists yet, so one is created. Otherwise
                // the id is parsed as a long and that relationship is updated, for example "123"
                // updates relationship 123, and "abc" throws UnparsableResultIdException.
                if (Input.Result.Id.IsBlank())
                {
                    result ??=
                        await target.WithoutCaching.Relationships.AddItem
                            .ByData(body)
                            .AsDataOrExceptionAsync()
                            .DefaultAwait();
                }
                else if (Input.Result.Id.Parse().AsLong().TryGetValue(out var resultId))
                {
                    result ??=
                        await target.WithoutCaching.Relationships.UpdateItem
                            .WithId(resultId)
                            .ByData(body)
                            .AsDataOrExceptionAsync()
                            .DefaultAwait();
                }
                else
                {
                    throw new UnparsableResultIdException();
                }
            }
            else
            {
                throw new NoValidApiClientException();
            }
        }
        {
            // The role text is compared using both the BillingRecipient and BillRecipient names. A
            // match sends a matter update whose bill recipient list holds only this contact.
            if (Input.Final.Participant.Role.AsText().Equals(CustomFieldDefinitionPacketNames.BillingRecipient, SpecialCustomFieldNames.BillRecipient))
            {
                try
                {
                    Context.Logger.Information("Removing the custom field Billing Recipient from the matter associated with the new relationship");

                    MatterRequest matterRequestUpdateBillRecipient = new();
                    var request = matterRequestUpdateBillRecipient;
                    request.Matter_Bill_Recipients = new List<MatterBillRecipientRequest>
                        { new AddMatterBillRecipientRequest {ContactId = contactId} };
                    // BestOrAny is called again for the same frame, and its result is used
                    // directly with the null-forgiving operator.
                    await ApiClients.BestOrAny(new[] { Input })!.WithoutCaching.Matters.UpdateItem
                        .WithId(matterId)
                        .ByData(request)
                        .AsJsonAsync()
                        .DefaultAwait();
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed, so a failed matter update does not
                    // fail the item and the relationship result is still returned.
                    e.Ignore();
                    Context.Logger.Error(e);
                }
            }

            // A client role sends a matter update whose client list holds only this contact, with
            // the same log-and-continue handling.
            if (Input.Final.Participant.Role.AsText().Equals(CustomFieldDefinitionPacketNames.Client))
            {
                try
                {
                    Context.Logger.Information("Removing the custom field Client from the matter associated with the new relationship");

                    MatterRequest matterRequestUpdateBillRecipient = new();
                    var request = matterRequestUpdateBillRecipient;
                    request.Clients = new List<MatterClientRequest>
                        { new AddMatterClientRequest {ContactId = contactId} };
                    await ApiClients.BestOrAny(new[] { Input })!.WithoutCaching.Matters.UpdateItem
                        .WithId(matterId)
                        .ByData(request)
                        .AsJsonAsync()
                        .DefaultAwait();
                }
                catch (Exception e)
                {
                    e.Ignore();
                    Context.Logger.Error(e);
                }
            }
        }
        return result;
    }

    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet
    )
    {
        // This narrows the base filter to frames whose participant type equals ContactPacket, so
        // other participant types never reach InjectItemAsync.
        return
            from x in base.ActionPlanBuilder_ApplyFilter(DbSet)
            where x.Final.Participant.Type == MigrationDbContextTables.ContactPacket
            select x;
    }
}
