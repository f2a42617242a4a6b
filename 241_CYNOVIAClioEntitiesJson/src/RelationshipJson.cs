/*
 * Immutable record tying a description to two reference values typed over MatterJson and
 * ContactJson, layered on JsonBase with a long type argument. Fields are readonly and set through
 * init accessors, so any change goes through a with expression, which calls the protected copy
 * constructor. Text output, hashing and equality all begin with JsonBase's result and then take
 * description, matter and contact in that fixed order, while the debugger display adds only the
 * description.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json
{
    public record RelationshipJson : JsonBase<long, RelationshipJson>
    {
        private readonly String                    description;
        private readonly IdReferenceJson<long, MatterJson>  matter;
        private readonly IdReferenceJson<long, ContactJson> contact;

        protected override Type EqualityContract => typeof(RelationshipJson);

        public String Description
        {
            get => description;
            init => description = value;
        }

        public IdReferenceJson<long, MatterJson> Matter
        {
            get => matter;
            init => matter = value;
        }

        public IdReferenceJson<long, ContactJson> Contact
        {
            get => contact;
            init => contact = value;
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                .Data.Add(Description);

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("RelationshipJson");
            stringBuilderers.Append(" { ");

            // PrintMembers always returns true, so a space is always written before the closing
            // brace.
            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The separator is added only if the base printed something, keeping the list free of
            // a leading comma.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Description = ");

            builder.Append(this.Description);

            builder.Append(", Matter = ");

            // Matter and Contact go through Append(object), so their own ToString text appears
            // inline; a null reference appends nothing.
            builder.Append(this.Matter);

            builder.Append(", Contact = ");

            builder.Append(this.Contact);
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by -1521134295 inside unchecked, so
                // overflow wraps; from a running value of 1, a description hashing to 5 gives
                // -1521134290.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<String>.Default.GetHashCode(description);
                hashCode = (hashCode * -1521134295) + EqualityComparer<IdReferenceJson<long, MatterJson>>.Default.GetHashCode(matter);
                hashCode = (hashCode * -1521134295) + EqualityComparer<IdReferenceJson<long, ContactJson>>.Default.GetHashCode(contact);
                return hashCode;
            }
        }

        /// <summary>
        /// After identity and the base check, matter and contact are compared with their types'
        /// default equality; the &amp;&amp; chain stops at the first field that differs, and
        /// description is compared ordinally, so letter case matters.
        /// </summary>
        public virtual Boolean Equals(RelationshipJson? other) => (System.Object)this == other || ((base.Equals((JsonBase<System.Int64, RelationshipJson>)other) && EqualityComparer<String>.Default.Equals(description, other.description)) && EqualityComparer<IdReferenceJson<long, MatterJson>>.Default.Equals(matter, other.matter)) && EqualityComparer<IdReferenceJson<long, ContactJson>>.Default.Equals(contact, other.contact);

        /// <summary>
        /// Copies the three references unchanged, so a copy made with a with expression shares the
        /// same Matter and Contact objects as the original.
        /// </summary>
        protected RelationshipJson(RelationshipJson original) : base(original)
        {
            description = original.description;
            matter = original.matter;
            contact = original.contact;
        }

        public RelationshipJson()
        {
        }
    }
}
