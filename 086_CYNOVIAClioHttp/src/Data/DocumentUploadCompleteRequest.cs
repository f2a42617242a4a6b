/*
 * Completes a document upload by sending a DocumentRequest marked as fully uploaded, together with
 * the metadata known at that point.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentUploadCompleteRequest : RequestBase {
        public Optional<string> Uuid { get; set; } = new();
        public Optional<long?> Communication_Id { get; set; } = new();
        public Optional<long?> Document_Category_Id { get; set; } = new();
        public Optional<DateTimeOffset?> Received_At { get; set; } = new();
        public Optional<List<ExternalPropertyRequest>> External_Properties { get; set; } = new();
        public Optional<string> Author { get; set; } = new();
        protected override object GetNextContent() {
            // Fully_Uploaded is always true here, and this is the one difference from the
            // more-parts request, which sends false. Uuid carries the upload's identifier across
            // both requests, and the remaining fields are copied as given.
            return new DocumentRequest() {
                Uuid = Uuid,
                Fully_Uploaded = true,
                Received_At = Received_At,
                Communication_Id = Communication_Id,
                Document_Category_Id = Document_Category_Id,
                External_Properties = External_Properties,
                Author = Author
            };
        }
    }
}
