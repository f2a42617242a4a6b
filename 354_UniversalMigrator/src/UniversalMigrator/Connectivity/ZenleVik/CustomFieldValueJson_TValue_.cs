/*
 * Typed form of a custom field value: it adds a Value of type TValue to the base fields, and the
 * converter builds it with string, decimal, double, bool or object as TValue. GetValue returns
 * Value as an object for callers holding the base type.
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
    public partial record CustomFieldValueJson<TValue> :
            CustomFieldValueJson
    
    {
        public TValue Value { get; init; }

        public override object? GetValue() => Value;

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            // Appends Value after whatever the base put into the display data.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Value);
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            // The type argument is not part of the name written here, so a string-valued record
            // and a double-valued record both print as "CustomFieldValueJson { ... }".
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
            builder.Append("Value");
            builder.Append(" = ");
            builder.Append(Value);
            return true;
        }

        public override int GetHashCode() => base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<TValue>.Default.GetHashCode(Value);

        /// <summary>
        /// Value is compared with EqualityComparer&lt;TValue&gt;.Default only once the base fields
        /// match.
        /// </summary>
        public virtual bool Equals(CustomFieldValueJson<TValue>? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<TValue>.Default.Equals(Value, other.Value));

        protected CustomFieldValueJson(CustomFieldValueJson<TValue> original) : base(original)
        {
            Value = original.Value;
        }

        public CustomFieldValueJson()
        {
        }
    }
}
