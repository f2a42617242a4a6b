/*
 * Holds the pair of ids needed to place a contact in a category as an immutable record of two
 * Optional-wrapped values, each exposed through an init-only property named for JSON.
 * GetNextContent appends contact_id and then contact_category_id to whatever content the base
 * request builds. The hand-written equality, hashing, printing and copy members all cover the same
 * two fields, so a new field has to be added to each of them as well.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    /// <summary>
    /// Used to combine Contact objects and Category objects to allow categorizing a contact. 
    /// </summary>
    /// <seealso cref="ContactCategoryRequestJson" />
    public record ContactCategoryParticipantRequestJson : BaseRequestJson
    {
        /// <summary>
        /// Readonly backing fields, ignored by System.Text.Json; they are set only by the
        /// constructors and the init accessors.
        /// </summary>
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_contactId;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_contactCategoryId;

        protected override Type EqualityContract
        {
            get { return typeof(ContactCategoryParticipantRequestJson); }
        }

        [JsonPropertyName("contact_id")]
        public System.Text.Json.Optional<string?> ContactId
        {
            get { return m_contactId; }
            init { m_contactId = value; }
        }
        
        [JsonPropertyName("contact_category_id")]
        public System.Text.Json.Optional<string?> ContactCategoryId
        {
            get { return m_contactCategoryId; }
            init { m_contactCategoryId = value; }
        }

        /// <summary>
        /// Starts from the base request's content, or from a new ExpandoObject when the base
        /// returns null, and adds both ids with AddProperty's default settings, no converter and no
        /// ignoreNull flag.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent()
        {
            return ((System.Dynamic.ExpandoObject?)base.GetNextContent() ?? new ExpandoObject())
                .AddProperty(value: ContactId, claim: "contact_id")
                .AddProperty(value: ContactCategoryId, claim: "contact_category_id");
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("ContactCategoryParticipantRequestJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// After any base members and their ", " separator, appends "ContactId = ...,
        /// ContactCategoryId = ..." and returns true, so ToString adds a space before the closing
        /// brace.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(ContactId));
            builder.Append(" = ");
            builder.Append((object?)ContactId);
            builder.Append(", ");
            builder.Append(nameof(ContactCategoryId));
            builder.Append(" = ");
            builder.Append((object?)ContactCategoryId);
            return true;
        }

        /// <summary>
        /// Multiplies the running hash by -1521134295 before adding each field's hash, so swapping
        /// the two id values changes the result; overflow wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_contactId);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_contactCategoryId);
            return hashCode;
        }

        /// <summary>
        /// A reference match returns true at once; otherwise base.Equals must pass before both ids
        /// are compared, because other's fields are read only after it succeeds.
        /// </summary>
        public virtual bool Equals(ContactCategoryParticipantRequestJson? other)
        {
            return (object)this == other || base.Equals(other)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_contactId, other.m_contactId)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_contactCategoryId, other.m_contactCategoryId);
        }

        /// <summary>
        /// Used by with-expressions: copies both ids after the base copy, before any init accessor
        /// replaces one.
        /// </summary>
        protected ContactCategoryParticipantRequestJson(ContactCategoryParticipantRequestJson original)
            : base(original)
        {
            m_contactId = original.m_contactId;
            m_contactCategoryId = original.m_contactCategoryId;
        }

        public ContactCategoryParticipantRequestJson()
        {
            m_contactId = new System.Text.Json.Optional<string?>();
            m_contactCategoryId = new System.Text.Json.Optional<string?>();
        }
    }
}
