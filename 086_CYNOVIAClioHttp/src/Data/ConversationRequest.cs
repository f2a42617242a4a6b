/*
 * Builds the body for updating a conversation: its matter link and its archived and read flags.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class ConversationRequest : RequestBase {
        public Optional<long?> Matter_Id { get; set; } = new();
        public Optional<bool?> Archived { get; set; } = new();
        public Optional<bool?> Read { get; set; } = new();
        /// <summary>
        /// Matter_Id is added with AddIdProperty, while the two flags use AddProperty.
        /// </summary>
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Matter_Id, nameof(Matter_Id))
                .AddProperty(Archived, nameof(Archived))
                .AddProperty(Read, nameof(Read));
        }
    }
}
