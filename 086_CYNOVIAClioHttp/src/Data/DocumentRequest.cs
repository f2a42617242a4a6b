/*
 * Builds a document body on top of the shared file-system-entry content, adding document-only
 * fields.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    /// <summary>
    /// The upload, move and completion requests return a DocumentRequest from their own
    /// GetNextContent. Members they set here, such as Name, Parent_Id, Received_At and Author, are
    /// inherited, since this class does not declare them.
    /// </summary>
    public class DocumentRequest : FileSystemEntryRequest {
        public Optional<FileSystemEntryParentType> Parent_Type { get; set; } = new();
        public Optional<long?> Communication_Id { get; set; } = new();
        public Optional<bool?> Fully_Uploaded { get; set; } = new();
        public Optional<string> Uuid { get; set; } = new();
        public Optional<List<DocumentMutipartRequest>> Multiparts { get; set; } = new();
        protected override object GetNextContent() {
            // GetBaseContent supplies the inherited fields first. The document fields are then
            // appended, with Parent_Type placed under the dotted key "parent.type".
            return GetBaseContent()
                .AddProperty(Parent_Type, "parent.type")
                .AddProperty(Communication_Id, nameof(Communication_Id))
                .AddProperty(Fully_Uploaded, nameof(Fully_Uploaded))
                .AddProperty(Uuid, nameof(Uuid))
                .AddProperty(Multiparts.Convert<DocumentMutipartRequest>(), nameof(Multiparts));
        }
    }
}
