/*
 * Turns each communication-participant frame whose participant is a contact into an update of an
 * already injected communication on the remote API. The frame's communication and contact are
 * resolved to their injected long ids through the two required maps. The contact is then placed in
 * the senders or receivers list by its role, and a single update request is sent through an
 * available API client.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class CommunicationParticipatingContactAgent
    : Agent<
        CommunicationParticipatingEntityPacket,
        CommunicationJson,
        Include_CommunicationParticipatingContact
    >
{
    /// <summary>
    /// Maps injected communications to their remote ids; it supplies the id of the communication to
    /// update.
    /// </summary>
    public required Map_Id_To_Result<CommunicationPacket, long> Communications { protected get; init; }
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    protected override async Task<CommunicationJson> InjectItemAsync(
        Frame<CommunicationParticipatingEntityPacket> Input,
        ConcurrentInjectorAgent9Context Context
    )
    {
        CommunicationJson? result = default;
        List<ContactOrUserRequest> senders = [],
            receivers = [];
        // Resolves the remote id of the communication that this participant belongs to.
        long CommunicationId = StorageAccess.GetOrThrow(
            Input,
            Communications,
            X => X.Final.Communication.Id
        );
        List<ContactOrUserRequest> SenderList;
        // The From and OnBehalfOf roles make the contact a sender; every other role makes it a
        // receiver.
        switch (Input.Final.Role)
        {
            case CommunicationParticipatingPacketRole.From:
            case CommunicationParticipatingPacketRole.OnBehalfOf:
                SenderList = senders;
                break;
            default:
                SenderList = receivers;
                break;
        }
        long ContactId = StorageAccess.GetOrThrow(Input, Contacts, X => X.Final.Participant.Id);
        SenderList.Add(
            new AddContactOrUserRequest
            {
                Id = ContactId,
                Type = ContactOrUserType.Contact,
            }
        );
        // Each request carries exactly one participant, so one of the two lists is always empty.
        CommunicationRequest request = new()
        {
            Senders = senders,
            Receivers = receivers,
        };
        if (ApiClients.Any() is { } ApiClient)
        {
            // When the frame already has a result id, no request is sent and the default result is
            // returned.
            if (Input.Result.Id.IsBlank() && result is null)
            {
                result = await ApiClient.WithoutCaching.Communications.UpdateItem.WithId(CommunicationId).ByData(request).AsDataOrExceptionAsync().DefaultAwait();
            }
        }
        else
        {
            // Without an API client the frame cannot be injected, so the failure is raised.
            throw new NoValidApiClientException();
        }
        return result;
    }

    /// <summary>
    /// Keeps the base filter and also drops every frame whose participant is not from the contact
    /// table.
    /// </summary>
    protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet
    ) => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(X => X.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
}
