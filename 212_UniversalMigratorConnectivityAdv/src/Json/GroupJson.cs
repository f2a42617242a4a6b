/*
 * A record with no fields of its own; its overrides give it the GroupJson name in ToString and in
 * the equality contract and pass everything else to the base.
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
    public record GroupJson : SalesForceBase.Json.GroupJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("GroupJson");
            text.Append(" { ");
            // When PrintMembers returns false the base wrote no members, so no trailing space is
            // added.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(GroupJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(GroupJson? other) => base.Equals(other);

        protected GroupJson(GroupJson original) : base(original)
        {
        }

        /// <summary>
        /// Default constructor, which adds no initialization beyond the base.
        /// </summary>
        public GroupJson()
        {
        }
    }
}
