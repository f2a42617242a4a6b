/*
 * Builds the body for a document template from a category id, file content and file name.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentTemplateRequest : RequestBase {
        public Optional<long?> Document_Category_Id { get; set; } = new();
        public Optional<string> File { get; set; } = new();
        public Optional<string> Filename { get; set; } = new();
        /// <summary>
        /// Document_Category_Id goes through AddIdProperty, while the file and file name use
        /// AddProperty.
        /// </summary>
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Document_Category_Id, nameof(Document_Category_Id))
                .AddProperty(File, nameof(File))
                .AddProperty(Filename, nameof(Filename));
        }
    }
}
