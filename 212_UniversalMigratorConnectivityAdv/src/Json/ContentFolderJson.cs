/*
 * A record that adds no members and derives from the same base as ContentDocumentJson, so the two
 * carry identical data and differ only in printed name and equality contract.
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
    public record ContentFolderJson : SalesForceBase.Json.ContentDocumentJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentFolderJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        /// <summary>
        /// The base is shared with ContentDocumentJson, so this contract is what tells a folder
        /// apart from a document with the same field values under record equality.
        /// </summary>
        protected override System.Type EqualityContract => typeof(ContentFolderJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ContentFolderJson? other) => base.Equals(other);

        protected ContentFolderJson(ContentFolderJson original) : base(original)
        {
        }

        public ContentFolderJson()
        {
        }
    }
}
