/*
 * Turns each communication linked to a matter into one note on that matter in the target system.
 * For an input frame with no result id yet, it loads the communication and the matter's injected
 * id. It then groups the user, contact and external-email participants by role in a text builder.
 * The builder renders the subject, body and participants as note text, which is posted with the
 * communication's creation time. The query filter limits the plan to frames whose related entity
 * is a matter, which the matter lookup depends on.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

abstract class CommunicationMatterNoteAgent : Agent<CommunicationRelatedEntityPacket, long, MatterNoteJson, Include_MatterNote>
{
    public required User_Rows Users { protected get; init; }
    public required Contact_Rows Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
    public required Communication_Rows Communications { protected get; init; }
    public required CommunicationParticipatingUser_Rows UserParticipants { protected get; init; }
    public required CommunicationParticipatingContact_Rows ContactParticipants { protected get; init; }
    public required CommunicationParticipatingEmail_Rows ExternalParticipants { protected get; init; }

    protected override async Task<MatterNoteJson?> InjectItemAsync(
        Frame<CommunicationRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Nothing is posted and null is returned when no default client is configured or the frame
        // already carries a result id, so an item that was already injected is not added twice.
        if (ApiClients.DefaultClient is { } client && Input.Result.Id.IsBlank())
        {
            var communication = Communications.ById.GetOrThrow(Input.Final.Communication.Id!,
                FrameExceptions.MissingCommunication);

            // Reads the injected matter id from the Matters map, keyed by the frame's related-to
            // id, and throws if no entry exists.
            var matterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);

            var upn = W_MatterItemRelatedTo_WhereIs_MatterPacket_WhichIs_CommunicationRelatedEntityPacket.UpnStart;

            var text = new CommunicationTextBuilder
            {
                Subject = communication.Final.Subject_Computed(),
                Body = communication.Final.Body.GetText()
            };

            foreach (var v in UserParticipants.ByCommunication.SafeGetValue(Input.Final.Communication.Id))
            {
                var user = Users.ById.TryGetValue(v.Final.Participant.Id ?? null!);
                // The user's full name comes first; if the user is missing or the name is blank, a
                // placeholder built from the prefix, the participant id and a closing '>' remains.
                var name = new[] { user?.Final?.FullName_Computed(), $"{upn}{v.Final.Participant.Id}>" }
                    .WhereIsNotBlank()
                    .Coalesce();
                var email = new[] { user?.Final?.Email, upn }
                    .WhereIsNotBlank()
                    .Coalesce();
                text[v.Final.Role].Add(email, name);
            }

            foreach (var v in ContactParticipants.ByCommunication.SafeGetValue(Input.Final.Communication.Id))
            {
                var contact = Contacts.ById.TryGetValue(v.Final.Participant.Id ?? null!);
                var name = new[] { contact?.Final?.FullName_Computed(), $"{W_MatterItemRelatedTo_WhereIs_MatterPacket_WhichIs_CommunicationRelatedEntityPacket_IsFrom_ContactPacket.UpnStart}{v.Final.Participant.Id}>" }
                    .WhereIsNotBlank()
                    .Coalesce();
                // A contact never supplies an email here, so the address is always the prefix
                // value.
                var email = new[] { upn }
                    .WhereIsNotBlank()
                    .Coalesce();
                text[v.Final.Role].Add(email, name);
            }

            foreach (var v in ExternalParticipants.ByCommunication.SafeGetValue(Input.Final.Communication.Id))
            {
                // The recorded name is used as is, while the email falls back to the prefix when
                // the participant's address is blank.
                var name = v.Final.Participant.Name!;
                var email = new[] { v.Final.Participant.Email, upn }
                    .WhereIsNotBlank()
                    .Coalesce();
                text[v.Final.Role].Add(email, name);
            }

            var content = text.GenerateContent(CommunicationTextBuilderFormats.Default);
            var request = new MatterNoteRequest
            {
                Action_Id = matterId,
                NoteTimestamp = communication.Final.Created_At_Computed(),
                Text = content
            };
            // The created note becomes this item's result.
            var result = await client.MatterNote.AddAsync(request).DefaultAwait();
            return result;
        }

        return null;
    }

    /// <summary>
    /// Keeps only frames whose related entity type is the matter table, on top of the base filter.
    /// </summary>
    protected override IQueryable<Frame<CommunicationRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<CommunicationRelatedEntityPacket>> DbSet) =>
        from X in base.ActionPlanBuilder_ApplyFilter(DbSet)
        where X.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket
        select X;
}
