/*
 * Describes a contact category as an immutable record of three Optional-wrapped text values, each
 * kept in a readonly field and exposed through an init-only property with a JSON name.
 * GetNextContent adds reference_code, subject and description, in that order, after whatever the
 * base request has already built. Equality, hashing, printing and the copy constructor are written
 * out by hand and all cover the same three fields, so a new field has to be threaded through each
 * of them, through GetNextContent and through the parameterless constructor.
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
    /// Represents a Category a contact can be placed in.
    /// </summary>
    /// <seealso cref="ContactCategoryParticipantRequestJson" />
    public record ContactCategoryRequestJson : BaseRequestJson
    {
        /// <summary>
        /// JsonIgnore keeps these private backing fields out of System.Text.Json handling, and
        /// readonly means only the constructors and the init accessors can assign them.
        /// </summary>
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_referenceCode;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_subject;
        [JsonIgnore] private readonly System.Text.Json.Optional<string?> m_description;

        protected override Type EqualityContract
        {
            get { return typeof(ContactCategoryRequestJson); }
        }

        /// <summary>
        /// A "nice" or "natural" Identifier for the category"
        /// </summary>
        [JsonPropertyName("reference_code")]
        public System.Text.Json.Optional<string?> ReferenceCode
        {
            get { return m_referenceCode; }
            init { m_referenceCode = value; }
        }

        /// <summary>
        /// Name of the category to display to users
        /// </summary>
        [JsonPropertyName("subject")]
        public System.Text.Json.Optional<string?> Subject
        {
            get { return m_subject; }
            init { m_subject = value; }
        }

        /// <summary>
        /// Describeso the category (optional)
        /// </summary>
        [JsonPropertyName("description")]
        public System.Text.Json.Optional<string?> Description
        {
            get { return m_description; }
            init { m_description = value; }
        }

        /// <summary>
        /// Falls back to a new ExpandoObject when the base content is null, then chains three
        /// AddProperty calls with default settings; the claim strings match the JsonPropertyName
        /// values above, so renaming one means renaming the other.
        /// </summary>
        protected override System.Dynamic.ExpandoObject GetNextContent()
        {
            return ((System.Dynamic.ExpandoObject?)base.GetNextContent() ?? new ExpandoObject())
                .AddProperty(value: ReferenceCode, claim: "reference_code")
                .AddProperty(value: Subject, claim: "subject")
                .AddProperty(value: Description, claim: "description")
            ;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("ContactCategoryRequestJson");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Writes base members first, adds ", " only if the base wrote any, then emits
        /// "ReferenceCode = ..., Subject = ..., Description = ..." and always returns true.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append(nameof(ReferenceCode));
            builder.Append(" = ");
            builder.Append((object?)ReferenceCode);
            builder.Append(", ");
            builder.Append(nameof(Subject));
            builder.Append(" = ");
            builder.Append((object?)Subject);
            builder.Append(", ");
            builder.Append(nameof(Description));
            builder.Append(" = ");
            builder.Append((object?)Description);
            return true;
        }

        /// <summary>
        /// Combines the base hash with the three field hashes by multiplying by -1521134295 before
        /// each addition; order matters, and overflow wraps in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_referenceCode);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_subject);
            hashCode = hashCode * -1521134295 + EqualityComparer<System.Text.Json.Optional<string?>>.Default.GetHashCode(m_description);
            return hashCode;
        }

        /// <summary>
        /// Reference equality short-circuits to true; otherwise base.Equals must succeed before the
        /// three fields of other are read and compared, the same fields GetHashCode hashes.
        /// </summary>
        public virtual bool Equals(ContactCategoryRequestJson? other)
        {
            return (object)this == other || base.Equals(other)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_referenceCode, other.m_referenceCode)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_subject, other.m_subject)
                && EqualityComparer<System.Text.Json.Optional<string?>>.Default.Equals(m_description, other.m_description);
        }

        /// <summary>
        /// A with-expression calls this copy constructor, which copies all three values after the
        /// base copy; the init accessors named in the expression then replace only those values.
        /// </summary>
        protected ContactCategoryRequestJson(ContactCategoryRequestJson original)
            : base(original)
        {
            m_referenceCode = original.m_referenceCode;
            m_subject = original.m_subject;
            m_description = original.m_description;
        }

        /// <summary>
        /// After the base's parameterless constructor, gives each field an Optional built by its
        /// parameterless constructor; initializer values are applied afterwards.
        /// </summary>
        public ContactCategoryRequestJson()
        {
            m_referenceCode = new System.Text.Json.Optional<string?>();
            m_subject = new System.Text.Json.Optional<string?>();
            m_description = new System.Text.Json.Optional<string?>();
        }
    }
}
