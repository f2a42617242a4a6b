/*
 * Extends the address request record it derives from with one Optional-wrapped value, emitted as
 * "value" after the base content and included in the hand-written equality, hashing, printing and
 * copy members.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ContactEmailAddressRequestJson : AddressRequestJson
    {
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_value;
        protected override Type EqualityContract
        {
            get { return typeof(ContactEmailAddressRequestJson); }
        }

        [JsonPropertyName("value")]
        public System.Text.Json.Optional<string?> Value
        {
            get { return m_value; }
            init { m_value = value; }
        }

        /// <summary>
        /// Takes the base record's content, or a new ExpandoObject when that is null, and appends
        /// the value with AddProperty's default settings.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent()
        {
            return ((System.Dynamic.ExpandoObject?)base.GetNextContent() ?? new ExpandoObject())
                .AddProperty(value: Value, claim: "value");
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("ContactEmailAddressRequestJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Output looks like "&lt;base members&gt;, Value = ..."; the ", " appears only if the base
        /// wrote members, and true is always returned.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(Value));
            builder.Append(" = ");
            builder.Append((object?)Value);
            return true;
        }

        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_value);
            return hashCode;
        }

        /// <summary>
        /// Reference equality returns true at once; otherwise the base comparison must pass before
        /// other's value is read and compared.
        /// </summary>
        public virtual bool Equals(ContactEmailAddressRequestJson? other)
        {
            return (object)this == other || base.Equals(other)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_value, other.m_value);
        }

        /// <summary>
        /// Copies the value after the base copy; with-expressions run this before their init
        /// accessors.
        /// </summary>
        protected ContactEmailAddressRequestJson(ContactEmailAddressRequestJson original)
            : base(original)
        {
            m_value = original.m_value;
        }

        public ContactEmailAddressRequestJson()
        {
            m_value = new System.Text.Json.Optional<string?>();
        }
    }
}
