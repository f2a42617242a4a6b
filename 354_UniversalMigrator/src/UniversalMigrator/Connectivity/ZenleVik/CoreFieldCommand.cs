/*
 * Describes one named field for a request body. GetNextContent takes the content object built by
 * the base Command and adds Value under the key held in Name, so the key is chosen per instance
 * rather than fixed. ToString, PrintMembers, GetHashCode and Equals each extend the base versions
 * with Name and Value, and the copy constructor carries both across.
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
    public partial record CoreFieldCommand :
            Command
    
    {
        public string Name { get; init; }

        public Optional<object> Value { get; init; }

        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            // McAdd receives the Optional wrapper itself, not an unwrapped value, with Name as the
            // key. The base content is built first, so this entry is added to it.
            return base.GetNextContent()
            .McAdd(Value, Name);
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CoreFieldCommand").Append(" { ");
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Name");
            builder.Append(" = ");
            builder.Append(Name);
            builder.Append(", ");
            builder.Append("Value");
            builder.Append(" = ");
            builder.Append(Value);
            return true;
        }

        /// <summary>
        /// Hashes fold as (base * -1521134295 + hash(Name)) * -1521134295 + hash(Value), so
        /// swapping the Name and Value hashes gives a different result.
        /// </summary>
        public override int GetHashCode() => (base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<object>>.Default.GetHashCode(Value);

        public virtual bool Equals(CoreFieldCommand? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(Name, other.Name) && global::System.Collections.Generic.EqualityComparer<Optional<object>>.Default.Equals(Value, other.Value));

        protected CoreFieldCommand(CoreFieldCommand original) : base(original)
        {
            Name = original.Name;
            Value = original.Value;
        }

        public CoreFieldCommand()
        {
            Value = new Optional<object>();
        }
    }
}
