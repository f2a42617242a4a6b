/*
 * Builds a MimeKit message from the shared MessageBuilder calls and serializes it. Date, id,
 * subject and addresses go onto one MimeMessage as each setter runs. Body text, HTML and
 * attachments wait in a BodyBuilder that becomes the message body only in WriteToAsync, so all
 * body and attachment calls must come before writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using Resources;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile
{
    internal class MessageBuilder_Eml : MessageBuilder
    {
        private MimeMessage Message { get; } = new();

        public override void Set_Date(DateTimeOffset Value)
        {
            Message.Date = Value;
        }

        public override void Set_MessageId(string Value)
        {
            // A blank id is ignored, leaving whatever id the message already has.
            if (Value.IsNotBlank()) Message.MessageId = Value;
        }

        public override void Set_Subject(string Value)
        {
            Message.Subject = Value;
        }

        private BodyBuilder Body { get; } = new();

        public override void Set_Body_Text(string Value)
        {
            if (Value.IsNotBlank()) Body.TextBody = Value;
        }

        public override void Set_Body_Html(string Value)
        {
            if (Value.IsNotBlank()) Body.HtmlBody = Value;
        }

        public override void Attachments_Add(string FileName, Stream Content)
        {
            Body.Attachments.Add(FileName, Content);
        }

        public override void Participants_Add(string ContactName, string ContactEmail, CommunicationParticipatingPacketRole Role)
        {
            // Each fallback below runs only while no address has been found, so at most one source
            // feeds this role; if all fail, nothing is added.
            var AddressList = new List<InternetAddress>();
            // With only a name given, the name itself is parsed in case it holds an address.
            if (AddressList.Count == 0 && ContactName.IsNotBlank() && ContactEmail.IsBlank()) if (InternetAddressList.TryParse(ContactName, out var X0)) AddressList.Add(X0);
            if (AddressList.Count == 0)
                if (InternetAddressList.TryParse(ContactEmail, out var X1))
                {
                    // An email that parses to no address becomes a group labelled by the name, by
                    // the email when the name is blank, or by name and email joined with two table
                    // strings when both are present.
                    if (X1.Count == 0)
                    {
                        var X = ContactName;
                        if (X.IsBlank()) X = ContactEmail; else if (ContactEmail.IsNotBlank()) X = $"{X}{MessageTable.GetMessage10()}{ContactEmail}{MessageTable.GetMessage11()}";
                        X1.Add(new GroupAddress(X));
                    }
                    else if (X1.Count == 1)
                        X1.First().Name = ContactName;
                    // When exactly one address was parsed, it now carries ContactName as its
                    // display name, even a blank one.
                    AddressList.Add(X1);
                }

            // Last resort: a name with no usable email becomes a group address carrying that name.
            if (AddressList.Count == 0) if (ContactName.IsNotBlank()) AddressList.Add(new GroupAddress(ContactName));
            switch (Role)
            {
                case CommunicationParticipatingPacketRole.From:
                    Message.From.AddRange(AddressList);
                    break;
                case CommunicationParticipatingPacketRole.To:
                    Message.To.AddRange(AddressList);
                    break;
                case CommunicationParticipatingPacketRole.Cc:
                    Message.Cc.AddRange(AddressList);
                    break;
                case CommunicationParticipatingPacketRole.Bcc:
                    Message.Bcc.AddRange(AddressList);
                    break;
                // Any other role, OnBehalfOf included, is filed under Cc.
                default:
                    Message.Cc.AddRange(AddressList);
                    break;
            }
        }

        public override async Task WriteToAsync(Stream Dest, CancellationToken Token = default)
        {
            // The body is rebuilt from the BodyBuilder on every write, so body calls made after
            // one write appear in the next.
            Message.Body = Body.ToMessageBody();
            await Message.WriteToAsync(Dest, Token);
        }
    }
}
