/*
 * Immutable record holding a practice area's optional category, name and code, built on JsonBase
 * with a long type argument. Its properties are init-only over readonly fields, so values are set
 * only in an object initializer or a with expression, and the latter runs the protected copy
 * constructor. ToString, PrintMembers, GetHashCode and Equals each defer to JsonBase first and
 * then take the three fields in the same order: category, name, code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Extensions;

namespace CYNOVIA.Clio.Entities.Json
{
    public record PracticeAreaJson : JsonBase<long, PracticeAreaJson>
    {
        private readonly PracticeAreaCategory? category;
        private readonly string             name;
        private readonly string             code;

        protected override Type EqualityContract => typeof(PracticeAreaJson);

        public PracticeAreaCategory? Category
        {
            get => category;
            init => category = value;
        }

        public string Name
        {
            get => name;
            init => name = value;
        }

        public string Code
        {
            get => code;
            init => code = value;
        }

        /// <summary>
        /// Extends the base debugger display by putting Code in the prefix section and Name in the
        /// data section; Category is not shown there.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                                .Prefix.Add(Code)
                                                                                                .Data.Add(Name);

        public override string ToString()
        {
            StringBuilder stringBuilderers = new StringBuilder();
            stringBuilderers.Append("PracticeAreaJson");
            stringBuilderers.Append(" { ");

            // PrintMembers here always returns true, so a space always precedes the closing brace;
            // with Name "Civil" and Code "CV" the text ends "Name = Civil, Code = CV }".
            if (PrintMembers(stringBuilderers))
            {
                stringBuilderers.Append(' ');
            }

            stringBuilderers.Append('}');

            return stringBuilderers.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // The comma is written only when the base printed members, so the list never opens
            // with a stray separator.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Category = ");

            builder.Append(this.Category.ToString());

            builder.Append(", Name = ");

            // A null Name appends nothing, leaving "Name = " directly followed by the next
            // separator.
            builder.Append(this.Name);

            builder.Append(", Code = ");

            builder.Append(this.Code);
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base hash and folds in each field by multiplying by -1521134295
                // and adding that field's hash; unchecked lets the product wrap on overflow
                // instead of throwing, and a null field adds 0.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + EqualityComparer<PracticeAreaCategory?>.Default.GetHashCode(category);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(name);
                hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(code);
                return hashCode;
            }
        }

        /// <summary>
        /// Reference identity short-circuits first; otherwise the base must match, then category,
        /// name and code are compared in that order, stopping at the first mismatch. Strings
        /// compare ordinally, so "CV" and "cv" differ.
        /// </summary>
        public virtual Boolean Equals(PracticeAreaJson? other) => (System.Object)this == other || ((base.Equals((JsonBase<System.Int64, PracticeAreaJson>)other) && EqualityComparer<PracticeAreaCategory?>.Default.Equals(category, other.category)) && EqualityComparer<System.String>.Default.Equals(name, other.name)) && EqualityComparer<System.String>.Default.Equals(code, other.code);

        /// <summary>
        /// Runs for with expressions; each field value is copied as is and nothing is cloned.
        /// </summary>
        protected PracticeAreaJson(PracticeAreaJson original) : base(original)
        {
            category = original.category;
            name = original.name;
            code = original.code;
        }

        public PracticeAreaJson()
        {
        }
    }
}
