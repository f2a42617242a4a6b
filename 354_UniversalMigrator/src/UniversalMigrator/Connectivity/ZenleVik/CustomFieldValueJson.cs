/*
 * Base record for a custom field value as read from JSON. It holds the referenced field definition
 * plus creation and update timestamps, while the value itself lives in the generic
 * CustomFieldValueJson<TValue> subclass. GetValue lets code holding this base type reach the value
 * as an object; here it returns null, and the subclass overrides it. CustomFieldValueJsonConverter
 * reads JSON for this type and picks which generic subclass to build.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Unicode;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    public partial record CustomFieldValueJson :
            System.Text.Json.JsonRecord
    
    {
        public CustomFieldDefinitionReferenceJson Custom_Field { get; init; }

        public System.DateTimeOffset Created_At { get; init; }

        public System.DateTimeOffset Updated_At { get; init; }

        /// <summary>
        /// Returns null at this level, so a plain CustomFieldValueJson without a typed subclass
        /// reports no value.
        /// </summary>
        public virtual object? GetValue() => null;

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CustomFieldValueJson").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Custom_Field");
            builder.Append(" = ");
            // Custom_Field goes through Append(object), so it is written using the reference's own
            // ToString, and a null reference appends nothing.
            builder.Append(Custom_Field);
            builder.Append(", ");
            builder.Append("Created_At");
            builder.Append(" = ");
            // DateTimeOffset.ToString uses the current culture's format, so this text can differ
            // between machines.
            builder.Append(Created_At.ToString());
            builder.Append(", ");
            builder.Append("Updated_At");
            builder.Append(" = ");
            builder.Append(Updated_At.ToString());
            return true;
        }

        /// <summary>
        /// Hash order is base, Custom_Field, Created_At, Updated_At, with each step multiplying by
        /// -1521134295 before adding the next hash.
        /// </summary>
        public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<CustomFieldDefinitionReferenceJson>.Default.GetHashCode(Custom_Field)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset>.Default.GetHashCode(Created_At)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset>.Default.GetHashCode(Updated_At);

        public virtual bool Equals(CustomFieldValueJson? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<CustomFieldDefinitionReferenceJson>.Default.Equals(Custom_Field, other.Custom_Field) && global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset>.Default.Equals(Created_At, other.Created_At) && global::System.Collections.Generic.EqualityComparer<System.DateTimeOffset>.Default.Equals(Updated_At, other.Updated_At));

        protected CustomFieldValueJson(CustomFieldValueJson original) : base(original)
        {
            Custom_Field = original.Custom_Field;
            Created_At = original.Created_At;
            Updated_At = original.Updated_At;
        }

        public CustomFieldValueJson()
        {
        }
    }
}
