/*
 * Builds the body for a custom field group from a parent type, name, displayed flag and the ids of
 * its custom fields.
 */
using CYNOVIA.Clio.Entities.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CustomFieldGroupRequest : RequestBase {
        public Optional<ContactOrMatterType> Parent_Type { get; set; } = new();
        public Optional<string> Name { get; set; } = new();
        public Optional<bool?> Displayed { get; set; } = new();
        /// <summary>
        /// The field ids are held as IdRequest objects rather than raw numbers, and the list goes
        /// through Convert before being added.
        /// </summary>
        public Optional<List<IdRequest>> Custom_Field_Ids { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Parent_Type, nameof(Parent_Type))
                .AddProperty(Name, nameof(Name))
                .AddProperty(Displayed, nameof(Displayed))
                .AddProperty(Custom_Field_Ids.Convert<IdRequest>(), nameof(Custom_Field_Ids));
        }
    }
}
