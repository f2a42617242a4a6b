/*
 * Builds the body for a comment on a document: the item it belongs to and the message text.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentCommentRequest : RequestBase {
        public Optional<long?> Item_Id { get; set; } = new();
        public Optional<string> Message { get; set; } = new();
        protected override object GetNextContent() {
            // Item_Id goes through AddIdProperty, while Message uses AddProperty.
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Item_Id, nameof(Item_Id))
                .AddProperty(Message, nameof(Message));
        }
    }
}
