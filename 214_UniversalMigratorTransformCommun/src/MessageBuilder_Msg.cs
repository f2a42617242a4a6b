/*
 * Writes an Outlook message file with MsgKit. The setters only record values, and participants and
 * attachments are kept in lists. MsgKit is used only in WriteToAsync, which picks the sender and
 * any represented party, creates the Email, and adds recipients, body, attachments, id and sent
 * date. It then saves the Email synchronously and returns an already completed task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MsgKit;
using MsgKit.Enums;
// MsgKit has a Task of its own; the builder's Task is the one of System.Threading.Tasks.
using Task = System.Threading.Tasks.Task;
using Resources;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile
{
    internal class MessageBuilder_Msg : MessageBuilder
    {
        /// <summary>
        /// These text fields start from one shared table message and keep it unless their setter is
        /// called.
        /// </summary>
        private string MessageId { get; set; } = MessageTable.GetMessage8();
        private string Subject { get; set; } = MessageTable.GetMessage8();
        private string Body_Html { get; set; } = MessageTable.GetMessage8();
        private string Body_Text { get; set; } = MessageTable.GetMessage8();
        private DateTimeOffset? Date { get; set; }

        private List<(string FileName, Stream Content)> Attachments { get; } = [];

        public override void Attachments_Add(string FileName, Stream Content)
        {
            // The stream returned by ToMemoryStream is what gets stored, and MsgKit receives it
            // only at write time.
            var C = Content.ToMemoryStream();
            Attachments.Add((FileName, C));
        }

        public override void Set_Date(DateTimeOffset Value)
        {
            Date = Value;
        }

        /// <summary>
        /// Each entry holds name, email and role in the order added, which decides which From and
        /// OnBehalfOf entries are picked and the recipient order.
        /// </summary>
        private List<(string, string, CommunicationParticipatingPacketRole)> Participants { get; } = [];

        public override void Participants_Add(string ContactName, string ContactEmail, CommunicationParticipatingPacketRole Role)
        {
            Participants.Add((ContactName, ContactEmail, Role));
        }

        public override void Set_MessageId(string Value)
        {
            MessageId = Value;
        }

        public override void Set_Subject(string Value)
        {
            Subject = Value;
        }

        public override void Set_Body_Html(string Value)
        {
            Body_Html = Value;
        }

        public override void Set_Body_Text(string Value)
        {
            Body_Text = Value;
        }

        public override Task WriteToAsync(Stream Dest, CancellationToken Token = default)
        {
            // Without a From participant, the sender uses MsgKit's unknown address as both email
            // and name.
            var From = new Sender(EmailAddresses.UnknownAddress, EmailAddresses.UnknownAddress);
            Representing? Representing = null;
            // The picking calls below work on this new list, not on the stored Participants list.
            var C = Participants.ToList();
            // The first From entry becomes the sender, and MsgKit takes the email before the
            // display name, hence Item2 before Item1.
            if (C.GetConsumingEnumerableFirst(x => x.Item3 is CommunicationParticipatingPacketRole.From).AsNullable().FirstOrDefault() is { } X1) From = new Sender(X1.Item2, X1.Item1);

            if (C.GetConsumingEnumerableFirst(x => x.Item3 is CommunicationParticipatingPacketRole.OnBehalfOf).AsNullable().FirstOrDefault() is { } X2) Representing = new Representing(X2.Item2, X2.Item1);
            // The Email is disposed when the method ends, after Save has written it.
            using var X0 = Representing != null ? new Email(From, Representing, Subject) : new Email(From, Subject);
            foreach (var (ContactName, ContactEmail, Role) in C)
                switch (Role)
                {
                    case CommunicationParticipatingPacketRole.To:
                        X0.Recipients.AddTo(ContactEmail, ContactName);
                        break;
                    case CommunicationParticipatingPacketRole.Cc:
                        X0.Recipients.AddCc(ContactEmail, ContactName);
                        break;
                    case CommunicationParticipatingPacketRole.Bcc:
                        X0.Recipients.AddBcc(ContactEmail, ContactName);
                        break;
                    // Entries left in the list with a role other than To, Cc or Bcc are written as
                    // Cc.
                    default:
                        X0.Recipients.AddCc(ContactEmail, ContactName);
                        break;
                }

            if (Body_Html.IsNotBlank()) X0.BodyHtml = Body_Html;
            if (Body_Text.IsNotBlank()) X0.BodyText = Body_Text;
            // Each attachment is added as not inline, with rendering position -1.
            foreach (var (FileName, Content) in Attachments) X0.Attachments.Add(Content, FileName, -1, false, MessageTable.GetMessage8());
            X0.InternetMessageId = MessageId;
            // The UTC form of the date becomes SentOn only when it lies within the FileDateTimes
            // range, so a missing or out-of-range date leaves SentOn unset.
            if (Date?.UtcDateTime is { } X3)
                if (X3 >= FileDateTimes.MinValue && X3 <= FileDateTimes.MaxValue)
                    X0.SentOn = X3;
            X0.Save(Dest);
            return Task.CompletedTask;
        }
    }
}
