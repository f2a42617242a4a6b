/*
 * Builds the body for a custom action from its label, target URL and UI reference.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CustomActionRequest : RequestBase {
        public Optional<string> Label { get; set; } = new();
        public Optional<string> Target_Url { get; set; } = new();
        /// <summary>
        /// Ui_Reference holds a CustomActionUiReference value, and it is added like the two
        /// strings.
        /// </summary>
        public Optional<CustomActionUiReference> Ui_Reference { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Label, nameof(Label))
                .AddProperty(Target_Url, nameof(Target_Url))
                .AddProperty(Ui_Reference, nameof(Ui_Reference));
        }
    }
}
