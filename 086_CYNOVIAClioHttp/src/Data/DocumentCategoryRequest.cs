/*
 * Builds the body for a document category, which holds only its name.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentCategoryRequest : RequestBase {
        public Optional<string> Name { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Name, nameof(Name));

        }
    }
}
