/*
 * Sends one migrated communication to Clio. Its email and phone participants are loaded from the
 * local store and written with the subject and body into the message text. A hashed id is added as
 * a message-id external property, and the record is then updated or created through an API client.
 * Participant rows are marked successful and saved only after that call returns, and the user and
 * contact lookups are supplied at initialisation.
 */
using Framework.Storage;
using CYNOVIA.Clio.Http.Data;
using System.Linq;
using System.Linq.Expressions;
using static System.Security.HashCodeAlgorithms;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Arguments;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using FormatExtensions = System.FormatExtensions;
using StringExtensions = System.StringExtensions;
using StringExtensions_NullAndEmpty = System.StringExtensions_NullAndEmpty;
using StringExtensions_Text = System.StringExtensions_Text;
using StringParseExtensions = System.StringParseExtensions;
using TaskExtensions = System.Threading.Tasks.AwaitExtensions;

namespace UniversalMigrator.Inject.Clio.Agents;

class CommunicationAgent : Agent<CommunicationPacket, CYNOVIA.Clio.Entities.Json.CommunicationJson, Include_Communication>
{
    /// <summary>
    /// Communication Participant Email Address to <see cref="CommunicationPacket"/> lookup
    /// </summary>
    public required Map_Id_To_CommunicationId<CommunicationParticipatingEmailAddressPacket> ParticipatingEmailers { protected get; init; }

    /// <summary>
    /// Communication Participant Phone Number to <see cref="CommunicationPacket"/> lookup
    /// </summary>
    public required Map_Id_To_CommunicationId<CommunicationParticipatingPhoneNumberPacket> ParticipatingCallers { protected get; init; }

    /// <summary>
    /// User Id to result Id lookup
    /// </summary>
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

    /// <summary>
    /// Contact Id to result Id lookup
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    protected override async Task<CYNOVIA.Clio.Entities.Json.CommunicationJson?> InjectItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        CYNOVIA.Clio.Entities.Json.CommunicationJson? Result = null;

        using var Database = ContextFactory();

        // Only available rows linked to this communication are taken, ordered by role so that each
        // role's entries reach the builder in a fixed order.
        var EmailParticipants = FrameFiltering.WhereStatusIsAvailable(Database.DbSet<CommunicationParticipatingEmailAddressPacket>().WhereRowIn(ParticipatingEmailers.Value_To_Rows[Input.Id].ToList())).OrderBy(X => X.Final.Role).ToList();

        var CallerParticipants = FrameFiltering.WhereStatusIsAvailable(Database.DbSet<CommunicationParticipatingPhoneNumberPacket>().WhereRowIn(ParticipatingCallers.Value_To_Rows[Input.Id].ToList())).OrderBy(X => X.Final.Role).ToList();

        var ContentBuilder = new CommunicationTextBuilder();

        // The builder groups entries under their role, and email and phone participants of the
        // same role share one section.
        foreach (var Participant in EmailParticipants)
            ContentBuilder[Participant.Final.Role].Add(Participant.Final.Participant.Email, Participant.Final.Participant.Name);

        foreach (var Participant in CallerParticipants)
            ContentBuilder[Participant.Final.Role].Add(Participant.Final.Participant.PhoneNumber, Participant.Final.Participant.Name);

        ContentBuilder.Subject = Input.Final.Subject;
        ContentBuilder.Body = Input.Final.Body.GetText();

        // The message id comes from the conversation item id when it is not blank, otherwise from
        // the packet id. A communication with no conversation item id therefore still gets a value
        // that is stable across runs.
        var MessageIdSource = new string?[] { Input.Final.ConversationItemId, Input.Id }.WhereIsNotBlank().Coalesce()!;
        var MessageIdHash = SHA1.HashString(MessageIdSource).Format().AsHexString()!;

        // Text messages are sent as phone communications, and any kind that is not recognised
        // falls back to email.
        var CommunicationType = Input.Final.Kind switch
        {
            _ when Input.Final.Kind.AsText().Equals(CommunicationPacketKind.Email) => CYNOVIA.Clio.Entities.Json.CommunicationType.EmailCommunication,
            _ when Input.Final.Kind.AsText().Equals(CommunicationPacketKind.PhoneCall) => CYNOVIA.Clio.Entities.Json.CommunicationType.PhoneCommunication,
            _ when Input.Final.Kind.AsText().Equals(CommunicationPacketKind.TextMessage) => CYNOVIA.Clio.Entities.Json.CommunicationType.PhoneCommunication,
            _ => CYNOVIA.Clio.Entities.Json.CommunicationType.EmailCommunication
        };

        // Senders and receivers are left empty because participants appear only in the body text.
        // The subject goes in its own field, so the body is generated without it.
        var Communication = new CommunicationRequest
        {
            Type = CommunicationType,
            Received_At = Input.Final.Date.GetFrom(Input.Final.Created_At_Computed() ?? DateTimeOffset.Now),
            Subject = Input.Final.Subject_Computed(),
            Body = ContentBuilder.GenerateContent(CommunicationTextBuilderFormats.NoSubject),
            Senders = new List<ContactOrUserRequest>(),
            Receivers = new List<ContactOrUserRequest>(),
            External_Properties = new List<ExternalPropertyRequest> {
                new AddExternalPropertyRequest {
                    Name = CYNOVIA.Clio.Http.Data.ExternalProperties.StandardExternalProperties.MessageId.Name,
                    Value = MessageIdHash
                }
            }
        };

        // Without a usable client for this frame the item fails before any remote call is made.
        if (ApiClients.BestOrAny(new Frame[] { Input }) is not { } ApiClient)
            throw new NoValidApiClientException();

        // A stored result id means the record already exists remotely, so it is updated rather
        // than created again. A result id that does not parse as a number throws instead of
        // creating a duplicate.
        if (!Input.Result.Id.IsBlank())
        {
            if (Input.Result.Id.Parse().AsLong().TryGetValue() is not { } Id)
                throw new UnparsableResultIdException();

            Result = await ApiClient.WithoutCaching.Communications.UpdateItem.WithId(Id).ByData(Communication).AsDataOrExceptionAsync().DefaultAwait();
        }
        else if (Result is null)
            Result = await ApiClient.WithoutCaching.Communications.AddItem.ByData(Communication).AsDataOrExceptionAsync().DefaultAwait();

        // Participants are marked only after the remote call returns without an exception. If that
        // call throws, nothing is marked and nothing is saved.
        foreach (var Participant in EmailParticipants)
            SetResultValues(Participant.Result, SuccessResult);

        foreach (var Participant in CallerParticipants)
            SetResultValues(Participant.Result, SuccessResult);

        // Writes all participant result changes in one save before the context is disposed.
        await Database.SaveChangesFastAsync().DefaultAwait();

        return Result;
    }
}
