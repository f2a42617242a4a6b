/*
 * Starts a document upload by sending a DocumentRequest with the new document's parent, name,
 * category and metadata.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentUploadRequest : RequestBase {
        public Optional<long?> Parent_Id { get; set; } = new();
        public Optional<FileSystemEntryParentType> Parent_Type { get; set; } = new();
        public Optional<long?>Communication_Id { get; set; } = new();
        public Optional<long?> Document_Category_Id { get; set; } = new();
        public Optional<string> Name { get; set; } = new();
        public Optional<DateTimeOffset?> Received_At { get; set; } = new();
        public Optional<List<ExternalPropertyRequest>> External_Properties { get; set; } = new();
        public Optional<string> Author { get; set; } = new();
        protected override object GetNextContent() {
            // Fully_Uploaded, Uuid and Multiparts are left at their defaults here. The three
            // upload classes differ in the flag they set: none here, false for more parts and true
            // on completion. Parent_Type goes out under "parent.type" through DocumentRequest, and
            // the remaining fields are copied one-to-one.
            return new DocumentRequest() { 
                Parent_Id = Parent_Id, 
                Parent_Type = Parent_Type,
                Communication_Id = Communication_Id,
                Document_Category_Id = Document_Category_Id,
                Name = Name, 
                Received_At = Received_At,
                External_Properties = External_Properties,
                Author = Author
            };
        }
    }
}
