/*
 * Reference to a custom field definition, keyed by a long id through IdReferenceJson, that also
 * records the definition's field type. CustomFieldValueJsonConverter reads Field_Type from this
 * reference to decide whether a numeric value becomes decimal or double.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    public partial record CustomFieldDefinitionReferenceJson :
            IdReferenceJson<long, CustomFieldDefinitionJson>
    
    {
        public CustomFieldDefinitionFieldType Field_Type { get; init; }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CustomFieldDefinitionReferenceJson").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Field_Type");
            builder.Append(" = ");
            // Enum ToString writes the member name, or the number when the value matches no
            // defined member.
            builder.Append(Field_Type.ToString());
            return true;
        }

        public override int GetHashCode() => base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<CustomFieldDefinitionFieldType>.Default.GetHashCode(Field_Type);

        /// <summary>
        /// Two references that the base considers equal still differ if their Field_Type differs.
        /// </summary>
        public virtual bool Equals(CustomFieldDefinitionReferenceJson? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<CustomFieldDefinitionFieldType>.Default.Equals(Field_Type, other.Field_Type));

        protected CustomFieldDefinitionReferenceJson(CustomFieldDefinitionReferenceJson original) : base(original)
        {
            Field_Type = original.Field_Type;
        }

        /// <summary>
        /// Field_Type is left at the enum's default value unless an initializer sets it.
        /// </summary>
        public CustomFieldDefinitionReferenceJson()
        {
        }
    }
}
