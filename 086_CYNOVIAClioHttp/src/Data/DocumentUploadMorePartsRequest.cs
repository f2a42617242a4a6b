/*
 * Asks for further upload parts for an existing upload, identified by Uuid.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentUploadMorePartsRequest : RequestBase {
        public Optional<string> Uuid { get; set; } = new();
        public Optional<List<DocumentMutipartRequest>> Multiparts { get; set; } = new();
        protected override object GetNextContent() {
            // Fully_Uploaded is always false here, and the new Multiparts list is sent with the
            // same Uuid.
            return new DocumentRequest() {
                Fully_Uploaded = false,
                Uuid = Uuid,
                Multiparts = Multiparts
            };
        }
    }
}
