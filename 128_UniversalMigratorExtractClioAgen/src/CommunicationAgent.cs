/*
 * Turns each Clio communication record into migration packets: the communication itself, a link to
 * its matter, one participant packet per sender and receiver, and one document-file link per
 * listed or email-source document. Each packet kind has its own include setting and produces
 * nothing when that setting is off. Every packet built for one record carries the id derived from
 * that record's id, either as its own id or as the communication reference. Records come from the
 * API client's communications cache when a client is present, otherwise from the base source.
 */
using JetBrains.Annotations;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using System.Data;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

[UsedImplicitly]
internal class CommunicationAgent : Agent<CommunicationJson, Include_Any>
{
    #region Dependencies

    public required CommunicationSynchronizer Communications { protected get; init; }
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CommunicationJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // Derived once and reused as the packet id or the communication reference in every packet
        // yielded for this record.
        string CommunicationId = GetCommunicationId(Input.Id);

        if (Include_Communication.IsEnabled())
        {
            // Any type other than phone or email maps to Unknown instead of failing.
            string Kind = Input.Type switch
            {
                CommunicationType.PhoneCommunication => CommunicationPacketKind.PhoneCall,
                CommunicationType.EmailCommunication => CommunicationPacketKind.Email,
                _ => CommunicationPacketKind.Unknown,
            };

            string Body = Input.Body ?? SH.Empty;

            Frame<CommunicationPacket> Frame = new()
            {
                Original =
                {
                    Id = CommunicationId,
                    Kind = Kind,
                    Subject = Input.Subject ?? SH.Empty,
                    Body = { Text = Body },
                    Date = { From = Input.Date },
                    Created = { By = PolymorphicIds.FromUser($"{Input.User?.Id}") },
                },
                Source = { Content = Serialize(Input) },
            };
            yield return Frame.WithMeta(Input).Create();
        }
        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            // A record without a matter gives an empty string here.
            string MatterId = $"{Input.Matter?.Id}";

            // The link takes the communication id as its own id, so each record gives at most one
            // matter link.
            Frame<CommunicationRelatedEntityPacket> Frame = new()
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication = { Id = CommunicationId },
                    RelatedTo = MatterId.From(MigrationDbContextTables.MatterPacket),
                },
            };
            yield return Frame.CreateIfValid();
        }
        // Senders are listed before receivers, each tagged with its role, and Index is the
        // position in that combined sequence.
        foreach ((int Index, (ContactOrUserJson Participant, CommunicationParticipatingPacketRole Role)) in new List<(ContactOrUserJson, CommunicationParticipatingPacketRole)>
        {
            Input.Senders.EmptyIfNull().Select(x => (x, CommunicationParticipatingPacketRole.From)),
            Input.Receivers.EmptyIfNull().Select(x => (x, CommunicationParticipatingPacketRole.To)),
        }.WithIndexes())
        {
            string ParticipantId = $"{Participant.Id}";
            // An unrecognised participant type maps to an empty table name, and the check below is
            // made with that empty value.
            string ParticipantType = Participant.Type switch
            {
                ContactOrUserType.User => MigrationDbContextTables.UserPacket,
                ContactOrUserType.Contact or ContactOrUserType.Person or ContactOrUserType.Company => MigrationDbContextTables.ContactPacket,
                _ => SH.Empty,
            };
            if (Include_CommunicationParticipatingContact.Includes_Child(ParticipantType) ||
                Include_CommunicationParticipatingUser.Includes_Child(ParticipantType))
            {
                Frame<CommunicationParticipatingEntityPacket> Frame = new()
                {
                    Original =
                    {
                        Id = UniversalMigrator.Storage.Frame.AggregateId(CommunicationId, $"{Role}", ParticipantType, ParticipantId, $"{Index}"),
                        Role = Role,
                        Communication = { Id = CommunicationId },
                        Participant = { Type = ParticipantType, Id = ParticipantId },
                    },
                };
                yield return Frame.CreateIfValid();
            }
        }
        if (Include_CommunicationRelatedDocumentFile.IsEnabled())
        {
            // The set removes duplicate ids, so the email-source document is emitted once even
            // when it is also in the document list.
            HashSet<long> DocumentIds =
            [
                .. Input.Documents.EmptyIfNull().Select(x => x.Id),
            ];
            if (Input.Communication_Eml_File?.Document_Id is { } Communication_Eml_File_Document_Id)
            {
                DocumentIds.Add(Communication_Eml_File_Document_Id);
            }
            foreach (long Id in DocumentIds)
            {
                // For example, documents 5 and 7 with email-source document 7 give two packets,
                // with 7 marked Email and 5 marked Attachment.
                string Kind = Input.Communication_Eml_File?.Document_Id == Id
                    ? CommunicationRelatedDocumentFilePacketKind.Email
                    : CommunicationRelatedDocumentFilePacketKind.Attachment;
                Frame<CommunicationRelatedDocumentFilePacket> Frame = new()
                {
                    Original =
                    {
                        Id = UniversalMigrator.Storage.Frame.AggregateId(CommunicationId, $"{Id}"),
                        Communication = { Id = CommunicationId, Kind = CommunicationRelatedDocumentFilePacketKind.Email },
                        DocumentFile = { Id = $"{Id}", Kind = Kind },
                    },
                };
                yield return Frame.Create();
            }
        }
    }
    protected override IAsyncEnumerable<CommunicationJson> GetItemsAsync(CancellationToken Token)
    {
        IAsyncEnumerable<CommunicationJson> Items = base.GetItemsAsync(Token);
        // When no API client is available, the items from the base class are returned unchanged.
        if (Communications.ApiClient is { } ApiClient)
        {
            Items = ApiClient.Communications.Cache.WhereEnumerableAsync();
        }
        return Items;
    }
}
