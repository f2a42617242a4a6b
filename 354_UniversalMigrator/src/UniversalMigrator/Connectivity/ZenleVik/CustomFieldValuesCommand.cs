/*
 * Wraps a list of CustomFieldValueCommand items and adds it to the base content under
 * "custom_field_values" via McAdd. The list starts empty. Because it is immutable, it is shared
 * rather than duplicated when the record is copied.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    public partial record CustomFieldValuesCommand :
            Command
    
    {
        public ImmutableList<CustomFieldValueCommand> Custom_Field_Values { get; init; }

        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            return base.GetNextContent()
            .McAdd(Custom_Field_Values, "custom_field_values");
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CustomFieldValuesCommand").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Custom_Field_Values");
            builder.Append(" = ");
            // Append(object) uses the list's ToString, which ImmutableList does not override, so
            // this prints the type name rather than the items.
            builder.Append(Custom_Field_Values);
            return true;
        }

        public override int GetHashCode() => base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<ImmutableList<CustomFieldValueCommand>>.Default.GetHashCode(Custom_Field_Values);

        /// <summary>
        /// The default comparer on ImmutableList falls back to reference equality. Two commands are
        /// equal only if they hold the same list instance, not merely lists with the same items.
        /// </summary>
        public virtual bool Equals(CustomFieldValuesCommand? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<ImmutableList<CustomFieldValueCommand>>.Default.Equals(Custom_Field_Values, other.Custom_Field_Values));

        protected CustomFieldValuesCommand(CustomFieldValuesCommand original) : base(original)
        {
            Custom_Field_Values = original.Custom_Field_Values;
        }

        public CustomFieldValuesCommand()
        {
            // Because the list starts empty rather than null, McAdd and PrintMembers get a list
            // unless an initializer sets null.
            Custom_Field_Values = global::System.Collections.Immutable.ImmutableList.Create<CustomFieldValueCommand>();
        }
    }
}
