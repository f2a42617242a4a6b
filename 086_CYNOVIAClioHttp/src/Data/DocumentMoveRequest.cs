/*
 * Moves or renames a document by sending a name and a new parent.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentMoveRequest : RequestBase {
        public Optional<string> Name { get; set; } = new();
        public Optional<long?> Parent_Id { get; set; } = new();
        public Optional<FileSystemEntryParentType> Parent_Type { get; set; } = new();
        protected override object GetNextContent() {
            // Returns a DocumentRequest instead of an ExpandoObject. Only these three fields are
            // copied across, and every other field of that request keeps its new() default.
            return new DocumentRequest() {
                Name = Name,
                Parent_Id = Parent_Id,
                Parent_Type = Parent_Type
            };
        }
    }
}
