/*
 * Converts each phone communication record into up to four kinds of migration packets, each gated
 * by its own include switch: the communication itself, its link to a matter, its user participant
 * and one participant per linked contact. The body text comes from a document file found through a
 * CSV cache keyed by the record's Id. Without a non-blank file, the record's own description is
 * used with a warning status. Participant roles depend on the call direction, and contact ids are
 * resolved through the contact cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class PhoneCommunicationAgent : Agent<PhoneCommunication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

    public required PhoneCommunicationContactParticipantCache Participants { protected get; init; }
    public required ContactOutlookItemCache Contacts { protected get; init; }
    public required PhoneCsvCache CsvCache { protected get; init; }

    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PhoneCommunication Input,
        QueryExtractorInputContext InputContext
    )
    {
        _ = $"{Input.Id}";
        _ = Input.Created_At_Utc;
        _ = Input.Updated_At_Utc;

        // The display date, not Created_At_Utc, is placed in the target time zone and becomes the
        // packet's From date.
        var created_at = Input.DisplayDate.WithTimeZone(await TargetTimeZone);

        _ = $"{Input.Created_By}";
        _ = $"{Input.Updated_By}";

        // By default the user is PrimaryAttorney and the contacts are Client. When Direction
        // equals 2 the two roles swap.
        var role = CommunicationParticipatingPacketRole.PrimaryAttorney;
        var otherRole = CommunicationParticipatingPacketRole.Client;

        if (Input.Direction == 2)
        {
            role = CommunicationParticipatingPacketRole.Client;
            otherRole = CommunicationParticipatingPacketRole.PrimaryAttorney;
        }

        // The packet starts as a warning, with the record's own description as its body, and keeps
        // that state unless a non-blank file is found below.
        var status = PacketStatus.WarningContent;
        var description = TextMember.FromHtmlOrText(Input.Description);

        // When the CSV cache has no row for this Id, csv and rootPath are null, and that null path
        // is passed on to the file-name lookup.
        var csv = CsvCache.ById.TryGetValue(Input.Id);
        var rootPath = csv?.Path;
        var fileName = GetFileName(rootPath, Include_DocumentContent);
        var invalidNoteComment = GetInvalidNoteComment(fileName);
        var fileContent = GetFileContent(fileName);

        // Only non-blank file content upgrades the packet: the status becomes Normal, the warning
        // comment is replaced and the file text becomes the body.
        if (fileContent is not null && fileContent.IsNotBlank())
        {
            status = PacketStatus.Normal;
            invalidNoteComment = a.bm.yq();
            description = TextMember.FromHtmlOrText(fileContent);
        }

        if (Include_Communication.IsEnabled())
        {
            var packet = new Frame<CommunicationPacket>
            {
                Original =
                {
                    Kind = CommunicationPacketKind.PhoneCall,
                    Body = description,
                    Date = { From = created_at },
                    Id = $"{Input.Id}"
                }
            };
            packet.Original.Status = status;
            packet.Comment = FrameComments.Warning(invalidNoteComment);

            yield return packet.WithMeta(await TargetTimeZone, Input).Create();
        }

        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            // Links the communication to its matter. It reuses the communication's Id, and the
            // matter reference is tagged with the matter table.
            var packet = new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = $"{Input.Id}",
                    Communication = { Id = $"{Input.Id}" },
                    RelatedTo = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                }
            };

            yield return packet.CreateIfValid();
        }

        if (Include_CommunicationParticipatingUser.IsEnabled())
        {
            // The Id is aggregated from the communication Id and the user table name. The
            // participant is Input.UserId with the role chosen above.
            var packet = new Frame<CommunicationParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId([$"{Input.Id}", MigrationDbContextTables.UserPacket]),
                    Role = role,
                    Communication = { Id = $"{Input.Id}" },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{Input.UserId}",
                    },
                }
            };

            yield return packet.CreateIfValid();
        }

        if (Include_CommunicationParticipatingContact.IsEnabled())
        {
            // Yields one packet per contact row listed for this communication. Each Id adds that
            // row's own Id, so separate rows give AggregateId different inputs, and the
            // participant Id is the contact Id mapped through the Contacts cache.
            foreach (var contact in Participants.ByPhoneCommunicationId[Input.Id])
            {
                var packet = new Frame<CommunicationParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId([$"{Input.Id}", MigrationDbContextTables.ContactPacket, $"{contact.Id}"]),
                        Role = otherRole,
                        Communication = { Id = $"{Input.Id}" },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = GetContactId(contact.ContactId, Contacts),
                        },
                    }
                };

                yield return packet.CreateIfValid();
            }
        }
    }
}
