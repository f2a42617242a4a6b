/*
 * Holds one custom field value to send, as a numeric id and a string. GetNextContent adds both to
 * the base content with AddProperty under the keys "id" and "value", unlike the Optional-based
 * commands here that use McAdd. CustomFieldValuesCommand collects these in its list.
 */
using System;
using System.Collections.Generic;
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
    public partial record CustomFieldValueCommand :
            Command
    
    {
        public long Id { get; init; }

        public string Value { get; init; }

        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            return base.GetNextContent()
            .AddProperty(Id, "id")
            .AddProperty(Value, "value");
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CustomFieldValueCommand").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Id");
            builder.Append(" = ");
            // Id is formatted with long.ToString(), which follows the current culture's number
            // format.
            builder.Append(Id.ToString());
            builder.Append(", ");
            builder.Append("Value");
            builder.Append(" = ");
            builder.Append(Value);
            return true;
        }

        /// <summary>
        /// (base * -1521134295 + hash(Id)) * -1521134295 + hash(Value); the field order changes the
        /// result.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(Id)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Value);

        public virtual bool Equals(CustomFieldValueCommand? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(Id, other.Id) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Value, other.Value));

        protected CustomFieldValueCommand(CustomFieldValueCommand original) : base(original)
        {
            Id = original.Id;
            Value = original.Value;
        }

        public CustomFieldValueCommand()
        {
            // Value starts as an empty string rather than null, so PrintMembers and the "value"
            // entry get a string even if it is never set. Id starts at 0.
            Value = global::System.String.Empty;
        }
    }
}
