/*
 * Builds the body that asks for a document to be generated from a template for a matter, with a
 * file name and a list of export formats.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Immutable;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentAutomationRequest : RequestBase {
        public Optional<long?> Document_Template_Id { get; set; } = new();
        public Optional<long?> Matter_Id { get; set; } = new();
        public Optional<string> FileName { get; set; } = new();
        /// <summary>
        /// Unlike the other members, this is not an Optional. It defaults to an empty list, so a
        /// list is passed under "formats" even when the caller gives none.
        /// </summary>
        public ImmutableList<DocumentAutomationExportFormat> Export_Formats { get; init; } = [];
        /// <summary>
        /// The template and matter go out as id references; the export formats as their lowercased
        /// names.
        /// </summary>
        protected override object GetNextContent() {
            // The keys are fixed strings rather than nameof, so FileName is sent as "filename",
            // and the id fields drop their "_id" suffix.
            return new System.Dynamic.ExpandoObject()
                .AddIdProperty(Document_Template_Id, "document_template")
                .AddIdProperty(Matter_Id, "matter")
                .AddProperty(FileName, "filename")
                .AddProperty(Export_Formats.Select(LowerStringValue).ToList(), "formats");
        }
    }
}
