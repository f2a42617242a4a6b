/*
 * A member-free record layered on its base: ToString wraps the base's member list in the type name
 * and braces, and equality, hashing and cloning pass straight through to the base.
 */
#nullable enable

using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

// ReSharper disable ConvertClosureToMethodGroup
// ReSharper disable StringLiteralTypo

namespace UniversalMigrator.Connectivity.Advologix.Json
{
    public record ContentVersionCommentJson : SalesForceBase.Json.ContentVersionCommentJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentVersionCommentJson");
            text.Append(" { ");
            // When the base prints nothing the output is "ContentVersionCommentJson { }";
            // otherwise a space follows the last member.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(ContentVersionCommentJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        /// <summary>
        /// Hashes only base state, which is all the state this record has.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ContentVersionCommentJson? other) => base.Equals(other);

        protected ContentVersionCommentJson(ContentVersionCommentJson original) : base(original)
        {
        }

        public ContentVersionCommentJson()
        {
        }
    }
}
