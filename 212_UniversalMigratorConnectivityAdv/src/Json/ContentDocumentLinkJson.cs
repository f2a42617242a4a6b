/*
 * A concrete record over its base that declares no fields of its own; every override forwards to
 * the base, and only the printed type name and the equality contract belong to
 * ContentDocumentLinkJson.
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
    public record ContentDocumentLinkJson : SalesForceBase.Json.ContentDocumentLinkJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentDocumentLinkJson");
            text.Append(" { ");
            // PrintMembers reports whether the base wrote anything, and the extra space keeps the
            // closing brace apart from the last member.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(ContentDocumentLinkJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ContentDocumentLinkJson? other) => base.Equals(other);

        /// <summary>
        /// Copy constructor used by with-expressions; all state lives in the base, so nothing is
        /// copied here.
        /// </summary>
        protected ContentDocumentLinkJson(ContentDocumentLinkJson original) : base(original)
        {
        }

        public ContentDocumentLinkJson()
        {
        }
    }
}
