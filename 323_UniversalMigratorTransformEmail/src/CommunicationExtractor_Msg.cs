/*
 * Reads an Outlook .msg stream with MsgReader and turns it into frames. It produces participant
 * frames for the sender, the optional on-behalf-of sender and each recipient, one communication
 * frame carrying subject, date and bodies, and document-file frames for each attachment.
 * ExtractInternal opens the message once, runs Extract_Communication and then Extract_Documents
 * against that same open storage object, and returns their combined output. Any exception yields
 * an empty list. Attachment frames take an id derived from the communication id and the
 * attachment's position, so the frames describing one attachment all share that id.
 */
using System;
using System.Collections.Generic;
using System.IO;

using MsgReader.Outlook;

using UniversalMigrator.Storage;

using OutlookStorage = MsgReader.Outlook.Storage;

namespace UniversalMigrator.Transform.Email;

internal class CommunicationExtractor_Msg : CommunicationExtractor
{
    /// <summary>
    /// Always returns a one-element list with role From; unlike the SenderRepresenting overload
    /// there is no null check, so Value is dereferenced directly.
    /// </summary>
    private List<Frame<CommunicationParticipatingEmailAddressPacket>> Participants_Extract(string Communication_Id, OutlookStorage.Sender Value)
    {
        var result = new List<Frame<CommunicationParticipatingEmailAddressPacket>>();

        result.Add(new()
        {
            Original =
            {
                Communication =
                {
                    Id = Communication_Id
                },

                Participant =
                {
                    Name = Value.DisplayName.Coalesce(),

                    Email = Value.Email.Coalesce(),
                },

                Role = CommunicationParticipatingPacketRole.From
            }
        });

        return result;
    }
    /// <summary>
    /// Returns an empty list when the message has no representing sender, otherwise a single frame
    /// with role OnBehalfOf.
    /// </summary>
    private List<Frame<CommunicationParticipatingEmailAddressPacket>> Participants_Extract(string Communication_Id, OutlookStorage.SenderRepresenting Value)
    {
        var result = new List<Frame<CommunicationParticipatingEmailAddressPacket>>();

        if (Value is not null)
        {
            result.Add(new()
            {
                Original =
                {
                    Communication =
                    {
                        Id = Communication_Id
                    },

                    Participant =
                    {
                        Name = Value.DisplayName.Coalesce(),

                        Email = Value.Email.Coalesce(),
                    },

                    Role = CommunicationParticipatingPacketRole.OnBehalfOf
                }
            });
        }

        return result;
    }
    /// <summary>
    /// Produces one frame per recipient in enumeration order, all tied to the same communication
    /// id; an empty recipient collection gives an empty list.
    /// </summary>
    private List<Frame<CommunicationParticipatingEmailAddressPacket>> Participants_Extract(string Communication_Id, IEnumerable<OutlookStorage.Recipient> Values)
    {
        var result = new List<Frame<CommunicationParticipatingEmailAddressPacket>>();

        foreach (var Value in Values)
        {
            // Any RecipientType other than To, Cc or Bcc is recorded as To, so no recipient is
            // dropped for having an unexpected type.
            var Role =
                Value.Type switch
                {
                    RecipientType.To => CommunicationParticipatingPacketRole.To,
                    RecipientType.Cc => CommunicationParticipatingPacketRole.CC,
                    RecipientType.Bcc => CommunicationParticipatingPacketRole.BCC,
                    _ => CommunicationParticipatingPacketRole.To
                };

            result.Add(new()
            {
                Original =
                {
                    Communication =
                    {
                        Id = Communication_Id
                    },

                    Participant =
                    {
                        Name = Value.DisplayName.Coalesce(),

                        Email = Value.Email.Coalesce(),
                    },

                    Role = Role
                }
            });
        }

        return result;
    }


    /// <summary>
    /// Frame order is fixed: From, then OnBehalfOf when present, then recipients, with the
    /// CommunicationPacket last. SentOn feeds both Date.From and Created.At, and Message.Id becomes
    /// ConversationItemId while the packet's own Id is the caller's Communication_Id.
    /// </summary>
    protected IEnumerable<Frame> Extract_Communication(string Communication_Id, OutlookStorage.Message Message)
    {
        var BodyText = Message.BodyText;
        var BodyHtml = Message.BodyHtml;

        return
        [
            .. Participants_Extract(Communication_Id, Message.Sender),

            .. Participants_Extract(Communication_Id, Message.SenderRepresenting),

            .. Participants_Extract(Communication_Id, Message.Recipients),

            new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = Communication_Id,

                    Date =
                    {
                        From = Message.SentOn,
                    },

                    Subject = Message.Subject.Coalesce(),

                    ConversationItemId = Message.Id,

                    Kind = CommunicationPacketKind.Email,

                    Body =
                    {
                        Html = BodyHtml,

                        Text = BodyText,
                    },

                    Created =
                    {
                        At = Message.SentOn
                    }
                }
            }
        ];
    }

    protected override List<Frame> ExtractInternal(Stream Input, string Communication_Id)
    {
        var result = new List<Frame>();

        // result is replaced only after both extraction steps finish, so a failure at any point
        // returns the empty list rather than a partial set of frames.
        try
        {
            var persistents = new List<Frame>();

            // Unfortunately, .msg processing needs to keep the stream open to access attachment bytes later...
            using var Email = new OutlookStorage.Message(Input, FileAccess.Read, false);

            // Communication frames are collected before attachment frames, and both steps read
            // from Email while the using declaration still keeps it undisposed.
            persistents.Add([.. Extract_Communication(Communication_Id, Email)]);

            persistents.Add([.. Extract_Documents(Communication_Id, Email)]);

            result = persistents;
        }
        catch (Exception Ignore)
        {
            Ignore.Ignore();
        }

        return result;
    }

    /// <summary>
    /// Each attachment's id comes from Frame.AggregateId(Communication_Id, "0", Index); for
    /// communication "C1", the attachment at index 2 gets AggregateId("C1", "0", "2"). An embedded
    /// message yields three frames (relation, file, version) and a plain attachment yields two
    /// (file, version). Any other attachment kind yields nothing.
    /// </summary>
    List<Frame> Extract_Documents(string Communication_Id, OutlookStorage.Message Email)
    {
        var result = new List<Frame>();

        foreach (var (Index, Attachment) in Email.Attachments.WithIndexes())
        {
            var Related_Document_File_Version_Id = Frame.AggregateId(Communication_Id, "0", $"{Index}");

            if (Attachment is OutlookStorage.Message Message)
            {
                using (var Temporary_Message_Stream = new MemoryStream())
                {
                    // The embedded message is serialised into an in-memory stream so its bytes can
                    // be read back.
                    Message.Save(Temporary_Message_Stream);

                    var Content = Temporary_Message_Stream.ReadAllBytes();

                    result.Add(new Frame<CommunicationRelatedDocumentFilePacket>
                    {
                        Original =
                        {
                            Id = Related_Document_File_Version_Id,

                            DocumentFile =
                            {
                                Id = Related_Document_File_Version_Id,
                            },

                            Communication =
                            {
                                Id = Communication_Id
                            }
                        }
                    });

                    // A blank subject is filtered out, leaving "Unnamed" as the fallback name; the
                    // extension is always .msg for embedded messages.
                    var Name = new[] { Message.Subject, "Unnamed" }.WhereIsNotBlank().Coalesce();
                    var Extension = ".msg";

                    result.Add(new Frame<DocumentFilePacket>
                    {
                        Original =
                        {
                            Id = Related_Document_File_Version_Id,

                            File =
                            {
                                Name = Name,

                                Extension = Extension
                            }
                        }
                    });

                    result.Add(new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = Related_Document_File_Version_Id,

                            DocumentFile =
                            {
                                Id = Related_Document_File_Version_Id
                            },
                        }
                    });
                }
            }
            else if (Attachment is OutlookStorage.Attachment Blob)
            {
                // Plain attachments take name and extension from their file name, and no
                // CommunicationRelatedDocumentFilePacket frame is emitted for them, unlike
                // embedded messages.
                Blob.FileName.Parse().AsNameExt(out var Name, out var Extension);

                var Related_Document_File_Version_Content = Blob.Data;

                result.Add(new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Related_Document_File_Version_Id,

                        File =
                        {
                            Name = Name,

                            Extension = Extension
                        }
                    }
                });

                result.Add(new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Id = Related_Document_File_Version_Id,

                        DocumentFile =
                        {
                            Id = Related_Document_File_Version_Id
                        },
                    }
                });
            }
        }

        return result;
    }
}
