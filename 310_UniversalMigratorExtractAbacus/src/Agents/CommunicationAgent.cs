/*
 * Turns each legacy email communication into up to six kinds of packets: the communication, its
 * link to the matter, one packet per participant address, a document file for the stored message,
 * its latest version pointing at the file on disk, and the communication-to-file link. Each kind
 * is emitted only when its include switch is enabled, in a fixed order. The document file, its
 * version and the link all share one id, which ties them together. GetEmailFolderName and
 * GetEmailFileName build the on-disk path of the message from the raw matter id and start time.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Extract.Abacus.Utility;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class CommunicationAgent : Agent<Communication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }

    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }

    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Communication Input, QueryExtractorInputContext InputContext)
    {
        // Communication and matter ids are aggregated; the raw Input.MatterId is still used
        // further down to build the folder path.
        string CommunicationId = Frame.AggregateId(Input.Id);
        string MatterId = Frame.AggregateId(Input.MatterId);
        string MatterTableName = MigrationDbContextTables.MatterPacket;
        // One id is reused for the document file, its version and the communication-to-file link,
        // so the three packets point at each other.
        string CommunicationDocumentFileId = GetEmailDocumentId(CommunicationId);
        if (Include_Communication.IsEnabled())
        {
            string SourceBody = Input.Body;
            Frame<CommunicationPacket> Packet = new()
            {
                Original =
                {
                    Id = CommunicationId,
                    Kind = CommunicationPacketKind.Email,
                    Subject = Input.Subject,
                    Body =
                    {
                        Text = SourceBody,
                    },
                    Date =
                    {
                        From = Input.Start_At.WithTimeZone(TargetTimeZone.Value),
                    }
                }
            };
            Frame<CommunicationPacket> Target = Packet.Create();
            yield return Target;
        }
        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            Frame<CommunicationRelatedEntityPacket> Packet = new()
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication =
                    {
                        Id = CommunicationId
                    },
                    RelatedTo = PolymorphicIds.From(MatterId, MatterTableName)
                }
            };
            Frame<CommunicationRelatedEntityPacket> Target = Packet.Create();
            yield return Target;
        }
        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            (CommunicationParticipatingPacketRole Role, ImmutableArray<string> Emails, string Section)[] ItemsAndRoles = [
                new(CommunicationParticipatingPacketRole.From, Input.From, SectionNames.EmailAddress_From),
                new(CommunicationParticipatingPacketRole.To, Input.To, SectionNames.EmailAddress_To),
                new(CommunicationParticipatingPacketRole.To, Input.To_Extra, SectionNames.EmailAddress_To_Extra),
                new(CommunicationParticipatingPacketRole.Cc, Input.CC, SectionNames.EmailAddress_Cc),
                new(CommunicationParticipatingPacketRole.Bcc, Input.BCC, SectionNames.EmailAddress_Bcc),
            ];
            for (int i = 0; i < ItemsAndRoles.Length; i++)
            {
                (CommunicationParticipatingPacketRole Role, ImmutableArray<string> Emails, string Section) = ItemsAndRoles[i];
                // An empty address list yields no packets for that role.
                foreach (string Email in Emails)
                {
                    Frame<CommunicationParticipatingEmailAddressPacket> Packet = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(CommunicationId, Section, Email),
                            Role = Role,
                            Communication =
                            {
                                Id = CommunicationId,
                            },
                            Participant =
                            {
                                Email = Email,
                            }
                        }
                    };
                    Frame<CommunicationParticipatingEmailAddressPacket> Target = Packet.Create();
                    yield return Target;
                }
            }
        }
        if (Include_DocumentFile.IsEnabled())
        {
            DateTimeOffset Start_At_With_TimeZone = Input.Start_At.WithTimeZone(TargetTimeZone.Value);
            // The name is the sortable date followed by the subject; a blank subject is dropped,
            // leaving only the date.
            string DocumentFileName = new[] { Start_At_With_TimeZone.ToString(DateTimeOffsetFormats.Date_Sortable), Input.Subject }
                .WhereIsNotBlank()
                .JoinSpace();
            Frame<DocumentFilePacket> Packet = new()
            {
                Original =
                {
                    Id = CommunicationDocumentFileId,
                    Folder =
                    {
                        RelativePath = FolderNames.OriginalEmailsFolder(Start_At_With_TimeZone),
                    },
                    File =
                    {
                        Name = DocumentFileName,
                        Extension = EmailFileExtensions.Msg,
                    },
                    Parent = PolymorphicIds.From(MatterId, MatterTableName),
                    Created =
                    {
                        At = Start_At_With_TimeZone,
                    },
                }
            };
            Frame<DocumentFilePacket> Target = Packet.Create();
            yield return Target;
        }
        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // When the matter id is not exactly seven characters the folder name is empty, and the
            // path then begins with the separator.
            string MatterFolderName = GetEmailFolderName(Input.MatterId);
            string EmailFileName = GetEmailFileName(Input.Id, Input.Start_At);
            string EmailFilePath = $"{MatterFolderName}{FolderNames.FolderSeparator}{EmailFileName}";
            if (Include_DocumentContent_RootPath.IsEnabled())
            {
                // The root folder token put in by GetEmailFolderName is swapped for the configured
                // root path, ignoring case; without this setting the token stays in the path.
                EmailFilePath = EmailFilePath.Replace(Settings.RootFolderToken, Include_DocumentContent_RootPath.Value, StringComparison.InvariantCultureIgnoreCase);
            }
            Frame<DocumentFileVersionPacket> Packet = new()
            {
                Original =
                {
                    Id = CommunicationDocumentFileId,
                    Date = Input.Start_At.WithTimeZone(TargetTimeZone.Value),
                    Content =
                    {
                        FromPath = EmailFilePath,
                    },
                    DocumentFile =
                    {
                        Id = CommunicationDocumentFileId,
                    },
                }
            };
            Frame<DocumentFileVersionPacket> Target = Packet.Create();
            yield return Target;
        }
        if (Include_CommunicationRelatedDocumentFile.IsEnabled())
        {
            Frame<CommunicationRelatedDocumentFilePacket> Packet = new()
            {
                Original =
                {
                    Id = CommunicationDocumentFileId,
                    Communication =
                    {
                        Id = CommunicationId,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Email
                    },
                    DocumentFile =
                    {
                        Id = CommunicationDocumentFileId,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Email
                    },
                }
            };
            // Unlike the other packets this one goes through CreateIfValid, so Target is nullable
            // and is yielded as returned.
            Frame<CommunicationRelatedDocumentFilePacket>? Target = Packet.CreateIfValid();
            yield return Target;
        }
    }

    /// <summary>
    /// Builds the matter folder only for seven-character ids: the last five characters are
    /// Base62-decoded to a number, which is formatted and appended after a configured prefix and
    /// the full id, and the result is placed under the root folder token with a backslash.
    /// </summary>
    protected static string GetEmailFolderName(string MatterId)
    {
        string Result = string.Empty;
        if (MatterId.Length == 7)
        {
            long MatterBaseId = Base62Encoding.Decode(MatterId[^5..]);
            Result = $"{Settings.MatterRefLeadingZeroPlusNextCharacter}{MatterId}{MatterBaseId.ToString(Settings.MatterRefNumberFormat)}";
            Result = $"{Settings.RootFolderToken}\\{Result}";
        }
        return Result;
    }

    /// <summary>
    /// The date, the raw communication id and the extension are joined with no separator, and
    /// StartAt is used without the time zone conversion applied to the packet dates.
    /// </summary>
    protected static string GetEmailFileName(string Id, DateTime StartAt)
        => $"{StartAt.ToString(DateTimeOffsetFormats.Date_Sortable)}{Id}{Settings.EmailFileExtension}";
}
