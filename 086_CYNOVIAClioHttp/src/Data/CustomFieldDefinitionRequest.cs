/*
 * Builds the body that defines a custom field: its parent type, name, field type, display settings
 * and picklist options. All values are Optional, and they are added to an ExpandoObject under
 * their own property names.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CustomFieldDefinitionRequest : RequestBase {
        public Optional<ContactOrMatterType> Parent_Type { get; set; } = new();
        public Optional<string> Name { get; set; } = new();
        /// <summary>
        /// Field_Type is init-only, unlike the other members, so it can only be given when the
        /// request object is created.
        /// </summary>
        public Optional<CustomFieldDefinitionJsonFieldType> Field_Type { get; init; } = new();
        public Optional<List<CustomFieldDefinitionPicklistOptionRequest>> Picklist_Options { get; set; } = new();
        public Optional<long?> Display_Order { get; set; } = new();
        public Optional<bool?> Displayed { get; set; } = new();
        public Optional<bool?> Required { get; set; } = new();
        /// <summary>
        /// Picklist_Options is the only list here. It is converted to its element request type and
        /// added last, after the scalar settings.
        /// </summary>
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Parent_Type, nameof(Parent_Type))
                .AddProperty(Name, nameof(Name))
                .AddProperty(Field_Type, nameof(Field_Type))
                .AddProperty(Display_Order, nameof(Display_Order))
                .AddProperty(Displayed, nameof(Displayed))
                .AddProperty(Required, nameof(Required))
                .AddProperty(Picklist_Options.Convert<CustomFieldDefinitionPicklistOptionRequest>(), nameof(Picklist_Options));
        }
    }
}
