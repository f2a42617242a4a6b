/*
 * A record type that adds no members to its base; it overrides the record plumbing so that
 * printing, equality, hashing and copying all defer to the base while the record identifies itself
 * as ContentDocumentJson.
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
    public record ContentDocumentJson : SalesForceBase.Json.ContentDocumentJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentDocumentJson");
            text.Append(" { ");
            // A separating space is written only when the base printed at least one member, so a
            // record with nothing to print shows as "ContentDocumentJson { }".
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        /// <summary>
        /// Reports this type as the equality contract, which keeps it distinct from sibling records
        /// of the same base under record equality.
        /// </summary>
        protected override System.Type EqualityContract => typeof(ContentDocumentJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ContentDocumentJson? other) => base.Equals(other);

        protected ContentDocumentJson(ContentDocumentJson original) : base(original)
        {
        }

        public ContentDocumentJson()
        {
        }
    }
}
