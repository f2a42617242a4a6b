/*
 * Describes one receiver of a conversation message by id, contact-or-user type and sharing option.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class ConversationMessageReceiverRequest : RequestBase {
        /// <summary>
        /// These members are plain values with no Optional wrapper, so all three are handed to
        /// AddProperty on every call.
        /// </summary>
        public long Id { get; set; }
        public ContactOrUserType Type { get; set; }
        public ConversationSharingOption Sharing_Option { get; set; }
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Id, nameof(Id))
                .AddProperty(Type, nameof(Type))
                .AddProperty(Sharing_Option, nameof(Sharing_Option));
        }
    }
}
