/*
 * Reads a MIME message with MsgReader and maps it to frames. It makes one participant frame per
 * From, Sender, To, Cc and Bcc address, and one communication frame carrying the subject, sent
 * date, message id and bodies. The frames from Extract_Documents follow these. Participant ids
 * combine the communication id, the role and an index. If loading or any mapping step throws, the
 * whole result is discarded and an empty list is returned.
 */
using System.Security;
using MsgReader.Mime;
using MsgReader.Mime.Header;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Transform.Email
{
    internal partial class CommunicationExtractor_Eml : CommunicationExtractor
    {
        /// <summary>
        /// Yields zero frames for a null address and one frame otherwise, so callers can splice the
        /// result in without null checks.
        /// </summary>
        private List<Frame> Participants_Extract(string Communication_Id, RfcMailAddress Input, CommunicationParticipatingPacketRole Role, long Index)
        {
            var ret = new List<Frame>();
            if (Input is not null)
            {
                var Participant_Id = Frame.AggregateId(Communication_Id, $"{Role}", $"{Index}");
                Frame<CommunicationParticipatingEmailAddressPacket> Participant = new()
                {
                    Original =
                    {
                        Id = Participant_Id,
                        Communication = { Id = Communication_Id },
                        Participant=
                        {
                            Email = Input.Address,
                            Name = Input.DisplayName,
                        },
                        Role = Role
                    }
                };
                ret.Add(Participant);
            }
            return ret;
        }
        /// <summary>
        /// The index is the item's position from WithIndexes, taken before the null check. A list
        /// like [a, null, b] therefore produces frames only for a and b, each keeping its own
        /// position.
        /// </summary>
        private List<Frame> Participants_Extract(string Communication_Id, IEnumerable<RfcMailAddress> Input, CommunicationParticipatingPacketRole Role)
        {
            return Input.WithIndexes()
            .SelectMany(x =>
            {
                return Participants_Extract(Communication_Id, x.Item, Role, x.Index);
            }, (x, y) => y).ToList();
        }

       
        private IEnumerable<Frame> Extract_Communication(string Communication_Id, Message Message)
        {
            // A missing text or HTML part passes null to Coalesce instead of throwing here.
            var messageTextBody = StringExtensions.Coalesce(Message.TextBody?.GetBodyAsText());
            var messageHtmlBody = StringExtensions.Coalesce(Message.HtmlBody?.GetBodyAsText());
            List<Frame> communication_Extract =
                [.. Participants_Extract(Communication_Id, Message.Headers.From, CommunicationParticipatingPacketRole.From, 0),
                .. Participants_Extract(Communication_Id, Message.Headers.Sender, CommunicationParticipatingPacketRole.From, 0),
                .. Participants_Extract(Communication_Id, Message.Headers.To, CommunicationParticipatingPacketRole.To),
                .. Participants_Extract(Communication_Id, Message.Headers.Cc, CommunicationParticipatingPacketRole.CC),
                .. Participants_Extract(Communication_Id, Message.Headers.Bcc, CommunicationParticipatingPacketRole.BCC),
                ];
            communication_Extract.Add(new Frame<UniversalMigrator.Storage.CommunicationPacket>
            {
                Original =
                    {
                        Id = Communication_Id,
                        Subject = Message.Headers.Subject.Coalesce(),
                        Date = { From = Message.Headers.DateSent, },
                        Kind = CommunicationPacketKind.Email,
                        ConversationItemId=Message.Headers.MessageId,
                        Body =
                        {
                Html = messageHtmlBody,
                Text = messageTextBody
                }
                    }
            });

            return communication_Extract;
        }
        protected override List<Frame> ExtractInternal(Stream Input, string Communication_Id)
        {
            var ret = new List<Frame>();
            try
            {
                var communication_Extract = new List<Frame>();

                var message = Message.Load(Input);
                var communication = Extract_Communication(Communication_Id, message);
                communication_Extract.Add(communication);

                var communication_Documents = Extract_Documents(Communication_Id, message);
                communication_Extract.Add(communication_Documents);
                // ret is assigned only after the documents step succeeds, so a failure in
                // Extract_Documents also drops the participant and communication frames.
                ret = communication_Extract;
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
            }
            return ret;
        }
    }
}
