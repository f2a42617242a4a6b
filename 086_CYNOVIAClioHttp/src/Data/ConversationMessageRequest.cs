/*
 * Builds the body for a conversation message from Optional ids, subject, body and receivers.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class ConversationMessageRequest : RequestBase {
        public Optional<long?> Attachment_Document_Id { get; set; } = new();
        public Optional<long?> Attachment_Document_Version_Id { get; set; } = new();
        public Optional<long?> Conversation_Id { get; set; } = new();
        public Optional<long?> Matter_Id { get; set; } = new();
        public Optional<string> Subject { get; set; } = new();
        public Optional<string> Body { get; set; } = new();
        /// <summary>
        /// Each receiver is itself a RequestBase, and the list is passed through Convert before
        /// being added under Receivers.
        /// </summary>
        public Optional<List<ConversationMessageReceiverRequest>> Receivers { get; set; } = new();
        protected override object GetNextContent() {
            // The two attachment ids use explicit dotted keys, "attachment.document_id" and
            // "attachment.document_version_id", instead of nameof, and go through AddProperty. The
            // conversation and matter ids go through AddIdProperty.
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Conversation_Id, nameof(Conversation_Id))
                .AddIdProperty(Matter_Id, nameof(Matter_Id))
                .AddProperty(Attachment_Document_Id, "attachment.document_id")
                .AddProperty(Attachment_Document_Version_Id, "attachment.document_version_id")
                .AddProperty(Subject, nameof(Subject))
                .AddProperty(Body, nameof(Body))
                .AddProperty(Receivers.Convert<ConversationMessageReceiverRequest>(), nameof(Receivers));
        }
    }
}
