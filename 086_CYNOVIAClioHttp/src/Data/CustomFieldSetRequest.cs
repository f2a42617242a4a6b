/*
 * Builds the body for a custom field set from its displayed flag, name and parent type, each kept
 * as an Optional.
 */
using System.Net.NetworkInformation;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CustomFieldSetRequest : RequestBase {
        public Optional<bool?> Displayed { get; set; } = new();
        public Optional<string> Name { get; set; } = new();
        public Optional<ContactOrMatterType> Parent_Type { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Displayed, nameof(Displayed))
                .AddProperty(Name, nameof(Name))
                .AddProperty(Parent_Type, nameof(Parent_Type));
        }
    }
}
