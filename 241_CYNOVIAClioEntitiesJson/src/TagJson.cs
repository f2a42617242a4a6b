/*
 * Immutable record for a tag with a name and a color, on JsonBase with String as its first type
 * argument, unlike the long used by the sibling records. Its init-only properties sit over
 * readonly fields, and with expressions use the protected copy constructor. Output, hashing and
 * equality start with JsonBase and then handle name before color.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json
{
    public record TagJson : JsonBase<String, TagJson>
    {
        private readonly String name;
        private readonly String color;

        protected override Type EqualityContract => typeof(TagJson);

        public String Name
        {
            get => name;
            init => name = value;
        }

        public String Color
        {
            get => color;
            init => color = value;
        }

        /// <summary>
        /// Only Name reaches the debugger display; Color is left out.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                .Data.Add(Name);

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("TagJson");
            stringBuilderers.Append(" { ");

            // PrintMembers always returns true here; with Name "Urgent" and Color "red", the text
            // ends "Name = Urgent, Color = red }".
            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The comma is added only when the base printed members.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Name = ");

            builder.Append(this.Name);

            builder.Append(", Color = ");

            builder.Append(this.Color);
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Name and then color are folded into the base hash by multiplying by -1521134295;
                // a null Color adds 0, and unchecked lets overflow wrap.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<String>.Default.GetHashCode(name);
                hashCode = (hashCode * -1521134295) + EqualityComparer<String>.Default.GetHashCode(color);
                return hashCode;
            }
        }

        /// <summary>
        /// Identity first, then the base, name and color; strings compare ordinally, so "Red" and
        /// "red" make two otherwise identical tags unequal.
        /// </summary>
        public virtual Boolean Equals(TagJson? other) => (System.Object)this == other || ((base.Equals((JsonBase<System.String, TagJson>)other) && EqualityComparer<String>.Default.Equals(name, other.name)) && EqualityComparer<String>.Default.Equals(color, other.color));

        /// <summary>
        /// Copies both strings for with expressions; strings are immutable, so the copy cannot
        /// affect the original.
        /// </summary>
        protected TagJson(TagJson original) : base(original)
        {
            name = original.name;
            color = original.color;
        }

        public TagJson()
        {
        }
    }
}
