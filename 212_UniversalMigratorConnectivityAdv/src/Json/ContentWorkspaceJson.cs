/*
 * A record with no members of its own: it only names itself in ToString and in the equality
 * contract, and it leaves printing, hashing, equality and copying to the base.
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
    public record ContentWorkspaceJson : SalesForceBase.Json.ContentWorkspaceJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("ContentWorkspaceJson");
            text.Append(" { ");
            // A space is added before the closing brace only if the base's PrintMembers returned
            // true.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(ContentWorkspaceJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(ContentWorkspaceJson? other) => base.Equals(other);

        /// <summary>
        /// There is nothing to copy here, because the base copy constructor does all the copying.
        /// </summary>
        protected ContentWorkspaceJson(ContentWorkspaceJson original) : base(original)
        {
        }

        public ContentWorkspaceJson()
        {
        }
    }
}
